/*
 * Each physics step, while main user info exists, rewrites a text label with the table ID, the
 * main user's ID and chair, and one line per other user at that table.
 */
using SysaRix;

using UnityEngine;
using UnityEngine.UI;
using ElmeTia.ClientServices;

namespace ElmeTia.UI
{
    //debug出来
    public class UIDebug_BasicGame : MonoBehaviour
    {
        public Text TextInfo;

        private void FixedUpdate()
        {
            if (RoomContextManager.Instance.MainUserInfo == null)
            {
                return;
            }

            // This assignment replaces the previous step's text, and the later lines append to it.
            TextInfo.text = string.Format("Table ID: {0}\n", RoomContextManager.Instance.GetMainUserTableID());
            TextInfo.text += string.Format("MainUserInfo, ID: {0}, ChairID: {1} \n\n", RoomContextManager.Instance.MainUserInfo.userID, RoomContextManager.Instance.MainUserInfo.chairID);

            var _otherUsers = RoomContextManager.Instance.GetOtherUserInfosInTable(RoomContextManager.Instance.GetMainUserTableID());
            for (int i = 0; i < _otherUsers.Count; i++)
            {
                TextInfo.text += string.Format("UserInfo, ID: {0}, TableID: {1}, ChairID: {2} \n",
                    _otherUsers[i].userID, _otherUsers[i].tableID, _otherUsers[i].chairID);
            }
        }
    }
}
