/*
 * Keeps pooled objects in one stack per recycle-type string. Push files an object under the key
 * the object reports, and Pop returns the most recently pushed object of a type, or null.
 * ReleaseAll disposes every pooled object but keeps the emptied stacks, and PoolInfoToStr lists
 * the count held for each type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SysaRix.EG_Unity.RecyclablePool
{
    public class Recycler
    {
        /// <summary>
        /// Keyed by the string each object returns from GetRecycleType; stacks stay in the
        /// dictionary after they are emptied.
        /// </summary>
        private Dictionary<string, Stack<IRecyclerObject>> m_recyclerPool;

        public Recycler()
        {
            m_recyclerPool = new Dictionary<string, Stack<IRecyclerObject>>();
        }

        public void ReleaseAll()
        {
            foreach (var item in m_recyclerPool)
            {
                foreach (var recyclerObj in item.Value)
                {
                    recyclerObj.Dispose();
                }
                item.Value.Clear();
            }
        }

        public void Push(IRecyclerObject recyclerObject)
        {
            Stack<IRecyclerObject> stack = null;
            string type = recyclerObject.GetRecycleType();
            // The first push of a type creates its stack.
            if (! m_recyclerPool.TryGetValue(type, out stack))
            {
                stack = new Stack<IRecyclerObject>();
                m_recyclerPool.Add(type, stack);
            }
            stack.Push(recyclerObject);
        }

        public IRecyclerObject Pop(string recycleType)
        {
            Stack<IRecyclerObject> stack = null;
            if (m_recyclerPool.TryGetValue(recycleType, out stack))
            {
                if (stack.Count > 0)
                {
                    return (IRecyclerObject)stack.Pop();
                }
            }

            // Reached both for a type that was never pushed and for an emptied stack.
            return null;
        }

        public string PoolInfoToStr()
        {
            if(null == m_recyclerPool)
            {
                return "";
            }
            string info = "";
            foreach (var item in m_recyclerPool)
            {
                // The count comes before the key, e.g. "3 : UI.Cell".
                info += string.Format("{1} : {0}\n", item.Key, item.Value.Count);
            }

            return info;
        }
    }
}
