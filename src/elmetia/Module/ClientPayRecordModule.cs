/*
 * Keeps a per-user list of purchase receipts on disk, so a payment whose server check has not
 * finished can be checked again later. Records load from a JSON file under the persistent data
 * path into m_uCPRs. AddCPR appends a copy of a PayInfo for the logged-in user and rewrites the
 * whole file. CheckUserPayRecord resends a check for every stored receipt through StoreModule and
 * listens to its check-response event, and each response removes the matching receipt and saves
 * again. Loading must happen before adding, because the list stays null until then.
 */
using SysaRix;
using SysaRix.EG_Core.Utils;
using SysaRix.EG_Debuger;
using ElmeTia.ClientServices;
using LitJson;
using System;
using System.Collections.Generic;
using System.Text;

namespace ElmeTia.Module
{
    public class ClientPayRecordModule : BusinessModule
    {
        /// <summary>
        /// One file holds the records of every user on this device, and SaveData overwrites it in
        /// full each time.
        /// </summary>
        static string Path = UnityEngine.Application.persistentDataPath + "/UserClientPayRecords.data";
        /// <summary>
        /// Null until LoadSaveData assigns it. GetUserCPR treats null as no records, but AddCPR and
        /// SaveData expect it to be loaded.
        /// </summary>
        List<UserClientPayRecord> m_uCPRs;

        [Serializable]
        class UserClientPayRecord
        {
            public int UserID;
            public List<StoreModule.PayInfo> PayInfos = new List<StoreModule.PayInfo>();
        }

        /// <summary>
        /// Loads the file into memory, and must run before AddCPR or SaveData.
        /// </summary>
        public void GetAllUserCPRData()
        {
            LoadSaveData();
        }

        public void CheckUserPayRecord()
        {
            UserClientPayRecord uCPR = GetUserCPR(Singleton<LoginOnlineManager>.Instance.MainUserData.loginSuccess.userID);

            // Nothing is sent when the logged-in user has no stored receipts.
            if (null == uCPR || null == uCPR.PayInfos) return;
            StoreModule storeModule = Singleton<ModuleManager>.Instance.GetModule<StoreModule>();
            // The removal handler is registered before any check is sent, so it is already in
            // place when the answers arrive.
            storeModule.OnRsqCheckPayOrderItemEvent.AddListener(OnRsqCheckPayOrderItem);
            // Sends one check request per stored receipt. For example, two unchecked payments send
            // two 0x000502 requests, and each answer removes one entry.
            for (int i = 0; i < uCPR.PayInfos.Count; i++)
            {
                storeModule.CheckPayOrderItem(uCPR.PayInfos[i].payOrderID, uCPR.PayInfos[i].receiptData);
            }
        }

        public void SaveData()
        {
            DebugHelper.Log("<ClientPayRecordModule> SaveData : {0}, payinfos {1}", m_uCPRs.Count, GetPayInfoCount(m_uCPRs));
            UnityEngine.Debug.LogFormat("<ClientPayRecordModule_UnityLog> SaveData : {0}, payinfos {1}", m_uCPRs.Count, GetPayInfoCount(m_uCPRs));
            // Serializes the full list, covering all users and their nested PayInfo lists, as
            // UTF-8 JSON.
            Byte[] data = Encoding.UTF8.GetBytes(JsonMapper.ToJson(m_uCPRs));
            FileUtils.SaveFile(Path, data);
        }

        public void AddCPR(StoreModule.PayInfo payInfo)
        {
            DebugHelper.Log("<ClientPayRecordModule> AddCPR : {0}", payInfo.payOrderID);
            UnityEngine.Debug.LogFormat("<ClientPayRecordModule_UnityLog> AddCPR : {0}", payInfo.payOrderID);
            // Records are keyed by the current user id, and a record is created on that user's
            // first payment.
            UserClientPayRecord uCPR =  GetUserCPR(Singleton<LoginOnlineManager>.Instance.MainUserData.loginSuccess.userID);
            if(null == uCPR)
            {
                uCPR = new UserClientPayRecord()
                {
                    UserID = Singleton<LoginOnlineManager>.Instance.MainUserData.loginSuccess.userID,
                };
                m_uCPRs.Add(uCPR);
            }
            // Copies the fields into a new PayInfo instead of keeping the passed object, so later
            // writes to StoreModule's shared m_payInfo do not change the saved record.
            uCPR.PayInfos.Add(new StoreModule.PayInfo {
                PayItemID = payInfo.PayItemID,
                payOrderID=payInfo.payOrderID,
                receiptData=payInfo.receiptData
            });
            // Saves at once, so the receipt is on disk before the server check answers.
            SaveData();
        }

        void LoadSaveData()
        {
            if (FileUtils.IsFileExists(Path))
            {
                var data = FileUtils.ReadFile(Path);
                if(null != data)
                {
                    // A file that fails to parse is dropped and replaced by an empty list, and it
                    // is overwritten at the next save.
                    try
                    {
                        m_uCPRs = JsonMapper.ToObject<List<UserClientPayRecord>>(Encoding.UTF8.GetString(data));
                    }
                    catch (Exception)
                    {
                        m_uCPRs = new List<UserClientPayRecord>();
                    }
                }
                else
                {
                    m_uCPRs = new List<UserClientPayRecord>();
                }
            }
            else
            {
                m_uCPRs = new List<UserClientPayRecord>();
            }
            DebugHelper.Log("<ClientPayRecordModule> LoadSaveData : {0}, payinfos {1}", m_uCPRs.Count , GetPayInfoCount(m_uCPRs));
            UnityEngine.Debug.LogFormat("<ClientPayRecordModule_UnityLog> LoadSaveData : {0}, payinfos {1}", m_uCPRs.Count, GetPayInfoCount(m_uCPRs));
        }

        /// <summary>
        /// Searches the list linearly and returns the first record with this user id. It returns
        /// null when the list is not loaded or the user is absent.
        /// </summary>
        UserClientPayRecord GetUserCPR(int userID)
        {
            if (null == m_uCPRs) return null;
            for (int i = 0; i < m_uCPRs.Count;i++)
            {
                if(userID == m_uCPRs[i].UserID)
                {
                    return m_uCPRs[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Sums the receipts across all users for the log lines. For example, two users with 1 and
        /// 3 receipts give 4.
        /// </summary>
        int GetPayInfoCount(List<UserClientPayRecord> uCPRs)
        {
            int count = 0;
            for (int i = 0;i < uCPRs.Count;i++)
            {
                count += uCPRs[i].PayInfos.Count;
            }
            return count;
        }

        /// <summary>
        /// Handles StoreModule's check response by removing the receipt whose payOrderID matches,
        /// whatever the response code, and then saving.
        /// </summary>
        void OnRsqCheckPayOrderItem(loginServer.pay.s2c.CheckPayOrderItem cpoItem)
        {
            DebugHelper.Log("<ClientPayRecordModule> OnRsqCheckPayOrderItem : payOrderID {0}", cpoItem.payOrderID);
            UnityEngine.Debug.LogFormat("<ClientPayRecordModule_UnityLog> OnRsqCheckPayOrderItem : payOrderID {0}", cpoItem.payOrderID);
            UserClientPayRecord uCPR = GetUserCPR(Singleton<LoginOnlineManager>.Instance.MainUserData.loginSuccess.userID);
            if (null == uCPR || null == uCPR.PayInfos) return;
            StoreModule.PayInfo payInfo = null;
            for (int i = 0; i < uCPR.PayInfos.Count; i++)
            {
                if (cpoItem.payOrderID == uCPR.PayInfos[i].payOrderID)
                {
                    payInfo = uCPR.PayInfos[i];
                    break;
                }
            }
            // When no receipt matches, payInfo stays null and Remove changes nothing, but the file
            // is still rewritten.
            uCPR.PayInfos.Remove(payInfo);
            SaveData();
        }
    }
}
