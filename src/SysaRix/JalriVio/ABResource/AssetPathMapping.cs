/*
 * Parses a text map in which each line pairs an asset bundle path with an asset path, separated by
 * a comma, and answers lookups in both directions. Init fills three dictionaries from the same
 * lines: asset path to record, asset path to bundle path, and bundle path to its list of asset
 * paths. MapAssetPath and GetAllAssetPaths read these after Init, and GetDictMapBySuffix builds an
 * index from bare file names to asset paths with a given suffix.
 */
using SysaRix.EG_Debuger;
using SysaRix.EG_Core.Utils;
using System.Collections.Generic;

namespace SysaRix.JalriVio.ABResource {
    /// <summary>
    /// One parsed map line: the bundle path comes from the first field and the asset path from the
    /// second.
    /// </summary>
    public class ResourceMapInfo
    {
        public string ABPackagePath;
        public string AssetPackagePath;
    }

    public class AssetPathMapping
    {
        public string ABName
        {
            get;
            protected set;
        }

        public string FolderPath
        {
            get;
            protected set;
        }

        protected Dictionary<string, ResourceMapInfo> m_assetPathToRInfoMap = new Dictionary<string, ResourceMapInfo>();
        protected Dictionary<string, string> m_assetPathToABPathMap = new Dictionary<string, string>();
        protected Dictionary<string, List<string>> m_abPathToAssetPathsMap = new Dictionary<string, List<string>>();

        /// <summary>
        /// Returned for unknown bundle paths instead of null; it is shared, so a caller that adds
        /// to it changes every later empty result.
        /// </summary>
        protected List<string> emptyStrList = new List<string>();

        /// <summary>
        /// FolderPath is built from the raw resource folder and the map's bundle name, and ABName
        /// holds the map file name.
        /// </summary>
        public AssetPathMapping() {
            FolderPath = AssetBundleUtility.EditorAssetID2AssetPath(AssetBundleConfig.RawAssetFolderName + 
                                                                    "/" + AssetBundleConfig.AssetsPathMapFileABName);
            ABName = AssetBundleConfig.AssetsPathMapFileName;
        }

        public void Init(string content)
        {
            if (string.IsNullOrEmpty(content))
            {
                DebugHelper.LogError("Init AssetPathMapping with null content!");
                return;
            }

            // 跨平台处理
            content = content.Replace("\r\n", "\n");
            // Windows line endings are folded to \n first, so no line keeps a trailing \r in its
            // asset path.
            string [] lineArray = content.Split('\n');
            for(int i = 0; i < lineArray.Length; i++)
            {
                string line = lineArray[i];
                if (!string.IsNullOrEmpty(line))
                {
                    char [] delimiterChars = AssetBundleConfig.CommonMapPattren.ToCharArray();
                    // Fields after the second are ignored, so "ui.assetbundle,Assets/a.prefab,x"
                    // maps Assets/a.prefab to ui.assetbundle.
                    string[] strArray = line.Split(delimiterChars);

                    if (strArray.Length < 2)
                    {
                        DebugHelper.LogError("Resource Mapping Data error: {0}", line);
                        continue;
                    }
                    ResourceMapInfo rinfo = new ResourceMapInfo();
                    rinfo.ABPackagePath = strArray[0];
                    rinfo.AssetPackagePath = strArray[1];

                    // Dictionary.Add throws on an asset path seen before, in this content or in an
                    // earlier Init call, and that exception ends parsing of the remaining lines.
                    m_assetPathToRInfoMap.Add(rinfo.AssetPackagePath, rinfo);

                    // 收集AssetId和pkgName的映射
                    m_assetPathToABPathMap.Add(rinfo.AssetPackagePath, rinfo.ABPackagePath);

                    // 收集PackageName和Assets的映射
                    List<string> assetPathList = null;
                    m_abPathToAssetPathsMap.TryGetValue(rinfo.ABPackagePath, out assetPathList);
                    if (null == assetPathList)
                    {
                        assetPathList = new List<string>();
                    }
                    // 做一次查重检查
                    if (!assetPathList.Contains(rinfo.AssetPackagePath))
                    {
                        assetPathList.Add(rinfo.AssetPackagePath);
                    }
                    m_abPathToAssetPathsMap[rinfo.ABPackagePath] = assetPathList;
                }
            }
        }
        
        /// <summary>
        /// Returns the stored list itself, not a copy, so changes made by the caller alter the
        /// mapping.
        /// </summary>
        public List<string> GetAllAssetPaths(string abPath) {
            List<string> res = null;
            m_abPathToAssetPathsMap.TryGetValue(abPath, out res);
            if (null != res)
                return res;

            return emptyStrList;
        }

        /// <summary>
        /// Both out values are null when the asset path is not in the map, and the call then
        /// returns false.
        /// </summary>
        public bool MapAssetPath(string assetIDStr, out string abPackagePath, out string assetPackage)
        {
            abPackagePath = null;
            assetPackage = null;

            ResourceMapInfo rinfo = null;

            if (m_assetPathToRInfoMap.TryGetValue(assetIDStr, out rinfo))
            {
                abPackagePath = rinfo.ABPackagePath;
                assetPackage = rinfo.AssetPackagePath;
                return true;
            }

            return false;
        }

        public void GetDictMapBySuffix(string suffixStr, Dictionary<string, string> dictMap) {
            if (null == dictMap)
                return;
            foreach (KeyValuePair<string, string> kv in m_assetPathToABPathMap)
            {
                string path = kv.Key;
                // A substring test, not an ending test: with suffix "prefab" both
                // "Assets/Hero.prefab" and "Assets/x.prefab.bak" match.
                if (path.Contains("." + suffixStr))
                {
                    int tmpStart = path.LastIndexOf('/');
                    tmpStart = tmpStart < 0 ? 0 : tmpStart + 1;
                    int tmpEnd = path.LastIndexOf('.');
                    // The name runs from after the last slash to before the last dot:
                    // "Assets/UI/Hero.prefab" gives "Hero", and "x.prefab.bak" gives "x.prefab".
                    string fileName = path.Substring(tmpStart, tmpEnd - tmpStart);
                        // Add throws if two matching assets in different folders share a file
                        // name, or if the name is already in dictMap.
                        dictMap.Add(fileName, path);
                }
            }
        }
    }
}
