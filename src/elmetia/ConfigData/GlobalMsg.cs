/*
 * Message name constant whose value is its own class-qualified name.
 */
namespace ElmeTia.ConfigData
{
    public class GlobalMsg
    {
        public const string MSG_ShutDownGameplay = "GlobalMsg.MSG_ShutDownGameplay";
    }
}
