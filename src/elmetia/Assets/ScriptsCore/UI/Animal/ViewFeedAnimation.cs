/*
 * Shows a feed-item icon beside a farm hole for a short time. StartShow picks the sprite from
 * m_feeds using the config's index for the item and places the view at a fixed offset from the
 * hole, converted to screen space. It also sets a 1.3 second lifetime, which Update counts down
 * before hiding the view.
 */
using ElmeTia.ClientServices;
using UnityEngine;
using UnityEngine.UI;
using SysaRix;
using SysaRix.EG_Unity.UI;
using System.Collections.Generic;

namespace ElmeTia.UI.Farm
{
    public class ViewFeedAnim : UIViewUnit
    {
        [SerializeField] private Image m_ImagefeedItem;
        [SerializeField] private List<Sprite> m_feeds;

        private float m_liveRemainder;

        public void StartShow(int feedItemID, Vector3 holePos)
        {
            m_ImagefeedItem.sprite = m_feeds[ GlobalConfigDataManager.Instance.FarmGameConfig.GetFeedItemSpriteIndex(feedItemID)];
            transform.position = UIRoot.UICam.WorldToScreenPoint(holePos + new Vector3(1.6f, 1.25f));

            m_liveRemainder = 1.3f;
            SetVisible(true);

        }
        void Update()
        {
            m_liveRemainder = m_liveRemainder - Time.deltaTime;
            if (0f >= m_liveRemainder)
            {
                SetVisible(false);
            }
        }
    }
}
