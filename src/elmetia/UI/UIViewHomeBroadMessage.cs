/*
 * Holds the text label that the home banner writes broadcast messages into.
 */
using SysaRix.EG_Unity.UI;
using UnityEngine.UI;

namespace ElmeTia.UI
{
	public class UIViewHomeBroadMessage : UIViewUnit
	{
		public Text TextContent;
	}
}
