/*
 * Shows and hides UI by toggling the GameObject's active flag; the static overloads act on any
 * UIBehaviour.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace SysaRix.EG_Unity.UI
{
    public class UIViewUnit : MonoBehaviour
    {
        public void SetVisible(bool value)
        {
            gameObject.SetActive(value);
        }

        public static void SetVisible(UIBehaviour ui,bool value)
        {
            // A null control is ignored here, unlike in GetVisible.
            if(ui != null)
            {
                ui.gameObject.SetActive(value);
            }
        }

        public bool IsVisible
        {
            // activeSelf reflects only this object's own flag, not whether its parents are active.
            get { return gameObject.activeSelf; }
        }

        public static bool GetVisible(UIBehaviour ui)
        {
            return ui.gameObject.activeSelf;
        }
    }
}
