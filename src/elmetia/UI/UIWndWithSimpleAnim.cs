/*
 * Base window that plays a pop-in on open: the scale starts at VOpenInitScale, tweens to
 * VOpenScaleA in 0.15 s, then settles to one in 0.07 s, taking 0.22 s in all.
 */
using SysaRix;
using SysaRix.EG_Unity.UI;
using ElmeTia.ConfigData;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

namespace ElmeTia.UI
{
    public class UIWndWithSimpleAnim : UIWindow
    {
        public Transform UIWndT;

        protected override void OnOpen(object arg = null)
        {
            base.OnOpen(arg);

            Sequence sequence = DOTween.Sequence();
            this.UIWndT.localScale = UIConfig.VOpenInitScale;
            sequence.Append(this.UIWndT.DOScale(UIConfig.VOpenScaleA, 0.15f)).Append(this.UIWndT.DOScale(Vector3.one, 0.07f));//从配置表读取用于测试
        }       
    }
}
