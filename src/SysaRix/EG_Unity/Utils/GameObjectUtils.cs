using UnityEngine;

namespace SysaRix.EG_Unity.Utils
{
    public static class GameObjectUtils
    {
        /// <summary>Destroys every child of the transform and detaches them at once.</summary>
        public static void DelAllChilds(Transform parent)
        {
            if (null == parent) return;
            for (int i = parent.childCount - 1; i >= 0; i--)
            {
                Transform child = parent.GetChild(i);
                child.SetParent(null, false);
                Object.Destroy(child.gameObject);
            }
        }
    }
}
