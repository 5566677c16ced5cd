/*
 * An empty subclass of ViewTabCenter that adds no behaviour of its own.
 */
using SysaRix.EG_Unity.UI;

namespace ElmeTia.UI
{
    public class ViewGameChatSelect : ViewTabCenter
    {
        
    }
}
