/*
 * Wraps an asset that is already loaded, so it reports done with progress 1 from construction on;
 * Update and Dispose do nothing, leaving Asset set.
 */
using UnityEngine;

namespace SysaRix.JalriVio.ABResource 
{
    // 编辑器资源加载
    public class EditorAssetAsyncLoader : BaseAssetAsyncLoader
    {
        public EditorAssetAsyncLoader(Object assetObjct) {
            Asset = assetObjct;
        }

        public override bool IsDone()
        {
            return true;
        }

        public override float GetProgress()
        {
            return 1f;
        }

        public override void Update()
        {
        }

        public override void Dispose()
        {
        }
    }
}
