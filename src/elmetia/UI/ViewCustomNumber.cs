/*
 * Writes a long into a TextMeshPro label through GameUtils.Number2UITextStr, with sprite 15 from
 * the label's sprite asset in front when isShowAdd is set. It also sets or raises the label's
 * alpha.
 */
namespace ElmeTia.UI
{
    using SysaRix.EG_Unity.UI;
    using ElmeTia.Utils;
    using TMPro;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// 数值展示
    /// </summary>
    public class ViewCustomNumber : UIViewUnit
    {
        public TextMeshProUGUI text;

        public virtual void SetNumber(long number, bool isShowAdd)
        {
            if (isShowAdd)
                text.text = "<sprite=15>" + GameUtils.Number2UITextStr(number);
            else
                text.text = GameUtils.Number2UITextStr(number);
        }

        public virtual void SetAlpha(float a)
        {
            // The RGB values are set to black, so any tint set elsewhere is replaced.
            text.color = new Color(0f, 0f, 0f, a);
        }

        public virtual void AddAlpha(float a)
        {
            // This adds to the current alpha. For example, an alpha of 0.4 with a = 0.3 gives 0.7.
            text.color = new Color(0f, 0f, 0f, text.color.a +a);
        }
    }
}
