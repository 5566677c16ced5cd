/*
 * At Start, adds the UI camera to Cams and sets every listed camera's orthographic size from the
 * screen's aspect ratio. Ratios of 1.5 or below get 4.25, wider screens get 3.2.
 */
using System.Collections.Generic;
using UnityEngine;
using SysaRix.EG_Unity.UI;
using SysaRix.EG_Debuger;

namespace SysaRix.JalriVio.CamSize
{
    public class CamSize : MonoBehaviour
    {
        public List<UnityEngine.Camera> Cams;

        void Start()
        {
            AddUICam();
            AdjustCamSize();
        }

        void AddUICam()
        {
            // Cams must already be assigned, because the UI camera is appended to it.
            Cams.Add(UIRoot.UICam);
        }

        void AdjustCamSize()
        {
            float w = Screen.width;
            float h = Screen.height;
            // For example, 2048x1536 gives 1.33 and size 4.25, while 1920x1080 gives 1.78 and size
            // 3.2; a portrait screen, below 1, also gets 4.25.
            float value = w / h;
            if (value <= 1.5f)// 1024/768 //小平板
            {
                DebugHelper.LogWarning("IPAD, value: {0}, W {1}, H {2}", value,w,h);
                foreach (Camera cam in Cams)
                {
                    cam.orthographicSize = 4.25f;
                }
            }
            else
            {
                DebugHelper.LogWarning("PHONE, value: {0}, W {1}, H {2}", value, w, h);
                foreach (Camera cam in Cams)
                {
                    cam.orthographicSize = 3.2f;
                }
            }
        }
    }
}
