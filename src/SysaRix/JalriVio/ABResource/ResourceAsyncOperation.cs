/*
 * Base types for asynchronous resource operations that can be yielded in a coroutine. MoveNext
 * returns true until IsDone, so iteration waits for completion, but it never calls Update, which
 * must be driven separately. The two derived bases add a bundle path and bundle, or a loaded
 * asset, and clear them in Dispose.
 */
using System;
using System.Collections;
using UnityEngine;

namespace SysaRix.JalriVio.ABResource 
{
    // 异步操作抽象基类
    public abstract class ResourceAsyncOperation : IEnumerator, IDisposable
    {
        public abstract void Update();
        public abstract bool IsDone();
        public abstract float GetProgress();
        public object Current { get { return null; } }
        public bool MoveNext() { return !IsDone(); }
        public void Reset() { }

        public virtual void Dispose() { }
    }

    public abstract class BaseABAsyncLoader : ResourceAsyncOperation
    {
        // AB包路径
        public string AssetbundlePath
        {
            get;
            protected set;
        }

        public AssetBundle Assetbundle
        {
            get;
            protected set;
        }

        public override void Dispose() {
			AssetbundlePath = null;
			Assetbundle = null;
        }
    }

    public abstract class BaseAssetAsyncLoader : ResourceAsyncOperation
    {
        public UnityEngine.Object Asset
        {
            get;
            protected set;
        }

        public override void Dispose() {
			Asset = null;
		}
    }
}
