/*
 * Returns the raw bytes of the file that the given identifier names under the persistent data
 * path.
 */
using System;
using SysaRix.EG_Core.Utils;
using UnityEngine;
using SysaRix.JalriVio.ABResource;
namespace XLuaWay
{
    public class ProtoBufXLuaManager
    {
        public Byte[] GetpbBytes(string pbIDStr)
        {      
            return FileUtils.ReadFile(AssetBundleUtility.GetPersistentDataPath(pbIDStr));
        } 
    }
}
