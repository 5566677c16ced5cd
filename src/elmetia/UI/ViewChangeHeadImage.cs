/*
 * One selectable head image in the head-image picker. SetData stores a face ID and shows its
 * sprite, and clicking sends a ChangeFaceID request for that ID. On success the reply handler
 * writes the ID into the shared MainUserData and fires its change event, so listening views redraw
 * the head. It then closes the picker window and opens the profile window. On failure it clears
 * the wait message and shows a notice.
 */
using SysaRix;
using SysaRix.Codec;
using SysaRix.EG_Unity.UI;
using ElmeTia.ClientServices;
using ElmeTia.GlobalUI;
using ElmeTia.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace ElmeTia.UI
{
    public class ViewChangeHeadImage : UIViewUnit
    {
        public Button BtnChagneHeadImage;
        public int HeadImageID;
        public Image HeadImage;
        private void Awake()
        {
            // Registered once per instance, in Awake.
            BtnChagneHeadImage.onClick.AddListener(OnChangeHeadImage);
        }
        public void SetData(int headImageID)
        {
            // Stored even when the sprite fails to load, so the button still requests this ID.
            HeadImageID = headImageID;
            Sprite res_sprite = SysaRix.EG_Unity.ResourceManager.LoadAsset<Sprite>(GlobalConfigDataManager.Instance.GetHeadImageResPathByID(HeadImageID));
            if (null != res_sprite)
            {
                HeadImage.sprite = res_sprite;
            }
        }
        private void OnChangeHeadImage()
        {
            loginServer.account.c2s.ChangeFaceID req = new loginServer.account.c2s.ChangeFaceID()
            {
                faceID = HeadImageID,
            };
            UIAPI.ShowDoingWaitMessage("正在设置", typeof(loginServer.account.c2s.ChangeFaceID).FullName);
            LoginOnlineManager.Instance.SendWaitBack((int)CMD1536.CMD1536,
                         PBSerializer.NSerialize(req),
                        (int)CMD1536.CMD1536,
                        OnRsq0x000600,
                        OnlineUtils.InstanceOnFailAction(typeof(loginServer.account.c2s.ChangeFaceID).FullName),
                        OnlineUtils.NormalTimtOut);
        }
        private void OnRsq0x000600(byte[] bytes)
        {
            loginServer.account.s2c.ChangeFaceID response = PBSerializer.NDeserialize<loginServer.account.s2c.ChangeFaceID>(bytes);
            SysaRix.EG_Debuger.DebugHelper.Log("OnRsq0x000600");
            // The wait message is closed in both branches, inside EndSet on success.
            if (loginServer.account.s2c.ChangeFaceID.RetCode.RC_OK == response.code)
            {
                // Local data is updated from the ID that was sent, not from the reply.
                LoginOnlineManager.Instance.MainUserData.loginSuccess.faceID = HeadImageID;
                LoginOnlineManager.Instance.MainUserData.OnUserDataChangeEvent.Invoke();
                EndSet();
            }
            else
            {
                UIAPI.CloseDoingWaitMessage(typeof(loginServer.account.c2s.ChangeFaceID).FullName);
                UIAPI.ShowNotifyMessage("请求失败");
            }
        }

        /// <summary>
        /// 设置完头像
        /// </summary>
        private void EndSet()
        {
            UIAPI.CloseDoingWaitMessage(typeof(loginServer.account.c2s.ChangeFaceID).FullName);
            UIAPI.ShowNotifyMessage("设置成功");
            // Picker closes before the profile window opens, so the player lands back on the
            // profile panel.
            UIManager.Instance.CloseWindow("UI/Home/UIWndChangeHeadImage");
            UIManager.Instance.OpenWindow("UI/Home/UIWndMainUserInfo");
        }
    }
}
