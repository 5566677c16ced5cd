/*
 * Shows the climb tower failure result. Awake wires the back and replay buttons and hides them.
 * OnOpen plays the armature animation once and starts a coroutine that shows both buttons half a
 * second later. Each button hands control to the climb tower game module, which either returns to
 * the levels page or replays the failed level.
 */
namespace ElmeTia.UI
{
    using DragonBones;
    using SysaRix;
    using SysaRix.EG_Unity.UI;
    using ElmeTia.Module;
    using System.Collections;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// 进入爬塔游戏失败
    /// </summary>
    public class UIWidgetClimbTowerLevelFail : UIWidget
    {
        [SerializeField]
        private Button m_btnBack;
        [SerializeField]
        private Button m_btnReplay;
        public UnityArmatureComponent DBAnimCmpt;

        private void Awake()
        {
            m_btnBack.onClick.AddListener(OnBtnBack);
            m_btnReplay.onClick.AddListener(OnBtnReplay);

            // The buttons are hidden here only, so they cannot be clicked during the failure
            // animation on the first open.
            m_btnBack.gameObject.SetActive(false);
            m_btnReplay.gameObject.SetActive(false);


        }

        protected override void OnOpen(object arg = null)
        {
            base.OnOpen(arg);

            // 播放失败动画
            DBAnimCmpt.animation.Play(null, 1);
            // The coroutine runs on this component, so it only advances while this object stays
            // active.
            StartCoroutine(ShowBtns());
        }

        private void OnBtnBack()
        {
            Singleton<ModuleManager>.Instance.GetModule<ClimbTowerGameModule>().BackToLevelsPage();
        }

        private void OnBtnReplay()
        {
            Singleton<ModuleManager>.Instance.GetModule<ClimbTowerGameModule>().ReplayLevelAfterFail();
        }

        /// <summary>
        /// 协程显示按钮
        /// </summary>
        /// <returns></returns>
        IEnumerator ShowBtns()
        {
            // The delay lets the failure animation play before the player can leave or replay.
            yield return new WaitForSeconds(0.5f);
            
            m_btnBack.gameObject.SetActive(true);
            m_btnReplay.gameObject.SetActive(true);
        }
    }
}
