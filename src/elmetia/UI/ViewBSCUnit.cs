/*
 * Holds the display fields for one benefit-score-coin row: maximum coins, times claimed and a
 * state button.
 */
using SysaRix;
using SysaRix.EG_Unity.UI;
using ElmeTia.ClientServices;
using ElmeTia.Module;
using ElmeTia.Utils;
using loginServer.exchange.s2c;
using UnityEngine;
using UnityEngine.UI;

namespace ElmeTia.UI {
    public class ViewBSCUnit : UIViewUnit {
        public Text TextGetMaxScoreCoin;
        public Text TextGetTimes;
        public ViewImageStateBtn VISBtn;

        /// <summary>
        /// The body is empty, so calling it changes nothing on screen.
        /// </summary>
        public void Show(int vipLv, bool isCanGet) {
        }
    }
}
