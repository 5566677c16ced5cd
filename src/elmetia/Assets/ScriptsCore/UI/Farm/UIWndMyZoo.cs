/*
 * Manages the player's own zoo window: the monster list, a sell action and the switch that makes
 * the farm open or private. OnOpen fills both views and subscribes to the switch change and the
 * unit sell message, and OnClose drops both subscriptions. Selling and switching each register a
 * reply handler before sending the request. The handler removes itself, then refreshes the list or
 * the switch from the reply.
 */
using SysaRix;
using UnityEngine;

namespace ElmeTia.UI.Farm
{
    public class UIWndMyZoo : UIWndWithSimpleAnim
    {
        [SerializeField] private ViewSVAllMyZoo m_vSVAllMyZoo;

        [SerializeField] private ViewSwitchBtn m_vSBShow;

        private ElmeTia.Module.FarmModule m_farmModule;

        protected override void OnOpen(object arg = null)
        {
            base.OnOpen(arg);

            m_farmModule = ModuleManager.Instance.GetModule<ElmeTia.Module.FarmModule>();
            SetData();

            m_vSBShow.OnSwitchChangeEvent.AddListener(OnSwitchChange);
            MessageCenterExtensions.AddTypeObserver(ViewItemMyZooUnit.MSG_MyZooUnitSell, OnBtnSellMyMonster);
        }

        protected override void OnClose(object arg = null)
        {
            base.OnClose(arg);
            MessageCenterExtensions.RemoveTypeObserver(ViewItemMyZooUnit.MSG_MyZooUnitSell, OnBtnSellMyMonster);
            m_vSBShow.OnSwitchChangeEvent.RemoveListener(OnSwitchChange);
        }

        private void SetData()
        {
            m_vSVAllMyZoo.SetData();
            SetSwitchBtn(m_farmModule.MyFarmInfo.info.openState);
        }

        private void SetSwitchBtn(int switchV)
        {
            // Any nonzero state is shown as Left, so only 0 maps to Right.
            if(0 == switchV) //0.打开状态 1.私有状态
            {
                m_vSBShow.SetData(ViewSwitchBtn.EStateSwitch.Right);
            }
            else
            {
                m_vSBShow.SetData(ViewSwitchBtn.EStateSwitch.Left);
            }
        }

        private void OnBtnSellMyMonster(params object[] args)
        {
            // The sell message carries the monster ID followed by the hole ID, in the order
            // ViewItemMyZooUnit posts them.
            int monsterID = (int)args[0];
            int holeID = (int)args[1];

            m_farmModule.OnRsqSealMonsterEvent.AddListener(OnRsqSealMonster);
            m_farmModule.SealMonster(monsterID, holeID);
        }

        private void OnRsqSealMonster(loginServer.farm.s2c.SealMonster sealMonster)
        {
            m_farmModule.OnRsqSealMonsterEvent.RemoveListener(OnRsqSealMonster);

            // A failed sell leaves the list as it was.
            if (loginServer.farm.s2c.SealMonster.RetCode.RC_OK == sealMonster.code)
            {
                SetData();
            }
        }
        private void OnSwitchChange(ViewSwitchBtn.EStateSwitch stateSwitch)
        {
            m_farmModule.OnRsqOperateOpenStateEvent.AddListener(OnRsqOperateOpenState);

            // Right is the open state: open for Right, closed for Left.
            m_farmModule.OperateOpenState(ViewSwitchBtn.EStateSwitch.Right == stateSwitch);
        }

        private void OnRsqOperateOpenState(loginServer.farm.s2c.operateOpenState operateOpenState)
        {
            m_farmModule.OnRsqOperateOpenStateEvent.RemoveListener(OnRsqOperateOpenState);
            // The switch is redrawn from the state carried in the reply, not from the user's
            // choice.
            SetSwitchBtn(operateOpenState.openState);
        }
    }
}
