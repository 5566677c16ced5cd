/*
 * Holds constant names for bundle output folders, the bundle file suffix and the asset map file,
 * plus the current channel name.
 */
using UnityEngine;

namespace SysaRix.JalriVio.ABResource {
	public class AssetBundleConfig
	{
        public const string OutputABsFolderName = "OutputABs";
        public const string ABsRootName = "ABs";
        public const string EditorSimDataFolderName = "SimPlatform";
        public const string ABSuffix = ".assetbundle";
        public const string RawAssetFolderName = "ABRawRes";

        // 资源映射表
        public const string AssetsPathMapFileName = "AssetsMap.bytes";
        public const string AssetsPathMapFileABName = "Assetsmap_Bytes";
        public const string AssetsPathMapFileABLabel = "assetsmap_bytes";

        // 资源映射文件格式
        public const string CommonMapPattren = ",";

        public static string CurChannelName {
            // Always Android, whatever platform runs the code.
            get { return "Android"; }
        }
    }
}
