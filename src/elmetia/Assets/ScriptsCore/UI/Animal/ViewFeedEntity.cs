/*
 * Shows one selectable feed item in a list: its bag count, the experience and weight it adds, and
 * a normal or highlighted look. SetData stores the item ID and reads the count from BagItemModule.
 * The stack-change observer, registered only while the object is enabled, keeps that count current
 * for the matching ID. A click posts MSG_FeedSelect with the item ID and switches this entry to
 * HighLight; the entry returns to Normal only when SwitchState is called with Normal.
 */
using SysaRix;
using SysaRix.EG_Unity.UI;
using ElmeTia.Module;
using ElmeTia.Utils;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ElmeTia.UI.Farm
{
    public class ViewFeedEntity : UIViewUnit
    {
        [SerializeField] private TextMeshProUGUI m_tmpuNum;
        [SerializeField] private Image m_imageNormal;
        [SerializeField] private Image m_imageHL;
        [SerializeField] private GameObject m_infoGO;

        [SerializeField] private Text m_textFarmExp;
        [SerializeField] private Text m_textW;
        [SerializeField] private Button m_btnClick;

        public const string MSG_FeedSelect = "Farm.ViewFeedEntity.MSG_FeedSelect";


        /// <summary>
        /// Stays -1 until SetData runs, so a click before then posts -1.
        /// </summary>
        private int m_feedItemID =  -1;

        /// <summary>
        /// 视图控件状态
        /// </summary>
        public enum EState
        {
            Normal,
            HighLight
        }

        private EState m_state;
        void Awake()
        {
            m_btnClick.onClick.AddListener(OnBtnClick);
        }

        private void OnEnable()
        {
            MessageCenterExtensions.AddTypeObserver("BagItemModule.MSG_ItemStackChange", OnFeedItemStackChange);
        }
        private void OnDisable()
        {
            MessageCenterExtensions.RemoveTypeObserver("BagItemModule.MSG_ItemStackChange", OnFeedItemStackChange);
        }
        public void SetData(loginServer.farm.s2c.FeedItem feedItem)
        {
            m_feedItemID = feedItem.itemID;
            m_textFarmExp.text = string.Format("经验: {0}点", feedItem.addExp);
            m_textW.text = string.Format("体重: {0}点", feedItem.addWeight);

            loginServer.item.s2c.ItemInfo itemInfo = ModuleManager.Instance.GetModule<ElmeTia.Module.BagItemModule>().GetItemInfoByID(m_feedItemID);
            // An item missing from the bag shows a count of 0 instead of failing.
            if (null == itemInfo)
            {
                m_tmpuNum.text = GameUtils.Number2UITextStr(0);
            }
            else
            {
                m_tmpuNum.text = GameUtils.Number2UITextStr(itemInfo.stack);
            }
        }
        public void SwitchState(EState state)
        {
            switch(state)
            {
                case EState.Normal:
                    m_imageNormal.gameObject.SetActive(true);
                    m_imageHL.gameObject.SetActive(false);
                    m_infoGO.gameObject.SetActive(false);
                    break;
                case EState.HighLight:
                // Any value other than Normal, including an undefined enum value, takes the
                // highlighted look.
                default:
                    m_imageNormal.gameObject.SetActive(false);
                    m_imageHL.gameObject.SetActive(true);
                    m_infoGO.gameObject.SetActive(true);
                    break;
            }
            m_state = state;
        }

        private void OnBtnClick()
        {
            MessageCenterExtensions.PostTypeMessage(MSG_FeedSelect, m_feedItemID);
            SwitchState(EState.HighLight);
        }
        private void OnFeedItemStackChange(params object[] args)
        {
            // The message arguments are read as item ID then stack, both boxed ints; arguments of
            // any other type make these casts throw.
            int itemID = (int)args[0];
            int stack = (int)args[1];

            if (itemID == m_feedItemID)
            {
                m_tmpuNum.text = GameUtils.Number2UITextStr(stack);

            }
        }
    }
}
