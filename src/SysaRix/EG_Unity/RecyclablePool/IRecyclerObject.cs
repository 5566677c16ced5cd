using UnityEngine;

namespace SysaRix.EG_Unity.RecyclablePool
{
    /// <summary>An object the Recycler keeps by its recycle type.</summary>
    public interface IRecyclerObject
    {
        string GetRecycleType();
        void Dispose();
    }

    /// <summary>A pooled view: ViewFactory hands it out (CreateInPool) and takes it back (ReleaseInPool).</summary>
    public interface IRecyclerViewObject : IRecyclerObject
    {
        void SetRecycleType(string recycleType);
        GameObject GetGameObject();
        void CreateInPool();
        void ReleaseInPool();
    }
}
