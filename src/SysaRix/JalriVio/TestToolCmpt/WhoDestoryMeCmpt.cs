/*
 * Debug helper that, when its object is destroyed, logs the parent's name and instance ID, and
 * logs nothing if there is no parent.
 */
using SysaRix.EG_Debuger;
using UnityEngine;

namespace SysaRix.JalriVio.TestToolCmpt
{
    public class WhoDestoryMeCmpt : MonoBehaviour
    {
        void OnDestroy()
        {
            if (null != this.transform.parent)
            {
                DebugHelper.Log("【WhoDestoryMeCmpt】,Parent {0} {1}", this.transform.parent, this.transform.parent.GetInstanceID());
            }
        }
    }
}
