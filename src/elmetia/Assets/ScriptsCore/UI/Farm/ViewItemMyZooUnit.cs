/*
 * Shows one of the player's monsters in the zoo list, with its name, its sprite and its weight
 * against the monster type's maximum weight. The sell button posts MSG_MyZooUnitSell with the
 * monster ID and the hole ID, and the zoo window handles that message.
 */
using SysaRix;
using SysaRix.EG_Unity.UI;
using ElmeTia.Module;
using loginServer.farm.s2c;
using UnityEngine;
using UnityEngine.UI;

namespace ElmeTia.UI.Farm
{
    public class ViewItemMyZooUnit : UIViewUnit
    {
        [SerializeField] private Text m_textName;
        [SerializeField] private Text m_textW;
        [SerializeField] private Image m_imageMonster;

        [SerializeField] private Button m_btnSell;

        public const string MSG_MyZooUnitSell = "Farm.ViewItemMyZooUnit.MSG_MyZooUnitSell";

        private UserMonster m_userMonster;

        void Awake()
        {
            m_btnSell.onClick.AddListener(OnBtnSell);
        }

        public void SetData(UserMonster userMonster)
        {
            m_userMonster = userMonster;

            m_textName.text = userMonster.name;
            m_imageMonster.sprite = SysaRix.Singleton<ClientServices.GlobalConfigDataManager>.Instance.FarmGameConfig.GetMonsterSpriteByID(userMonster.monsterID);

            Monster monster = ModuleManager.Instance.GetModule<ElmeTia.Module.FarmModule>().GetFarmMonsterByMonsterID(userMonster.monsterID);
            // A monster type that FarmModule cannot find shows 0 as its maximum, so a weight of 12
            // reads 12/0.
            m_textW.text = string.Format("体重:  {0}/{1}", userMonster.weight, null == monster ? 0 : monster.maxWeight);
        }

        private void OnBtnSell()
        {
            MessageCenterExtensions.PostTypeMessage(MSG_MyZooUnitSell, m_userMonster.monsterID, m_userMonster.holeID);
        }

    }
}
