/*
 * Hotkey actions for the dictation player: each class derives from GUIHotkeyInfo and overrides
 * process() so that a hotkey can be bound to an object of that type. Most overrides forward to a
 * single static call on PlaybuttonOperation, which holds all the real behaviour and player state.
 * The two accelerator classes read the shared PlaybuttonOperation.State at press time, so the same
 * key acts differently depending on what the player is doing. No class keeps its own fields, so
 * instances are interchangeable and need no set-up before process() is called.
 */
using DSS.PlayerLib;
using System;
using System.Windows.Forms;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// Uses the hotkey-specific entry point HotkeySendDictation rather than a general send call, so
    /// any hotkey-only handling stays inside PlaybuttonOperation.
    /// </summary>
    public class SendNotSendDictation : GUIHotkeyInfo
    {
        public override void process()
        {
            PlaybuttonOperation.HotkeySendDictation();
        }
    }
    
    public class DeleteInstructionComment : GUIHotkeyInfo
    {
        public override void process()
        {
            PlaybuttonOperation.DeleteInstructionComment();
        }
    }

    public class Undo : GUIHotkeyInfo
    {
        public override void process()
        {
            PlaybuttonOperation.Undo();
        }
    }
    public class Redo : GUIHotkeyInfo
    {
        public override void process()
        {
            PlaybuttonOperation.Redo();
        }
    }
    public class PlayStop : GUIHotkeyInfo
    {
        public override void process()
        {
            PlaybuttonOperation.PlayStop();
        }
    }
    public class Stop : GUIHotkeyInfo
    {
        public override void process()
        {
            PlaybuttonOperation.Stop();
        }
    }
    /// <summary>
    /// Plain counterpart of FastFowardAccelerator: it calls FastForward without checking State.
    /// </summary>
    public class FastFoward : GUIHotkeyInfo
    {
        public override void process()
        {
            PlaybuttonOperation.FastForward();
        }
    }
    /// <summary>
    /// Toggle variant of Rewind that decides between stopping and RewindMenu from the current
    /// player state.
    /// </summary>
    public class RewindAccelerator : GUIHotkeyInfo
    {
        public override void process()
        {
            // State is read from the shared static at the moment of the press; any state other
            // than Reverse, including Forward, falls through to RewindMenu. If RewindMenu leaves
            // the player in Reverse, the next press stops it.
            if (PlaybuttonOperation.State == PlayerState.Reverse)
            {
                PlaybuttonOperation.Stop();
            }
            else
            {
                PlaybuttonOperation.RewindMenu();
            }       
        }
    }
    
    /// <summary>
    /// Mirror of RewindAccelerator with Forward in place of Reverse and FastForwardMenu in place of
    /// RewindMenu.
    /// </summary>
    public class FastFowardAccelerator : GUIHotkeyInfo
    {
        public override void process()
        {
            // Only Forward stops here; while the player is in Reverse, a press goes to
            // FastForwardMenu rather than stopping first.
            if (PlaybuttonOperation.State == PlayerState.Forward)
            {
                PlaybuttonOperation.Stop();
            }
            else
            {
                PlaybuttonOperation.FastForwardMenu();
            }            
        }
    }

    /// <summary>
    /// Plain counterpart of RewindAccelerator: it calls Rewind without checking State.
    /// </summary>
    public class Rewind : GUIHotkeyInfo
    {
        public override void process()
        {
            PlaybuttonOperation.Rewind();
        }
    }
    /// <summary>
    /// Index-mark and verbal-comment navigation come in next/previous pairs, each forwarding to its
    /// own PlaybuttonOperation method.
    /// </summary>
    public class NextIndexMark : GUIHotkeyInfo
    {
        public override void process()
        {
            PlaybuttonOperation.NextIndexMark();
        }
    }
    public class PreviousIndexMark : GUIHotkeyInfo
    {
        public override void process()
        {
            PlaybuttonOperation.PreviousIndexMark();
        }
    }
    public class NextVerbalComment : GUIHotkeyInfo
    {
        public override void process()
        {
            PlaybuttonOperation.NextVerbalComment();
        }
    }
    public class PreviousVerbalComment : GUIHotkeyInfo
    {
        public override void process()
        {
            PlaybuttonOperation.PreviousVerbalComment();
        }
    }
    public class JumpToTop : GUIHotkeyInfo
    {
        public override void process()
        {
            PlaybuttonOperation.JumpToTop();
        }
    }
    public class JumpToEnd : GUIHotkeyInfo
    {
        public override void process()
        {
            PlaybuttonOperation.JumpToEnd();
        }
    }
    /// <summary>
    /// Volume, speed and tone each form an up/down pair of separate classes, so each direction can
    /// be bound to its own key.
    /// </summary>
    public class VolumeUp : GUIHotkeyInfo
    {
        public override void process()
        {
            PlaybuttonOperation.VolumeUp();
        }
    }
    public class VolumeDown : GUIHotkeyInfo
    {
        public override void process()
        {
            PlaybuttonOperation.VolumeDown();
        }
    }
    public class SpeedUp : GUIHotkeyInfo
    {
        public override void process()
        {
            PlaybuttonOperation.SpeedUp();
        }
    }
    public class SpeedDown : GUIHotkeyInfo
    {
        public override void process()
        {
            PlaybuttonOperation.SpeedDown();
        }
    }
    public class ToneUp : GUIHotkeyInfo
    {
        public override void process()
        {
            PlaybuttonOperation.ToneUp();
        }
    }
    public class ToneDown : GUIHotkeyInfo
    {
        public override void process()
        {
            PlaybuttonOperation.ToneDown();
        }
    }
    /// <summary>
    /// Like SendNotSendDictation, this goes through the hotkey-specific method
    /// HotkeyNoiseCancellation.
    /// </summary>
    public class NoiseCansellation : GUIHotkeyInfo
    {
        public override void process()
        {
            PlaybuttonOperation.HotkeyNoiseCancellation();
        }
    }
    public class InsertIndexMark : GUIHotkeyInfo
    {
        public override void process()
        {
            PlaybuttonOperation.InsertIndexMark();
        }
    }
    public class DeleteIndexMark : GUIHotkeyInfo
    {
        public override void process()
        {
            PlaybuttonOperation.DeleteIndexMark();
        }
    }

    public class DictationInstructionComment : GUIHotkeyInfo
    {
        public override void process()
        {
            PlaybuttonOperation.DictationInstructionCommentMode();
        }
    }

    public class SwitchPlaybackViewMode : GUIHotkeyInfo
    {
        public override void process()
        {
        }
    }

    public class SwitchRemainLengthIndication : GUIHotkeyInfo
    {
        public override void process()
        {
            PlaybuttonOperation.SwitchRemainLengthIndication();
        }
    }

    public class BackToTheMainWindow : GUIHotkeyInfo
    {
        public override void process()
        {
            PlaybuttonOperation.BackToTheMainWindow();
        }
    }
    /// <summary>
    /// Finished and Pending also have AndGoNextFile variants that make one combined call rather
    /// than running Finished or Pending followed by GoNextFile.
    /// </summary>
    public class Finished : GUIHotkeyInfo
    {
        public override void process()
        {
            PlaybuttonOperation.Finished();
        }
    }
    public class Pending : GUIHotkeyInfo
    {
        public override void process()
        {
            PlaybuttonOperation.Pending();
        }
    }
    public class GoNextFile : GUIHotkeyInfo
    {
        public override void process()
        {
            PlaybuttonOperation.GoNextFile();
        }
    }
    public class FinishedAndGoNextFile : GUIHotkeyInfo
    {
        public override void process()
        {
            PlaybuttonOperation.FinishedAndGoNextFile();
        }
    }
    public class PendingAndGoNextFile : GUIHotkeyInfo
    {
        public override void process()
        {
            PlaybuttonOperation.PendingAndGoNextFile();
        }
    }    
}
