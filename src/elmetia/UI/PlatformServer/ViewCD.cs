/*
 * Countdown label that shows the remaining seconds, updates once per second, then raises
 * OnCountDownOverEvent. Each StartCountDown call starts a new coroutine, so a second call while
 * one is running runs two countdowns.
 */
using System.Collections;

using UnityEngine;
using UnityEngine.UI;

using SysaRix;

namespace ElmeTia.UI.PlatformServer
{
    public class ViewCD : SysaRix.EG_Unity.UI.UIViewUnit
    {
        [SerializeField]
        Text m_textCountDown;

        public EGMessageEvent OnCountDownOverEvent = new EGMessageEvent();

        public void StartCountDown(int CDValue)
        {
            StartCoroutine(CountDown(CDValue));
        }

        IEnumerator CountDown(int cdValue)
        {
            // The loop includes 0, so a value of 3 shows 3, 2, 1, 0 and fires the event after
            // about four seconds. A negative value fires it at once.
            while (0 <= cdValue)
            {
                m_textCountDown.text = cdValue + "秒";

                yield return new WaitForSeconds(1);
                cdValue--;
            }

            OnCountDownOverEvent.Invoke();
        }
    }
}
