/*
 * Shows a chosen level's title, time limit and score coins. SetData snaps the popup onto the level
 * item's transform, and every FixedUpdate snaps it there again, so it follows the item while the
 * map scrolls.
 */
using SysaRix.EG_Unity.UI;
using ElmeTia.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace ElmeTia.UI
{
    public class ViewLevelSelector : UIViewUnit
    {
        [SerializeField] Text m_textLevelTitle;
        [SerializeField] Text m_textTimeLimit;
        [SerializeField] Text m_textScoreCoin;

        private Transform m_followT;
        public void SetData(Transform levelT, int sceneID, int timeLimit, long scoreCoin)
        {
            m_followT = levelT;
            transform.position = m_followT.position;
            m_textLevelTitle.text = string.Format("第{0}关", sceneID);
            m_textTimeLimit.text = string.Format("闯关时限 {0}s", timeLimit);
            m_textScoreCoin.text = GameUtils.Number2Str(scoreCoin);

            SetVisible(true);
        }


        private void FixedUpdate()
        {
            if(!gameObject.activeSelf)
            {
                return;
            }
            // Unity treats a destroyed Transform as null here, so when the map destroys the
            // followed item the popup hides itself.
            if(null != m_followT)
            {
                transform.position = m_followT.position;
            }
            else
            {
                SetVisible(false);
            }
        }
    }
}
