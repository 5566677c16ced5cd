/*
 * An empty UI view unit subclass with no members of its own.
 */
using UnityEngine;
using SysaRix.EG_Unity.UI;

namespace ElmeTia.UI
{
    public class UIViewBroadcastTypeA : UIViewUnit
    {
    }

}
