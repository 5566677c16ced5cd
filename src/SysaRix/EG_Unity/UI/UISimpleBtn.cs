/*
 * Button that posts MT_ButtonClick through the message center on every click; the listener is
 * added in Awake, and subclasses can override PlayClickSound.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SysaRix.EG_Unity.UI
{
    public class UISimpleBtn : Button
    {
		public const string MT_ButtonClick = "UISimpleBtn.MT_ButtonClick";

        protected override void Awake()
        {
            base.Awake();
            onClick.AddListener(PlayClickSound);
        }

        protected virtual void PlayClickSound()
        {
            // Posts with no payload.
            MessageCenterExtensions.PostTypeMessage(MT_ButtonClick, null);
        }
    }
}
