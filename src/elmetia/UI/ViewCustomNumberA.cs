/*
 * Writes a signed number into the text, choosing the sign from a flag.
 */
using TMPro;
using UnityEngine;

namespace ElmeTia.UI {
    public class ViewCustomNumberA : ViewCustomNumber {

        /// <summary>
        /// The number is appended as given. Only isShowAdd decides between "+" and "-", so 5 shows
        /// as "+5" or "-5".
        /// </summary>
        public override void SetNumber(long number, bool isShowAdd) {
            if (isShowAdd)
            {
                text.text = "+" + number;
            }
            else
            {
                text.text = "-" + number;
            }
        }
    }
}
