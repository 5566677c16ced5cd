/*
 * Counts down the time limit of the tower stage passed in as the open argument, measured against
 * time since app start-up. A coroutine rewrites the mm:ss text about once per real-time second,
 * while Update moves the slider every frame from the same start stamp. Both stop once m_isRun is
 * cleared by the level-over message, which is observed only between open and close. The button
 * opens the store window.
 */
using System.Collections;
using DG.Tweening;
using SysaRix;
using SysaRix.EG_Core.Utils;
using SysaRix.EG_Debuger;
using SysaRix.EG_Unity.UI;
using gameServer.tower;
using gameServer.tower.s2c;
using ElmeTia.Module;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ElmeTia.UI.ClimbTowerGame
{
    /// <summary>
    ///     爬塔获胜关卡倒计时
    /// </summary>
    public class UIWidgetClimbCountDown : UIWidget
    {
        public TextMeshProUGUI m_tmpTextLevel;
        public TextMeshProUGUI m_tmpTextCD;
        public Slider m_slider;
        public Button UIBtnSpend;
        /// <summary>
        /// Only seeds the first display. Afterwards the coroutine recomputes the remaining time
        /// from the stamp instead of decrementing this value.
        /// </summary>
        private float m_timeLeft;

        private double m_countDownStartStamp;
        private bool   m_isRun;

        private Tower tower;

        protected override void OnOpen(object arg = null)
        {
            base.OnOpen(arg);
            UILayer = (int) ManagedUIPageLayer.LayerInfoTips;

            // The argument is expected to be a Tower, since tower is dereferenced on the next line
            // and again in Update and CountDown.
            tower = arg as Tower;

            m_timeLeft = tower.maxTimes;
            
            DebugHelper.Log("Climb Level {1} MaxTime: {0}", tower.maxTimes, tower.sceneID);
            m_tmpTextLevel.text = tower.sceneID + "";

            // Added on every open and removed in OnClose, so reopening the widget keeps a single
            // observer.
            MessageCenterExtensions.AddTypeObserver("GameplayClimbTower.MSG_LevelOver", StopCountDown);

            // The stamp is taken before the coroutine starts, so the slider and the text measure
            // from the same instant.
            m_countDownStartStamp = TimeUtils.GetTimeSinceAppStartUp();
            StartCoroutine(CountDown(m_timeLeft));
        }

        protected override void Init()
        {
            if (m_isInit)
                return;

            UIBtnSpend.onClick.AddListener(OnBtnSpend);

            m_isInit = true;
        }

        protected override void OnClose(object arg = null)
        {
            base.OnClose(arg);
            MessageCenterExtensions.RemoveTypeObserver("GameplayClimbTower.MSG_LevelOver", StopCountDown);
        }

        private void Update()
        {
            if (m_isRun)
            {
                // Elapsed time over the limit: with maxTimes 60 and 15 s elapsed, the slider shows
                // 0.25.
                m_slider.value = (float) (TimeUtils.GetTimeSinceAppStartUp() - m_countDownStartStamp) / tower.maxTimes;
            }
        }

        #region 元件响应方法

        private void SetCountDown(float leftTime)
        {
            // Truncates to whole seconds, then pads minutes and seconds to two digits each, so
            // 75.9 shows 01:15.
            m_tmpTextCD.text = string.Format("{0}:{1}",
                ((int) leftTime / 60).ToString().PadLeft(2, '0'), ((int) leftTime % 60).ToString().PadLeft(2, '0'));
        }

        private void OnBtnSpend()
        {
            var module = Singleton<ModuleManager>.Instance.GetModule<StoreModule>();
            module.AskOpenUI(UIWndStore.EUIStateType.Normal);
        }

        #endregion

        #region 逻辑

        /// <summary>
        /// The level-over callback forces 00:00 and a full slider. Clearing m_isRun halts the
        /// slider writes in Update and ends the coroutine loop at its next check.
        /// </summary>
        private void StopCountDown(params object[] args)
        {
            SetCountDown(0);
            m_slider.value = 1;
            m_isRun        = false;
        }

        private IEnumerator CountDown(float cd)
        {
            m_isRun = true;
            SetCountDown(cd);

            // Waits in real time, ignoring timeScale, then recomputes cd from the elapsed time. A
            // late wait therefore shortens the next value instead of adding drift.
            while (cd >= 0 && m_isRun)
            {
                SetCountDown(cd);
                yield return new WaitForSecondsRealtime(1);
                cd = tower.maxTimes - (float) (TimeUtils.GetTimeSinceAppStartUp() - m_countDownStartStamp);
            }

            // Reached when cd drops below 0 or the run is stopped, so the text settles at 00:00.
            SetCountDown(0);
        }

        #endregion
    }
}
