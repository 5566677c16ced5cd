/*
 * Routes string-named messages to lists of observers held by one lazily created MessageCenter, and
 * calls them with the posted argument array. The extension methods let a string act as the message
 * key. The object-observer helpers instead build a multicast delegate in a field the caller owns
 * and passes by ref.
 */
using System;
using System.Collections.Generic;
using SysaRix.EG_Debuger;

namespace SysaRix
{
    public class MessageCenter
    {

        public delegate void MessageAction(params object[] args);

        /// <summary>
        /// Maps each message key to its observers; a key stays in the map with an empty list after
        /// its last observer is removed.
        /// </summary>
        private Dictionary<string, List<MessageAction>> m_TypeMessages = new Dictionary<string, List<MessageAction>>();

        private static MessageCenter m_instance;

        public static MessageCenter Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new MessageCenter();
                }
                return m_instance;
            }
        }

        /// <summary>
        /// The list is created on the first registration for a key, and a delegate equal to one
        /// already present is not added again.
        /// </summary>
        public void AddTypeObserver(string msg, MessageAction actionDel)
        {
            if (!m_TypeMessages.ContainsKey(msg))
            {
                m_TypeMessages.Add(msg, new List<MessageAction>());
            }

            List<MessageAction> l_ActionList = m_TypeMessages[msg];
            if (!l_ActionList.Contains(actionDel))
            {
                l_ActionList.Add(actionDel);
            }
        }

        public void RemoveTypeObserver(string msg, MessageAction actionDel)
        {
            if (!m_TypeMessages.ContainsKey(msg))
            {
                return;
            }

            List<MessageAction> l_ActionList = m_TypeMessages[msg];
            if (l_ActionList.Contains(actionDel))
            {
                l_ActionList.Remove(actionDel);
            }
        }

        public void PostTypeMessage(string msg, params object[] args)
        {
            // The log is written for every post, even when the key has no observers.
            DebugHelper.Log("<MessageCenter> POST Type Msg : " + msg);

            if (!m_TypeMessages.ContainsKey(msg))
            {
                return;
            }

            List<MessageAction> l_ActionList = m_TypeMessages[msg];
            // Observers run synchronously in the order they were added, and null entries are
            // skipped.
            for (int i = 0; i < l_ActionList.Count; i++)
            {
                if (l_ActionList[i] != null)
                {
                    l_ActionList[i](args);
                }
            }

        }

        public void Clear()
        {
            m_TypeMessages.Clear();
        }
    }


    public static class MessageCenterExtensions
    {
        public static void PostTypeMessage(this string msg, params object[] arg)
        {
            MessageCenter.Instance.PostTypeMessage(msg, arg);
        }

        public static void AddTypeObserver(this string msg, MessageCenter.MessageAction actionDel)
        {
            MessageCenter.Instance.AddTypeObserver(msg, actionDel);
        }

        public static void RemoveTypeObserver(this string msg, MessageCenter.MessageAction actionDel)
        {
            MessageCenter.Instance.RemoveTypeObserver(msg, actionDel);
        }

        public static void PostObjectMessage(MessageCenter.MessageAction actionDel, params object[] arg)
        {
            // The field is null when no observer is attached, so posting then does nothing.
            if (actionDel != null)
                actionDel(arg);
        }

        public static void AddObjectObserver(ref MessageCenter.MessageAction eventDel, MessageCenter.MessageAction actionDel)
        {
            // Removing before combining keeps a single copy of actionDel in the invocation list,
            // so repeated adds do not make it run twice.
            eventDel = (MessageCenter.MessageAction)Delegate.Remove(eventDel, actionDel);
            eventDel = (MessageCenter.MessageAction)Delegate.Combine(eventDel, actionDel);
        }

        public static void RemoveObjectObserver(ref MessageCenter.MessageAction eventDel, MessageCenter.MessageAction actionDel)
        {
            eventDel = (MessageCenter.MessageAction)Delegate.Remove(eventDel, actionDel);
        }

        public static void ClearObjectObserver(ref MessageCenter.MessageAction eventDel)
        {
            eventDel = null;
        }

    }
}
