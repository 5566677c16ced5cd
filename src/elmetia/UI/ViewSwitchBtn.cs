/*
 * A two-state toggle button: each click flips the state between Left and Right, updates which of
 * two objects is shown and raises OnSwitchChangeEvent with the new state. SetData sets the state
 * and visuals from outside without raising the event, so listeners hear only clicks by the user.
 */
using UnityEngine;
using UnityEngine.UI;
using SysaRix;
using SysaRix.EG_Unity.UI;

namespace ElmeTia.UI
{
    public class ViewSwitchBtn : UIViewUnit
    {
        public Button BtnSwitch;

        //left gameobject
        public GameObject Left_GO;

        //right gameobject
        public GameObject Right_GO;

        [SerializeField]
        private EStateSwitch m_state;

        public EGMessageEvent<EStateSwitch> OnSwitchChangeEvent = new EGMessageEvent<EStateSwitch>();

        private void Awake()
        {
            BtnSwitch.onClick.AddListener(OnSwitch);
        }

        public void SetData(EStateSwitch stateSwitch)
        {
            m_state = stateSwitch;
            Switch(m_state);
        }

        private void Switch(EStateSwitch stateSwitch)
        {
            m_state = stateSwitch;

            // In the Left state Left_GO is hidden and Right_GO shown; any other state shows the
            // reverse.
            if (stateSwitch == EStateSwitch.Left)
            {
                Left_GO.gameObject.SetActive(false);
                Right_GO.gameObject.SetActive(true);
            }
            else
            {
                Left_GO.gameObject.SetActive(true);
                Right_GO.gameObject.SetActive(false);
            }
        }
        
        private void OnSwitch()
        {
            // Any state other than Right becomes Right, so the toggle always lands on one of the
            // two values.
            if (EStateSwitch.Right == m_state)
            {
                m_state = EStateSwitch.Left;
            }
            else
            {
                m_state = EStateSwitch.Right;
            }

            Switch(m_state);
            // Raised after the visuals change, so listeners see the button already in its new
            // state.
            OnSwitchChangeEvent.Invoke(m_state);
        }

        public enum EStateSwitch
        {
            Left,
            Right
        }
    }

}
