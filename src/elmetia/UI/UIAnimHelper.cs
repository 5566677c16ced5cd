/*
 * Supplies a parameterless method that switches its own GameObject inactive.
 */
using SysaRix.EG_Unity.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ElmeTia.UI
{
    public class UIAnimHelper : MonoBehaviour
    {
        private void OffSelfActive()
        {
            gameObject.SetActive(false);
        }
    }
}
