/*
 * Carries mouse event data together with five boolean flags that a handler can read and change.
 * The constructor passes the button, click count, position and wheel delta on to MouseEventArgs
 * and sets the flags to their defaults.
 */
using System.Windows.Forms;

namespace DSS.GUIControlLib
{
    public class DeviceButtonEventArgs : MouseEventArgs
    {
        private bool rev;
        private bool cue;
        private bool play;
        private bool toggle;
        private bool activatesComment;

        /// <summary>
        /// Every flag starts false except Toggle, which starts true, so a receiver that never
        /// touches Toggle still sees it set.
        /// </summary>
        public DeviceButtonEventArgs(MouseButtons button, int clicks, int x, int y, int delta)
            : base(button, clicks, x, y, delta)
        {
            rev = false;
            cue = false;
            play = false;
            toggle = true;
            activatesComment = false;
        }

        /// <summary>
        /// Each flag property reads and writes its field directly, with no checks or change
        /// notification.
        /// </summary>
        public bool Rev
        {
            get
            {
                return rev;
            }
            set
            {
                rev = value;
            }
        }

        public bool Cue
        {
            get
            {
                return cue;
            }
            set
            {
                cue = value;
            }
        }

        public bool Play
        {
            get
            {
                return play;
            }
            set
            {
                play = value;
            }
        }

        public bool Toggle
        {
            get
            {
                return toggle;
            }
            set
            {
                toggle = value;
            }
        }

        public bool ActivatesComment
        {
            get
            {
                return activatesComment;
            }
            set
            {
                activatesComment = value;
            }
        }
    }
}
