/*
 * Holds launch progress for display: action texts, a progress value, and download sizes in
 * megabytes.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

namespace ElmeTia.GameLaunchData
{
    public class LaunchProgressData
    {
        public string TotalActionStr;
        public string StepActionStr;
        public float Progress;

        bool m_IsShowDownloadSize = false;
        public bool IsShowDownloadSize
        {
            get { return m_IsShowDownloadSize; }
            set { m_IsShowDownloadSize = value; }
        }

        UnityWebRequest m_WebRequest;
        public UnityWebRequest WebRequest
        {
            get { return m_WebRequest; }
        }

        public float NeedDownloadSize = 0;

        float m_DownloadedCompletedL = 0;
        /// <summary>
        /// Adds the completed megabytes to the bytes of the request in flight. For example, after
        /// 3,145,728 bytes are added it returns 3, and with a request at 524,288 bytes it returns
        /// 3.5.
        /// </summary>
        public float DownloadedSize
        {
            get
            {
                if (m_WebRequest != null)
                {
                    return m_DownloadedCompletedL + m_WebRequest.downloadedBytes / 1024f / 1024f;
                }
                else
                {
                    return m_DownloadedCompletedL;
                }
            }
        }

        public void SetDownloadData(UnityWebRequest unityWebRequest)
        {
            m_WebRequest = unityWebRequest;
        }

        public void ClearDownloadData()
        {
            m_WebRequest = null;
        }

        /// <summary>
        /// Bytes become megabytes by dividing by 1024 twice. When a finished request's bytes are
        /// added here, ClearDownloadData keeps them from also counting through
        /// WebRequest.downloadedBytes.
        /// </summary>
        public void AddDownloadedSizeByByteL(long byteL)
        {
            m_DownloadedCompletedL += (float)(byteL) / 1024f / 1024f;
        }
    }
}
