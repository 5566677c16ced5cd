/*
 * Keeps an ordered list of listener delegates for an event with no arguments or with one to three
 * arguments, and calls them on Invoke. Removing a listener only nulls its slot and raises a dirty
 * counter, so the list never shrinks while a loop walks it. Each Invoke first calls EventClear,
 * which compacts the list once at least half the slots are null.
 */
using System;
using System.Collections.Generic;


namespace SysaRix
{
    public class EGMessageEventBase
    {
        protected List<Delegate> m_methods;

        /// <summary>
        /// Number of null slots waiting for compaction; EventClear divides it by the list length.
        /// </summary>
        private int m_removedCount;

        private const float MaxDirty = 0.5f;

        public EGMessageEventBase()
        {
            m_methods = new List<Delegate>();
        }

        /// <summary>
        /// Removing first keeps a delegate in the list at most once, and re-adding an existing
        /// listener moves it to the end of the call order.
        /// </summary>
        protected void AddListener(Delegate del)
        {
            RemoveListener(del);
            m_methods.Add(del);
        }

        protected void RemoveListener(Delegate del)
        {
            // Every equal entry is nulled rather than removed, so an Invoke loop that is running
            // keeps valid indices.
            for (int count = m_methods.Count - 1, i = 0; i <= count; i++)
            {
                if (del == m_methods[i])
                {
                    m_methods[i] = null;
                    m_removedCount++;
                }
            }
        }

        protected void EventClear()
        {
            // Compacts only when the null share reaches MaxDirty. With 4 slots and 2 nulls, 2/4 =
            // 0.5 is not below 0.5, so the list is compacted; with 1 null, 0.25 returns early.
            if (m_methods.Count == 0 || (float)m_removedCount / m_methods.Count < MaxDirty)
            {
                return;
            }
            // Walking backwards lets RemoveAt run without shifting entries that have not been
            // checked yet.
            for (int i = m_methods.Count - 1; i >= 0; i--)
            {
                if (m_methods[i] == null)
                {
                    m_methods.RemoveAt(i);
                    m_removedCount--;
                }
            }
        }

        public void Clear()
        {
            if (m_methods.Count == 0)
            {
                return;
            }
            // Nulls every slot and counts each one toward the dirty ratio, so the next Invoke
            // compacts the list.
            for (int count = m_methods.Count - 1, i = 0; i <= count; i++)
            {
                m_methods[i] = null;
                m_removedCount++;
            }
        }
    }


    public class EGMessageEvent : EGMessageEventBase
    {
        public void AddListener(Action action)
        {
            base.AddListener(action);
        }

        public void RemoveListener(Action action)
        {
            base.RemoveListener(action);
        }

        public void Invoke()
        {
            EventClear();
            // Count is read on every pass, so a listener added during this call is also called in
            // it.
            for (int i = 0; i < m_methods.Count; i++)
            {
                if (m_methods[i] != null)
                {
                    m_methods[i].DynamicInvoke(new object[0]);
                }
            }
        }
    }

    public class EGMessageEvent<T> : EGMessageEventBase
    {
        public void AddListener(Action<T> action)
        {
            base.AddListener(action);
        }

        public void RemoveListener(Action<T> action)
        {
            base.RemoveListener(action);
        }

        public void Invoke(T t)
        {
            EventClear();
            for (int i = 0; i < m_methods.Count; i++)
            {
                // The type test is false for a null slot, so removed listeners are skipped here
                // too.
                if (m_methods[i] is Action<T>)
                {
                    ((Action<T>)m_methods[i])(t);
                }
            }
        }
    }

    public class EGMessageEvent<T1, T2> : EGMessageEventBase
    {
        public void AddListener(Action<T1, T2> action)
        {
            base.AddListener(action);
        }

        public void RemoveListener(Action<T1, T2> action)
        {
            base.RemoveListener(action);
        }

        public void Invoke(T1 t1, T2 t2)
        {
            EventClear();
            for (int i = 0; i < m_methods.Count; i++)
            {
                if (m_methods[i] is Action<T1, T2>)
                {
                    ((Action<T1, T2>)m_methods[i])(t1, t2);
                }
            }
        }
    }

    public class EGMessageEvent<T1, T2, T3> : EGMessageEventBase
    {
        public void AddListener(Action<T1, T2, T3> action)
        {
            base.AddListener(action);
        }

        public void RemoveListener(Action<T1, T2, T3> action)
        {
            base.RemoveListener(action);
        }

        public void Invoke(T1 t1, T2 t2, T3 t3)
        {
            EventClear();
            for (int i = 0; i < m_methods.Count; i++)
            {
                if (m_methods[i] is Action<T1, T2, T3>)
                {
                    ((Action<T1, T2, T3>)m_methods[i])(t1, t2, t3);
                }
            }
        }
    }

}
