/*
 * Bundle loader that only records its path and is finished at once: progress is always 1, its
 * Assetbundle stays null, and Update and Dispose do nothing.
 */
using UnityEngine;

namespace SysaRix.JalriVio.ABResource 
{
    public class EditorABAsyncLoader : BaseABAsyncLoader
    {
        public EditorABAsyncLoader(string abPath) {
            AssetbundlePath = abPath;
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
