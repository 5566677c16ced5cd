/*
 * Draws the player's farm level and experience bar, first as it stood before the latest gain and
 * then, if addExp is positive, as it stands after it. SetData derives the earlier level from exp
 * minus addExp. CheckAddExp recomputes from the full exp and opens the level-up widget when the
 * level has risen. Both fill the bar with the progress made inside the current level, measured
 * from the previous level's maxExp.
 */
using SysaRix;
using SysaRix.EG_Unity.UI;
using ElmeTia.UI.SimpleUserInfo;
using loginServer.farm.s2c;
using UnityEngine;
using UnityEngine.UI;

namespace ElmeTia.UI.Farm
{
    public class ViewMainplayerInfo : UIViewUnit
    {
        [SerializeField] private ViewUserInfoHead m_VUIH;
        [SerializeField] private Text m_textNickName;
        [SerializeField] private Image m_expBarFront;
        [SerializeField] private Text m_textLv;

        public void SetData()
        {
            ElmeTia.Module.FarmModule farmModule = Singleton<ModuleManager>.Instance.GetModule<ElmeTia.Module.FarmModule>();
            m_textNickName.text = farmModule.MyFarmInfo.info.nickName;

            m_VUIH.SetUserInfo(farmModule.MyFarmInfo.info.faceID, farmModule.MyFarmInfo.info.memberOrder);

            Exp exp = ElmeTia.Farm.FarmGameUtil.GetMessageExpByExp(farmModule.MyFarmInfo.info.exp - farmModule.MyFarmInfo.addExp, farmModule.FarmConfig);

            Exp expPre = ElmeTia.Farm.FarmGameUtil.GetMessageExpByLv(exp.level - 1, farmModule.FarmConfig);
            
            m_textLv.text = exp.level + "";

            int preMaxExp = 0;
            if (null != expPre)
                preMaxExp = expPre.maxExp;
            // Example: with a previous-level maxExp of 100, a current-level maxExp of 300 and 150
            // exp before the gain, the bar fills (150-100)/(300-100) = 0.25. When no previous
            // level exists, the base is 0.
            m_expBarFront.fillAmount = (farmModule.MyFarmInfo.info.exp - farmModule.MyFarmInfo.addExp - preMaxExp) / (float)(exp.maxExp - preMaxExp);

            if(0 < farmModule.MyFarmInfo.addExp)
            {
                CheckAddExp(farmModule, farmModule.MyFarmInfo, exp.level);
            }
        }

        public void CheckAddExp(ElmeTia.Module.FarmModule farmModule, MyFarmInfo myFarmInfo, int curLv)
        {
            Exp exp = ElmeTia.Farm.FarmGameUtil.GetMessageExpByExp(myFarmInfo.info.exp, farmModule.FarmConfig);
            if(exp.level > curLv)
            {
                Singleton<UIManager>.Instance.OpenWidget("UI/Farm/UIWidgetSelfFarmLevelUp", exp.level, true, false);
            }
            m_textLv.text = exp.level + "";
            int preMaxExp = 0;
            Exp expPre = ElmeTia.Farm.FarmGameUtil.GetMessageExpByLv(exp.level - 1, farmModule.FarmConfig);
            if (null != expPre)
                preMaxExp = expPre.maxExp;
            m_expBarFront.fillAmount = (farmModule.MyFarmInfo.info.exp - preMaxExp) / (float)(exp.maxExp - preMaxExp);
        }
    }
}
