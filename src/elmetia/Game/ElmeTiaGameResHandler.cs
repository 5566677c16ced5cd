/*
 * Tracks pooled views spawned during play so they can all be returned to ViewFactory at once; the
 * set keeps each view listed once.
 */
using SysaRix.EG_Unity.RecyclablePool;
using System.Collections.Generic;

namespace ElmeTia.Game
{

    public class ElmeTiaGameResHandler
    {

        private HashSet<IRecyclerViewObject> m_allRViewObjs = new HashSet<IRecyclerViewObject>();

        /// <summary>
        /// Null and already-listed views are ignored.
        /// </summary>
        public void AddViewRef(IRecyclerViewObject viewObj)
        {
            if (null == viewObj)
            {
                return;
            }
            if (m_allRViewObjs.Contains(viewObj))
            {
                return;
            }
            m_allRViewObjs.Add(viewObj);
        }

        public void RecycleAll()
        {
            foreach(var vobj in m_allRViewObjs)
            {
                // A view that already went back to the pool (hidden there) is not released twice.
                if(null!=vobj && vobj.GetGameObject().activeSelf)
                {
                    ViewFactory.ReleaseView(vobj);
                }
            }
            // Emptied even of the views skipped above, so each registration lasts for one
            // RecycleAll pass only.
            m_allRViewObjs.Clear();
        }

    }
}
