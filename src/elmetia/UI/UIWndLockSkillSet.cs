/*
 * A window that only declares its scene references: buttons and texts for the minimum and maximum
 * multipliers, a close button, a slider, a toggle and a lock attack button, plus a three-value UI
 * state.
 */
using UnityEngine;
using UnityEngine.UI;
using SysaRix.EG_Unity.UI;

namespace ElmeTia.UI
{
    public class UIWndLockSkillSet : UIWindow
    {
        public Transform UIWndT;
        public Button BtnMinMult;
        public Text MinMonsterMultText;
        public Button BtnMaxMult;
        public Text MaxMonsterMultText;

        public Button BtnCloseAdjust;
        public Slider UISlider_Mult;
        public Toggle UIToggle_HitRMonster;

        public Button BtnLockAttack;

        private UIStateType UIState;//记录当前ui的状态

        enum UIStateType
        {
            Normal,
            AdjustMin,
            AdjustMax,
        }

    }

}
