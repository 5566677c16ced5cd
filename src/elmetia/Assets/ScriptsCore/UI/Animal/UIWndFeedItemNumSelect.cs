/*
 * Lets the player choose how many units of one feed item to give the monster in a given hole,
 * moving in steps of the item's minimum feed amount. OnOpen resolves the hole's monster through
 * FarmModule from the FeedParams argument. SetData then looks up the feed item and its bag stack
 * and starts the count at the minimum. The add and minus buttons move m_useNum by one step and
 * redraw the labels through RefreshFeedItemNums. OK sends the feed request, and the window closes
 * itself only when the reply code is RC_OK.
 */
using SysaRix;
using ElmeTia.Utils;

using UnityEngine;
using UnityEngine.UI;

namespace ElmeTia.UI.Farm
{
    public class UIWndFeedItemNumSelect : UIWndWithSimpleAnim
    {
        /// <summary>
        /// OnOpen casts its argument with as, so an argument of any other type yields null and the
        /// HoleID read that follows throws.
        /// </summary>
        public class FeedParams
        {
            public int HoleID;
            public string FeedItemName;
            public int FeedItemID;
        }

        [SerializeField] private Text m_textFeedItemTitle;
        [SerializeField] private Text m_textFeedItemNum;
        [SerializeField] private Text m_textFeedItem;
        [SerializeField] private Text m_textMonsterName;

        [SerializeField] private Text m_textFeedItemNumSelect;
        [SerializeField] private Text m_textFeedItemNumRemainder;
        [SerializeField] private Button m_btnAdd;
        [SerializeField] private Button m_btnMinus;
        [SerializeField] private Button m_btnOK;

        private FeedParams m_feedParams;
        private ElmeTia.Module.FarmModule m_farmModule;
        private loginServer.farm.s2c.UserMonster m_userMonster;
        private loginServer.farm.s2c.Monster m_monster;
        private loginServer.farm.s2c.FeedItem m_feedItem;

        /// <summary>
        /// Remainder text color while the chosen amount fits the stack; red replaces it when the
        /// amount does not fit.
        /// </summary>
        private Color m_colorDefault = new Color(0.40888888f, 26f / 255, 0f);    //默认

        /// <summary>
        /// m_itemStack is the bag count, read once in SetData. m_useNum is the chosen amount; it
        /// starts at minNum and only moves by minNum, so it stays a multiple of that step.
        /// </summary>
        private int m_itemStack;
        private long m_useNum;

        protected override void OnOpen(object arg = null)
        {
            base.OnOpen(arg);

            m_feedParams = arg as FeedParams;
            m_farmModule = ModuleManager.Instance.GetModule<ElmeTia.Module.FarmModule>();
            m_userMonster = m_farmModule.GetUserMonsterByHoleID(m_feedParams.HoleID);
            m_monster = m_farmModule.GetFarmMonsterByMonsterID(m_userMonster.monsterID);
            SetData();
        }

        protected override void Init()
        {
            if (m_isInit)
                return;

            m_btnAdd.onClick.AddListener(OnAddFeedItemNum);
            m_btnMinus.onClick.AddListener(OnMinusFeedItemNum);
            m_btnOK.onClick.AddListener(OnBtnOK);

            m_isInit = true;
        }

        private void SetData()
        {
            m_feedItem = m_farmModule.GetFeedItemByItemID(m_feedParams.FeedItemID);
            m_itemStack = ModuleManager.Instance.GetModule<ElmeTia.Module.BagItemModule>().GetItemStackByID(m_feedItem.itemID);

            // The selection starts at one step even when the stack is smaller; in that case the
            // remainder shows red straight away.
            m_useNum = m_feedItem.minNum;

            m_textFeedItemTitle.text = m_feedParams.FeedItemName;
            m_textFeedItem.text = string.Format("包{0}投喂", m_feedParams.FeedItemName);
            m_textMonsterName.text = m_userMonster.name;
            RefreshFeedItemNums();
        }

        private void RefreshFeedItemNums()
        {
            m_textFeedItemNum.text = GameUtils.Number2Str(m_useNum);
            m_textFeedItemNumSelect.text = GameUtils.Number2Str(m_useNum);

            // Red warns that the selection exceeds the bag count. For example, minNum 5 with a
            // stack of 3 shows 5 against a red remainder of 3.
            if(m_useNum > m_itemStack)
            {
                m_textFeedItemNumRemainder.color = Color.red;
            }
            else
            {
                m_textFeedItemNumRemainder.color = m_colorDefault;
            }
            m_textFeedItemNumRemainder.text = string.Format("剩余数量:  {0}", GameUtils.Number2Str(m_itemStack));
        }

        private void OnAddFeedItemNum()
        {
            // Adding is allowed only if one more full step still fits. With minNum 5, a stack of
            // 12 and 10 selected, 12 is less than 15, so the notice shows and the amount stays 10.
            if(m_itemStack >= m_useNum + m_feedItem.minNum)
            {
                m_useNum += m_feedItem.minNum;
                RefreshFeedItemNums();
            }
            else
            {
                ElmeTia.GlobalUI.UIAPI.ShowNotifyMessage("饲料不足");
            }
        }

        private void OnMinusFeedItemNum()
        {
            // Subtracting needs at least two steps so the result never drops below minNum. With
            // minNum 5, an amount of 10 goes to 5, but an amount of 5 stays and shows the notice.
            if(m_useNum >= m_feedItem.minNum * 2)
            {
                m_useNum -= m_feedItem.minNum;
                RefreshFeedItemNums();
            }
            else
            {
                ElmeTia.GlobalUI.UIAPI.ShowNotifyMessage("不可小于最小投喂数量");
            }
        }

        private void OnBtnOK()
        {
            if(m_useNum < m_feedItem.minNum)
            {
                ElmeTia.GlobalUI.UIAPI.ShowNotifyMessage(string.Format("必须大于{0}最小投喂数量{1}", m_feedParams.FeedItemName, GameUtils.Number2Str(m_feedItem.minNum)));
            }
            else
            {
                // The listener is removed when a reply arrives; AddListener drops an earlier
                // registration first, so it never stands twice.
                m_farmModule.OnRsqFeedMonsterEvent.AddListener(OnRsqFeedMonster);
                // m_useNum is a long and is narrowed to int for the request.
                m_farmModule.FeedMonster(m_userMonster.monsterID, m_userMonster.holeID, m_feedItem.itemID, (int)m_useNum);
            }
        }

        private void OnRsqFeedMonster(loginServer.farm.s2c.FeedMonster feedMonster)
        {
            // The handler unregisters itself before checking the code so that a later reply is not
            // handled here. On any code other than RC_OK the window stays open.
            m_farmModule.OnRsqFeedMonsterEvent.RemoveListener(OnRsqFeedMonster);
            if (feedMonster.code == loginServer.farm.s2c.FeedMonster.RetCode.RC_OK)
            {
                SysaRix.Singleton<SysaRix.EG_Unity.UI.UIManager>.Instance.CloseWindow("UI/Farm/UIWndFeedItemNumSelect");
            }
        }
    }
}
