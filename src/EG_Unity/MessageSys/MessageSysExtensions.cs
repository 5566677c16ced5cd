/*
 * Lets any object reach the shared MessageCenter.Instance with this-call syntax; self is never
 * used, so observers are registered and posts are sent by message name alone, whichever object
 * makes the call.
 */
using SysaRix;

namespace EG_Unity.MessageSys
{
    /// <summary>The MessageCenter calls in extension form on any object (this.AddTypeObserver(...)).</summary>
    public static class MessageSysExtensions
    {
        public static void AddTypeObserver(this object self, string msg, MessageCenter.MessageAction actionDel)
        {
            MessageCenter.Instance.AddTypeObserver(msg, actionDel);
        }

        public static void RemoveTypeObserver(this object self, string msg, MessageCenter.MessageAction actionDel)
        {
            MessageCenter.Instance.RemoveTypeObserver(msg, actionDel);
        }

        public static void PostTypeMessage(this object self, string msg, params object[] args)
        {
            MessageCenter.Instance.PostTypeMessage(msg, args);
        }
    }
}
