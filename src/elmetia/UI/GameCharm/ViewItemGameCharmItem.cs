/*
 * Use-button row for one game-charm item. The item ID comes from the Inspector, and SetData shows
 * the item's score-coin count. A click raises OnBtnUseEvent with that ID, leaving the owner to
 * decide what to do.
 */
using UnityEngine;
using UnityEngine.UI;

using SysaRix;
using SysaRix.EG_Unity.RecyclablePool;
using SysaRix.EG_Unity.UI;

namespace ElmeTia.UI.GameCharm
{
    public class ViewItemGameCharmItem : UIViewUnit
    {
        [SerializeField]
        int m_itemID = -1;
        public int ItemID { get { return m_itemID; } }

        public EGMessageEvent<int> OnBtnUseEvent = new EGMessageEvent<int>();

        [SerializeField]
        Text m_textScoreCoin;
        [SerializeField]
        Button m_btnUse;

        #region mono method

        void Awake()
        {
            m_btnUse.onClick.AddListener(OnBtnUse);
        }

        #endregion

        #region external mthod

        public void SetData(long scoreCoin)
        {
            // Concatenating with an empty string turns the long into its decimal text.
            m_textScoreCoin.text = "" + scoreCoin;
        }

        #endregion

        #region inner mthod

        private void OnBtnUse()
        {
            OnBtnUseEvent.Invoke(m_itemID);
        }

        #endregion
    }
}
