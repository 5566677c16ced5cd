/*
 * Fills two on-screen debug text panels from live game state. Update rebuilds the small panel
 * every rendered frame with the last left-click target, the logged-in user ID and the recyclable
 * pool object count. FixedUpdate rebuilds the large panel on each physics step with the main
 * user's table, its chairs and every live monster, but only while the gameplay singleton reports
 * the Running state. Each panel is cleared before its helpers append to it, so the call order
 * inside each callback sets the order of the sections.
 */
using UnityEngine;
using UnityEngine.UI;
using SysaRix;
using System.Collections.Generic;
using SysaRix.EG_Unity;
using ElmeTia;
using ElmeTia.ClientServices;
using ElmeTia.Utils;

namespace ElmeTia.Example
{
    /// <summary>
    /// Both Text fields must be assigned in the Inspector, since every callback writes to them
    /// without a null check.
    /// </summary>
    public class DebugShowInfo : MonoBehaviour
    {
        /// <summary>
        /// 大的打印区域
        /// </summary>
        public Text TextBigInfo;
        /// <summary>
        /// 小的打印区域
        /// </summary>
        public Text TextSmallInfo;

        // Use this for initialization
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
            // Clearing first means the helpers below can use += without text piling up across
            // frames.
            TextSmallInfo.text = "";
            OnMouseClickDown();
            ShowUserID();
            ShowMemoryAndPoolInfo();
        }

        void FixedUpdate()
        {
            // This panel is rebuilt on the physics tick rather than per frame, so it refreshes at
            // the fixed timestep rate.
            TextBigInfo.text = "";
            ShowGameTableInfo();
            ShowAllMonster();
        }
        /// <summary>
        /// Kept across frames, so the label of the most recent click stays on screen after the
        /// button is released; it stays empty until the first click.
        /// </summary>
        string lastMouseDownInfo = "";
        private void OnMouseClickDown()
        {
            if (Input.GetMouseButton(0))
            {
                // A click over a UI element gets the UI label, and any other click gets the
                // normal-click label.
                if (!UGUIUtils.IsPointerOverGameObject(Input.mousePosition))
                {
                    lastMouseDownInfo = "常规点击\n";
                }
                else
                {
                    lastMouseDownInfo = "点击了UI\n";
                }
            }
            TextSmallInfo.text += "=UI Point\n";
            TextSmallInfo.text += lastMouseDownInfo;
        }

        /// <summary>
        /// ShowUserID
        /// </summary>
        private void ShowUserID()
        {
            // Each link in the chain is checked, so nothing is printed before login completes.
            if (Singleton<LoginOnlineManager>.Instance != null &&
                Singleton<LoginOnlineManager>.Instance.MainUserData != null &&
                Singleton<LoginOnlineManager>.Instance.MainUserData.loginSuccess != null)
            {
                TextSmallInfo.text += Singleton<LoginOnlineManager>.Instance.MainUserData.loginSuccess.userID + "\n";
            }
        }

        /// <summary>
        /// 显示当前内存和池的情况
        /// </summary>
        private void ShowMemoryAndPoolInfo()
        {
            if (lastUpdatePoolInfoTime < 1)
            {
                lastUpdatePoolInfoTime += Time.deltaTime;
            }

            TextSmallInfo.text += "=POOL Info\n";
            // Prints only the number that ViewFactory.GetObjsCountInPool returns, refreshed every
            // frame.
            TextSmallInfo.text += SysaRix.EG_Unity.RecyclablePool.ViewFactory.GetObjsCountInPool() + "\n";
            lastUpdatePoolInfoTime = 0;
        }
        private float lastUpdatePoolInfoTime;

        private void ShowAllMonster()
        {
            // Returns before writing the header, so outside Running the large panel stays blank.
            if (GameplayBasicGame.GameStateType.Running != Singleton<GameplayBasicGame>.Instance.GameState)
                return;
            TextBigInfo.text += "=========ShowAllMonster\n";
            // When the map is null the header still prints, but the count line and entries do not.
            if (Singleton<GameplayBasicGame>.Instance.HMGameCoreHandler.VMonsterMap != null)
            {
                TextBigInfo.text += string.Format("All MONSTERS: {0} \n", Singleton<GameplayBasicGame>.Instance.HMGameCoreHandler.VMonsterMap.Count);
                // One line per monster, keyed by int, showing its path and monster IDs.
                foreach (KeyValuePair<int, VMonster> item in Singleton<GameplayBasicGame>.Instance.HMGameCoreHandler.VMonsterMap)
                {
                    TextBigInfo.text += string.Format("PathID: {0}, MonsterID: {1}", item.Value.PathID, item.Value.MonsterID);
                    TextBigInfo.text += "\n";
                }
            }
        }

        private void ShowGameTableInfo()
        {
            if (GameplayBasicGame.GameStateType.Running != Singleton<GameplayBasicGame>.Instance.GameState)
                return;
            int tableId = Singleton<RoomContextManager>.Instance.GetMainUserTableID();
            CommonData.TableData tableData = null;
            // A table ID with no entry in TableDataMaps leaves the panel empty, with no header.
            if (!Singleton<RoomContextManager>.Instance.TableDataMaps.TryGetValue(tableId, out tableData))
                return;

            TextBigInfo.text += "======ShowGameTableInfo \n";
            TextBigInfo.text += string.Format("Table: {0}\n", tableId);

            foreach (var item in tableData.ChairUserMaps)
            {
                // User details are fetched per chair, since ChairUserMaps gives only the user ID
                // for each chair.
                gameServer.login.s2c.UserInfo userInfo =  Singleton<RoomContextManager>.Instance.GetUserInfoByChairID(tableId, item.Key);

                // A missing user prints "Null" for the name and -1 for the score, so empty chairs
                // stay visible.
                TextBigInfo.text += string.Format("chair: {0}, userID : {1}, N {2}, C {3}\n", item.Key, item.Value,
                    userInfo != null? userInfo.nickName:"Null", userInfo != null ? userInfo.score:-1);
            }
        }
    }
}
