/*
 * Parses a resource version manifest whose first line is a version string and whose other lines
 * are comma-separated path, MD5 and size entries, keyed by path. It also compares dotted version
 * strings to decide whether the server holds a newer version.
 */
using System;
using System.Collections.Generic;
using SysaRix.EG_Debuger;

namespace ElmeTia.GameLaunchData
{
    /// <summary>
    /// 资源数据版本信息
    /// </summary>
    public class ResVerInfo
    {
        /// <summary>
        /// One manifest entry; Size holds whatever ConvertFileSize returns for the third field.
        /// </summary>
        public class ResFileData
        {
            public string FilePath;
            public string MD5;
            public long Size;

            public ResFileData(string pFilePath, string pMD5, long pSize)
            {
                this.FilePath = pFilePath;
                this.MD5 = pMD5;
                this.Size = pSize;
            }

        }

        private string m_VersionStr;
        public string VerStr
        {
            get { return m_VersionStr; }
            protected set { m_VersionStr = value; }
        }

        /// <summary>
        /// Keyed by each entry's first field, which is also its FilePath, and cleared and refilled
        /// on every Init call.
        /// </summary>
        public Dictionary<string, ResFileData> ABsDict = new Dictionary<string, ResFileData>();

        private string m_Content;
        private const int EveryFileDataSplit = 3;
        private const int LeastFileLines = 2;

        public void Init(string content)
        {
            ABsDict.Clear();
            // Normalising Windows line endings leaves no trailing '\r' in an entry's last field
            // after splitting on '\n'.
            m_Content = content.Replace("\r\n", "\n");
            string[] fileDataStrs = m_Content.Split('\n');
            // With fewer than two lines no entry can follow the version, so ABsDict stays empty
            // after the clear and VerStr is left unchanged.
            if (fileDataStrs == null || fileDataStrs.Length < LeastFileLines)
            {
                DebugHelper.LogError("Init ResVerInfo error!");
                return;
            }
            VerStr = fileDataStrs[0];
            for (int i = 1; i < fileDataStrs.Length; i++)
            {
                string[] fileInfoStr = fileDataStrs[i].Split(',');
                // Lines with fewer than three fields, such as the empty line after a trailing
                // newline, are skipped, and extra fields are ignored. A path repeated on two lines
                // makes Dictionary.Add throw.
                if (fileInfoStr.Length >= EveryFileDataSplit)
                {
                    ABsDict.Add(fileInfoStr[0], new ResFileData(fileInfoStr[0], fileInfoStr[1], ConvertFileSize(fileInfoStr[2])));
                }
            }
        }
        /// <summary>
        /// Source:客户端，Target:服务器
        /// 判断是否需要更新资源,客户端大于等于服务器返回false,不需更新。
        /// </summary>
        /// <param name="sourceVersion"></param>
        /// <param name="targetVersion"></param>
        public static bool CheckIsNewVersion(string sourceVersion, string targetVersion)
        {
            // The empty client version is checked first, so two empty versions return true; an
            // empty server version alone returns false.
            if (string.IsNullOrEmpty(sourceVersion))
            {
                return true;
            }
            if (string.IsNullOrEmpty(targetVersion))
            {
                return false;
            }
            string[] cVerInfo = sourceVersion.Split('.');
            string[] sVerInfo = targetVersion.Split('.');
            if (cVerInfo.Length >= 3 && sVerInfo.Length >= 3)
            {
                try
                {
                    int cv1 = int.Parse(cVerInfo[0]);
                    int cv2 = int.Parse(cVerInfo[1]);
                    int cv3 = int.Parse(cVerInfo[2]);
                    int sv1 = int.Parse(sVerInfo[0]);
                    int sv2 = int.Parse(sVerInfo[1]);
                    int sv3 = int.Parse(sVerInfo[2]);
                    if (sv1 > cv1)
                        return true;
                    else if (sv1 < cv1)
                        return false;

                    if (sv2 > cv2)
                        return true;
                    else if (sv2 < cv2)
                        return false;

                    if (sv3 > cv3)
                        return true;
                    else
                        return false;
                }
                catch (Exception ex)
                {
                    // Any non-numeric part makes int.Parse throw; the error is logged and no
                    // update is reported.
                    DebugHelper.LogError(string.Format("parse version error. clientversion: {0} serverversion: {1}\n {2}\n{3}", sourceVersion, targetVersion, ex.Message, ex.StackTrace));
                    return false;
                }
            }
            else
                return false;
        }

        /// <summary>
        /// 去掉末尾两位后缀（如KB/MB），将剩余部分解析为文件大小并返回。
        /// </summary>
        private long ConvertFileSize(string sizeStr)
        {
            long size = 0L;
            // If parsing fails, TryParse leaves size at 0, so a field such as '12.5KB' yields 0
            // rather than 12.
            long.TryParse(sizeStr.Substring(0, sizeStr.Length - 2), out size);
            return size;
        }
    }
}
