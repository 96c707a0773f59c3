/*
 * Event data for a button notification: which button, what kind of event, and the keyboard
 * modifiers held with it, which default to Keys.None under the two-argument constructor. Handlers
 * can rewrite the button and the modifiers after construction, while the event kind stays fixed.
 */
using System;
using System.Windows.Forms;

namespace DSS.DeviceOperation
{
    public class ButtonEventArgs : EventArgs
    {
        private ButtonNotifyButtonKind eventButtonKind;
        private ButtonNotifyEventKind buttonEventKind;
        private Keys modifier;

        public ButtonEventArgs(ButtonNotifyButtonKind button, ButtonNotifyEventKind eventKind)
        {
            eventButtonKind = button;
            buttonEventKind = eventKind;
            modifier = Keys.None;
        }

        public ButtonEventArgs(ButtonNotifyButtonKind button, ButtonNotifyEventKind eventKind, Keys modifierKey)
        {
            eventButtonKind = button;
            buttonEventKind = eventKind;
            modifier = modifierKey;
        }

        public ButtonNotifyButtonKind ButtonMessage
        {
            get { return eventButtonKind; }
            set { eventButtonKind = value; }
        }
        public ButtonNotifyEventKind EventType
        {
            get { return buttonEventKind; }
        }

        public Keys ModifierKeysInfo
        {
            get { return modifier; }
            set { modifier = value; }
        }
    }
}
