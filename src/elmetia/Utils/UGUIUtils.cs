/*
 * Helpers for Unity UI input and coordinates: a cached main camera, checks for whether the pointer
 * or a screen point is over event-system targets, and conversion of a main-camera world point into
 * UI-camera world space. These rely on EventSystem.current and the cameras, so they need an active
 * EventSystem and a camera tagged MainCamera.
 */
using UnityEngine;
using UnityEngine.UI;
using SysaRix.EG_Unity.UI;
using SysaRix.EG_Debuger;

namespace ElmeTia.Utils
{
    /// <summary>
    /// UGUI工具类
    /// </summary>
    public class UGUIUtils
    {
        static Camera m_mainCam;
        /// <summary>
        /// 主摄像机
        /// </summary>
        public static Camera MainCam
        {
            get
            {
                // Unity's null check is also true for a destroyed camera, so a replaced main
                // camera is fetched again. Camera.main is null when no camera has the MainCamera
                // tag.
                if (null == m_mainCam)
                {
                    m_mainCam = Camera.main;
                }
                return m_mainCam;
            }
        }

        public static bool IsTouchUI()
        {
            bool retIsTouchUI = false;
            if (Application.isMobilePlatform)
            {
                // Reads touch 0, which throws when no finger is down, so call this only while a
                // touch exists.
                if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
                {
                    retIsTouchUI = true;
                }
            }
            else
            {
                // Without an ID, the check uses the mouse pointer.
                if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject())
                {
                    retIsTouchUI = true;
                }
            }

            return retIsTouchUI;
        }

        /// <summary>
        /// UI是否被触摸
        /// </summary>
        public static bool IsPointerOverGameObject(UnityEngine.Vector2 screenPosition)
        {
            //实例化点击事件
            UnityEngine.EventSystems.PointerEventData eventDataCurrentPosition = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
            //将点击位置的屏幕坐标赋值给点击事件
            eventDataCurrentPosition.position = new Vector2(screenPosition.x, screenPosition.y);

            System.Collections.Generic.List<UnityEngine.EventSystems.RaycastResult> results = new System.Collections.Generic.List<UnityEngine.EventSystems.RaycastResult>();
            //向点击处发射射线
            UnityEngine.EventSystems.EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
            // True when any raycaster in the scene reports a hit at that point, not only UI
            // graphics.
            return results.Count > 0;
        }

        /// <summary>
        /// 主相机世界点转UI相机世界点
        /// </summary>
        public static Vector3 MainWorldPosToUICamWorldPos(UnityEngine.Vector3 mainWorldPos)
        {
            var screenPos = MainCam.WorldToScreenPoint(mainWorldPos);
            // The screen point keeps the main camera's depth as z, which the UI camera uses as its
            // distance when mapping back to world space.
            return UIRoot.UICam.ScreenToWorldPoint(screenPos);
        }
    }
}
