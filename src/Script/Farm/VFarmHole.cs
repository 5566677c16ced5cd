/*
 * Drives one hole on the farm view: it shows the hole's state by turning child display objects on
 * and off, holds the monster view placed in it, and turns clicks into actions for the farm module
 * or messages for other listeners. SwitchState is the only place m_state is set; DigHole,
 * AddMonster, ClearMonster and OnSellMonster all change state through it. AddMonster releases any
 * previous monster through ClearMonster, which leaves the hole Empty, and then sets MonsterIdle. A
 * click goes to one of two handlers, depending on whether the gameplay farm is the player's own.
 */
using SysaRix;
using SysaRix.Codec;
using UnityEngine;
using ElmeTia.Module;
using ElmeTia.GlobalUI;
using ElmeTia.ClientServices;
using SysaRix.EG_Unity.UI;
using SysaRix.EG_Debuger;

namespace ElmeTia.Farm
{
    public class VFarmHole : MonoBehaviour
    {
        //点击某一个动物上方的喂食按钮
        public const string MSG_FeedItemNumSelect = "Farm.VFarmHole.MSG_FeedItemNumSelect";

        //洞被点击的时候显示按钮
        public const string MSG_ShowMonsterBtnsAtHole = "Farm.VFarmHole.ShowMonsterBtnsAtHole";

        //隐藏按钮，创建按钮消失不隐藏的话会导致和各种比如查看按钮btn的点击冲突
        public const string MSG_DisShowMonsterBtns = "Farm.VFarmHole.DisShowMonsterBtns";

        public enum EHoleState
        {
            /// <summary>
            /// Not dug yet; a click on the player's own farm only shows a level notice.
            /// </summary>
            WaitDig,
            /// <summary>
            /// Dug, with no monster; a click on the player's own farm opens the buy-monster window
            /// for this PathID.
            /// </summary>
            Empty,
            MonsterIdle,//此见主要的玩法，处于一个洞里，有动物，动物有一些空闲动码
            MonsterOutPlay,//动物伸出头拍打，准备被点
        }

        //挖洞的表示
        [SerializeField]
        private GameObject m_waitDig;
        //表示可以挖洞的发亮的表示
        [SerializeField]
        private GameObject m_waitDigGlow;
        //可以创建宠物的显示
        [SerializeField]
        private GameObject m_add;
        //动物出击时的提示,这个不该挂在洞上，正确是应该挂在怪物上
        [SerializeField]
        private GameObject m_callBackAnim;
        //默认的点击
        [SerializeField]
        private GameObject m_basicClick;

        /// <summary>
        /// Set only by SwitchState.
        /// </summary>
        private EHoleState m_state;
        [SerializeField]
        private VMonster m_vMonster;

        //洞口ID
        public int PathID;

        #region Mono
        #endregion

        /// <summary>
        /// Hides every display object first, then turns on only the ones for the new state, so
        /// objects from the old state never stay visible. MonsterIdle turns on only the default
        /// click area, and no state turns m_waitDigGlow back on.
        /// </summary>
        public void SwitchState(EHoleState state)
        {
            DisShowAllGO();
            if (EHoleState.WaitDig == state)
            {
                m_waitDig.gameObject.SetActive(true);
                m_basicClick.gameObject.SetActive(true);
            }
            else if (EHoleState.Empty == state)
            {
                m_add.gameObject.SetActive(true);
                m_basicClick.gameObject.SetActive(true);
            }
            else if (EHoleState.MonsterIdle == state)
            {
                m_basicClick.gameObject.SetActive(true);
            }
            else if (EHoleState.MonsterOutPlay == state)
            {
                m_callBackAnim.gameObject.SetActive(true);
                m_basicClick.gameObject.SetActive(true);
            }

            m_state = state;
        }

        /// <summary>
        /// Returns true only on the step from WaitDig to Empty; a second call returns false because
        /// the state is then Empty.
        /// </summary>
        public bool DigHole()
        {
            if (EHoleState.WaitDig == m_state)
            {
                SwitchState(EHoleState.Empty);
                return true;
            }
            return false;
        }

        public void AddMonster(int monsterKindID, int pathID)
        {
            // Releases any monster already in this hole, which also sets the state to Empty,
            // before the new view is created.
            ClearMonster();
            var vMonsterObj = SysaRix.Singleton<ViewFactoryHelpManager>.Instance.GetMonsterInstanceView(monsterKindID);
            // Kept hidden until it has been parented, scaled and placed, then shown further down.
            vMonsterObj.SetActive(false);

            var vmonster = vMonsterObj.GetComponent<VMonster>();
            SwitchState(EHoleState.MonsterIdle);

            m_vMonster = vmonster;

            vMonsterObj.transform.SetParent(this.transform, false);
            vMonsterObj.transform.localScale = Vector3.one * vmonster.ScaleV;
            // Y scales the monster's distance from the global under-hole line, so that line stays
            // fixed: with HoleOutOffset.y 2, MonsterUnderHoleOffset.y -1 and ScaleV 0.5, y = (2 -
            // (-1)) * 0.5 + (-1) = 0.5. X and z use the config offset without scaling.
            vMonsterObj.transform.localPosition = new Vector3(vmonster.MonsterConfigData.HoleOutOffset.x,
                (vmonster.MonsterConfigData.HoleOutOffset.y - SysaRix.Singleton<GlobalConfigDataManager>.Instance.MonsterUnderHoleOffset.y) * vmonster.ScaleV
                + SysaRix.Singleton<GlobalConfigDataManager>.Instance.MonsterUnderHoleOffset.y,
                vmonster.MonsterConfigData.HoleOutOffset.z);
            vmonster.gameObject.SetActive(true);

            vmonster.SetFoeverIdleState();
        }

        public void ClearMonster()
        {
            // With no monster there is nothing to release, and the state stays as it is.
            if (null == m_vMonster)
            {
                return;
            }
            SysaRix.EG_Unity.RecyclablePool.ViewFactory.ReleaseView(m_vMonster);
            m_vMonster = null;
            SwitchState(EHoleState.Empty);
        }

        public void OnHoleClick()
        {
            DebugHelper.Log("<FarmGame> OnHoleClick, Hole {0}, state : {1}", this.PathID, this.m_state.ToString());

            // Visiting another farm allows only feeding. The player's own farm also handles
            // digging notices, buying and the monster buttons.
            if (!SysaRix.Singleton<ModuleManager>.Instance.GetModule<FarmModule>().GameplayFarm.IsSelfFarm)
            {
                HandleOtherHoleClick();
            }
            else
            {
                HandleSelfHoleClick();
            }
        }

        public void OnFreeMonster()
        {
            DebugHelper.Log("OnFreeMonster, Hole {0}", this.PathID);
        }

        public void OnSellMonster()
        {
            DebugHelper.Log("OnSellMonster, Hole {0}", this.PathID);
            // The monster view is kept, and the hole is set back to MonsterIdle right after the
            // sale request.
            SysaRix.Singleton<ModuleManager>.Instance.GetModule<FarmModule>().MakeSureSellMonster(this.PathID);
            SwitchState(EHoleState.MonsterIdle);
        }

        public void ColorFilterFeedMonster()
        {
            if (null == m_vMonster)
            {
                return;
            }
            var userMonsterInfo = SysaRix.Singleton<ModuleManager>.Instance.GetModule<FarmModule>().GetUserMonsterByHoleID(this.PathID);
            var farmMonsterInfo = SysaRix.Singleton<ModuleManager>.Instance.GetModule<FarmModule>().GetFarmMonsterByMonsterID(userMonsterInfo.monsterID);

            // Color 0 marks a monster that can still be fed; weight equal to maxWeight counts as
            // full and gets color 1.
            if (userMonsterInfo.weight < farmMonsterInfo.maxWeight)
            {
                this.m_vMonster.DressColor(0);
                
            }
            else
            {
                this.m_vMonster.DressColor(1);
            }
        }

        public void NormalColorMonster()
        {
            if (null == m_vMonster) return;
            this.m_vMonster.DressColor(0);
        }

        private void TryStartFeedMonsterFlow() //执行检查
        {
            if (null == m_vMonster) return;

            var userMonsterInfo = SysaRix.Singleton<ModuleManager>.Instance.GetModule<FarmModule>().GetUserMonsterByHoleID(this.PathID);
            var farmMonsterInfo = SysaRix.Singleton<ModuleManager>.Instance.GetModule<FarmModule>().GetFarmMonsterByMonsterID(userMonsterInfo.monsterID);

            // Same full-weight rule as ColorFilterFeedMonster. Only below maxWeight is the hole's
            // PathID posted so a listener can pick the feed amount; otherwise the player gets a
            // notice.
            if (userMonsterInfo.weight < farmMonsterInfo.maxWeight)
            {
                MessageCenterExtensions.PostTypeMessage(MSG_FeedItemNumSelect, this.PathID);
            }
            else
            {
                UIAPI.ShowNotifyMessage("该动物已经达到最大体重，无法再喂食");
            }
        }

        private void DisShowAllGO()
        {
            this.m_waitDig.gameObject.SetActive(false);
            this.m_waitDigGlow.gameObject.SetActive(false);
            this.m_add.gameObject.SetActive(false);
            this.m_callBackAnim.gameObject.SetActive(false);
            this.m_basicClick.gameObject.SetActive(false);
        }

        private void HandleOtherHoleClick()
        {
            FarmModule farmModule = SysaRix.Singleton<ModuleManager>.Instance.GetModule<FarmModule>();

            // Only an idle monster reacts, and only while the farm is in FeedMonster state; every
            // other click on a visited farm is ignored.
            if (EHoleState.MonsterIdle == this.m_state && GameplayFarm.EState.FeedMonster == farmModule.GameplayFarm.State)
            {
                TryStartFeedMonsterFlow();
            }
        }

        private void HandleSelfHoleClick()
        {
            FarmModule farmModule = SysaRix.Singleton<ModuleManager>.Instance.GetModule<FarmModule>();
            if (EHoleState.WaitDig == this.m_state)
            {
                UIAPI.ShowNotifyMessage("等级不足，请提升园区等级");
            }
            else if (EHoleState.Empty == this.m_state)
            {
                // The monster buttons are hidden before the buy window opens, and feed mode is
                // left afterwards.
                MessageCenterExtensions.PostTypeMessage(MSG_DisShowMonsterBtns);
               
                SysaRix.Singleton<UIManager>.Instance.OpenWindow("UI/Farm/UIWndBuyMonster", this.PathID);
                farmModule.GameplayFarm.TryExitFeedMonster();
            }
            else if (EHoleState.MonsterIdle == this.m_state)
            {
                // In feed mode a click starts feeding. Otherwise the hole itself is posted so the
                // listener can place the monster buttons here. MonsterOutPlay clicks do nothing.
                if (GameplayFarm.EState.FeedMonster == farmModule.GameplayFarm.State)//进入编辑状态时要执行的主要流程
                {
                    TryStartFeedMonsterFlow();
                }
                else
                {
                    MessageCenterExtensions.PostTypeMessage(MSG_ShowMonsterBtnsAtHole, this);
                }
            }

        }
    }
}
