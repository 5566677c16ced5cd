/*
 * Manual test routines for HTTP posting, pooled effect spawning and bit reading, driven from a
 * Unity MonoBehaviour. Update starts HttpTest_06 when the A key is released, and the other
 * routines stand alone. The HTTP tests build the same login parameters in different ways: as a
 * URL-encoded form, as a raw multipart section, as fields taken from a query string or a JSON
 * object, and through the Android channel helper. Each coroutine yields on SendWebRequest, so it
 * resumes only after the request finishes.
 */
using SysaRix.EG_Unity;
using ElmeTia;
using ElmeTia.ClientServices;
using ProtoBuf;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;
using SysaRix.EG_Debuger;

namespace ElmeTia.Example
{
    public class ExampleTest : MonoBehaviour
    {
        // Use this for initialization
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
            // GetKeyUp is true only on the frame the key is released, so holding A starts one run,
            // not one per frame.
            if (Input.GetKeyUp(KeyCode.A))
            {
                this.StartCoroutine(HttpTest_06());
            }
        }

        private void SpawnABomb(Vector3 worldPos)
        {
            // The same resource path is passed for both arguments; a null result means no view
            // could be made, so nothing is positioned or shown.
            var go = SysaRix.EG_Unity.RecyclablePool.ViewFactory.InstanceView(GlobalConfigDataManager.FXMouseBombResPath, GlobalConfigDataManager.FXMouseBombResPath);
            if (null == go) return;

            // Keeps the x and y of the given point but always sets z to -5, whatever z the caller
            // passed.
            go.transform.position = new Vector3(worldPos.x, worldPos.y, -5f);
            go.GetComponent<FX_MouseBomb>().StartShow();
        }

        private void SetBtnUse(bool isB)
        {
        }

        private void ByteTest()
        {
            // Parses the text as base 2: 100110101 is 256+32+16+4+1 = 309.
            int src = System.Convert.ToInt32("100110101", 2);
            // Queries indices 0 through 7 of that value and logs each result.
            for (int i = 0; i < 8; ++i)
            {
                UnityEngine.Debug.Log(SysaRix.EG_Core.Utils.ByteUtils.GetValueInIndex(src, i));
            }
        }

        IEnumerator HttpTest_01()
        {
            WWWForm form = new WWWForm();
            form.AddField("type", "testPay");
            form.AddField("userID", "231");
            form.AddField("payID", "123");
            // UnityWebRequest.Post with a WWWForm sends the fields URL-encoded.
            UnityWebRequest uwr = UnityWebRequest.Post(string.Format("http://{0}:8080/interface", "127.0.0.1"), form);
            yield return uwr.SendWebRequest();
        }

        IEnumerator HttpTest_02()
        {
            UnityWebRequest reqT = new UnityWebRequest("http://127.0.0.1:8080/service/qinggandashi/gamestart?params=%@_%@");
            yield return reqT.SendWebRequest();
        }

        IEnumerator HttpTest_03()
        {
            string uri = "http://192.168.15.20:8181/third/login/huawei";
            List<IMultipartFormSection> formData = new List<IMultipartFormSection>();

            // The whole parameter string goes in as one unnamed data section, not as separate
            // fields.
            formData.Add(new MultipartFormDataSection("appID=2000&machineID=YOUR_MACHINE_ID&channelID=huawei&cpId=YOUR_CP_ID&ts=1577415008276&playerId=YOUR_PLAYER_ID&playerLevel=1&playerSSign=YOUR_PLAYER_SIGN\r\n--FjpOYuHtDmUbRfc6J4W9UqtDzDuRtqGoNFvAmd5a--"));

            UnityWebRequest uar = UnityWebRequest.Post(uri, formData);
            yield return uar.SendWebRequest();

            // Network failures and HTTP error status codes both go to the error log; any other
            // response body is logged as text.
            if (uar.isNetworkError || uar.isHttpError)
            {
                Debug.Log(uar.error);
            }
            else
            {
                string returnS = uar.downloadHandler.text;
                Debug.LogFormat("Form upload complete! get data: {0}", returnS);
            }
        }

        IEnumerator HttpTest_04()
        {
            string uri = "http://192.168.15.20:8181/third/login/huawei";
            string urlParams = "appID=2000&machineID=YOUR_MACHINE_ID&channelID=huawei&cpId=YOUR_CP_ID&ts=1577415008276&playerId=YOUR_PLAYER_ID&playerLevel=1&playerSSign=YOUR_PLAYER_SIGN\r\n--FjpOYuHtDmUbRfc6J4W9UqtDzDuRtqGoNFvAmd5a--";

            WWWForm form = new WWWForm();

            // Splitting only on '&' means the last piece keeps everything after its '=', including
            // any trailing text.
            string[] fs = urlParams.Split('&');
            for (int i = 0; i < fs.Length; i++)
            {
                // With no '=' in a piece, IndexOf returns -1 and Substring(0, -1) throws
                // ArgumentOutOfRangeException.
                int ind = fs[i].IndexOf('=');
                string key = fs[i].Substring(0, ind);
                // For "appID=2000", ind is 5 and the length is 10, so the value is Substring(6,
                // 4), which is "2000".
                string vlaue = fs[i].Substring(ind + 1, fs[i].Length - ind - 1);

                form.AddField(key, vlaue);
                DebugHelper.Log("<SimpleAndroidChannel> ,HttpPostForAndroid = form.AddField:  " + key + " = " + vlaue);
            }

            UnityWebRequest uar = UnityWebRequest.Post(uri, form);
            yield return uar.SendWebRequest();

            if (uar.isNetworkError || uar.isHttpError)
            {
                Debug.Log(uar.error);
            }
            else
            {
                string returnS = uar.downloadHandler.text;
                Debug.LogFormat("Form upload complete! get data: {0}", returnS);
            }
        }

        IEnumerator HttpTest_05()
        {
            string multParams = "{\"playerLevel\":1,\"cpId\":\"YOUR_CP_ID\",\"playerSSign\":\"YOUR_PLAYER_SIGN\",\"ts\":\"1577778562905\",\"playerId\":\"YOUR_PLAYER_ID\",\"channelID\":\"huawei\",\"machineID\":\"YOUR_MACHINE_ID\",\"appID\":\"2000\"}";

            Debug.Log("<SimpleAndroidChannel> ,HttpPostForAndroid, multParams:  " + multParams);

            WWWForm form = new WWWForm();

            // LitJson parses the string into a JsonData object whose Keys are the top-level
            // property names.
            var jd = LitJson.JsonMapper.ToObject(multParams);

            foreach (string key in jd.Keys)
            {
                // A "url" key is treated as the target, not as form data, so it is not added as a
                // field.
                if (key == "url") continue;

                string fKey = key;
                // ToString turns numbers into text, so playerLevel 1 becomes the field value "1".
                string fValue = jd[key].ToString();

                form.AddField(fKey, fValue);
                Debug.Log("<SimpleAndroidChannel> ,HttpPostForAndroid = form.AddField:  " + fKey + " = " + fValue);
            }

            UnityWebRequest uar = UnityWebRequest.Post("", form);
            yield return uar.SendWebRequest();

            if (uar.isNetworkError || uar.isHttpError)
            {
                Debug.Log(uar.error);
            }
            else
            {
                string returnS = uar.downloadHandler.text;
                Debug.LogFormat("Form upload complete! get data: {0}", returnS);
            }
        }

        IEnumerator HttpTest_06()
        {
            // The helper is a MonoSingleton, and Create is called on it before any other call.
            var androidDataCollectUtils = SysaRix.EG_Unity.MonoSingleton<ElmeTia.SimpleAndroidChannel.SimpleAndroidChannelHelper>.Instance;
            androidDataCollectUtils.Create();

            // The endpoint is set first because the next call takes only the parameter string and
            // no URL.
            androidDataCollectUtils.AndroidCall_SetHttpURL("http://service.example/third/login/huawei");
            androidDataCollectUtils.AndroidCall_UseHttpPostWithOutURL("appID=2000&machineID=YOUR_MACHINE_ID&channelID=huawei&cpId=YOUR_CP_ID&ts=1577928539197&playerId=YOUR_PLAYER_ID&playerLevel=1&playerSSign=YOUR_PLAYER_SIGN");
            yield break;
        }
    }
}
