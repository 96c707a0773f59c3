using System;
using DSS.GUIControlLib;
using VRELib;

namespace VRMCommon
{
    /// <summary>
    /// One command of an editor window's hotkeys, foot switch or device buttons. The window sets
    /// the operations the command works through, then runs it with Process.
    /// </summary>
    public abstract class HotKeyAction
    {
        public EditOperations EditOperation { get; set; }

        public FileOperations FileOperation { get; set; }

        public DictationOperations DictationOperation { get; set; }

        public VoiceInformationOperations VoiceInformationOperation { get; set; }

        public VoiceRecognitionEventOperation VREventOperation { get; set; }

        public DragonCommandsOperations DragonOperation { get; set; }

        /// <summary>
        /// What the window does when a command ends its work (finishes it and closes).
        /// </summary>
        public event Action WindowAction;

        public abstract void Process();
    }
}
