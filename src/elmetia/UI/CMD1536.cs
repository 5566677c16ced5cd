namespace ElmeTia.UI
{
    /// <summary>The account commands of the 0x0006xx group that the info windows send.</summary>
    public enum CMD1536
    {
        CMD1536 = 0x000600,
        CMD1538 = 0x000602,
        CMD1539 = 0x000603,
        CMD1540 = 0x000604,
    }
}

namespace ElmeTia.UI.OperatingActivity
{
    public class DlgBoxMsg
    {
        /// <summary>What a message box's buttons report: OK 1, Cancel 0.</summary>
        public enum ButtonClickResult
        {
            Cancel = 0,
            OK = 1,
        }
    }
}
