/*
 * Wraps editing and playback commands as HotKeyAction subclasses whose Process makes the matching
 * call, and VRMDeviceOperation runs whichever action is assigned to HotKey. Actions that take a
 * start and end position store them at construction and pass that fixed range on every Process.
 * Undo and Redo call EditOperation. Every other action except Home and End casts
 * DictationOperation to TWDictationOperations before calling it.
 */
using System.Windows.Forms;
using BririRa;

namespace VRMCommon
{
    public class VRMDeviceOperation
    {
        private HotKeyAction oHotKey;

        public HotKeyAction HotKey
        {
            get => oHotKey;
            set => oHotKey = value;
        }

        /// <summary>
        /// HotKey must be assigned first; while it is null, this throws NullReferenceException.
        /// </summary>
        public void Process()
        {
            oHotKey.Process();
        }
    }

    public class Undo : HotKeyAction
    {
        public override void Process()
        {
            EditOperation.Undo();
        }
    }

    public class Redo : HotKeyAction
    {
        public override void Process()
        {
            EditOperation.Redo();
        }
    }

    public class TWPlayStop : HotKeyAction
    {
        private long StartPosition;
        private long EndPosition;

        public TWPlayStop(long lngStartPosition, long lngEndPosition)
        {
            StartPosition = lngStartPosition;
            EndPosition = lngEndPosition;
        }

        public override void Process()
        {
            (DictationOperation as TWDictationOperations).PlayStop(StartPosition, EndPosition);
        }
    }

    public class TWPlay : HotKeyAction
    {
        private long StartPosition;
        private long EndPosition;

        public TWPlay(long lngStartPosition, long lngEndPosition)
        {
            StartPosition = lngStartPosition;
            EndPosition = lngEndPosition;
        }

        public override void Process()
        {
            // This direct cast throws InvalidCastException for any other operation type, whereas
            // the as casts elsewhere yield null and then a NullReferenceException on the call.
            TWDictationOperations TWDictationOperation = (TWDictationOperations)DictationOperation;

            SeekState eSeek = TWDictationOperation.GetCurrentSeekState();
            PlayerState ePlay = TWDictationOperation.GetCurrentState();
            // Play is skipped while the seek state is Review or Cue, so the key does nothing
            // during those seeks.
            if (eSeek != SeekState.Review && eSeek != SeekState.Cue)
            {
                TWDictationOperation.Play(StartPosition, EndPosition);
            }
        }
    }

    public class TWStop : HotKeyAction
    {
        public override void Process()
        {
            (DictationOperation as TWDictationOperations).Stop();
        }
    }

    public class Home : HotKeyAction
    {
        public override void Process()
        {
            DictationOperation.Home();
        }
    }

    public class End : HotKeyAction
    {
        public override void Process()
        {
            DictationOperation.End();
        }
    }

    public class Rewind : HotKeyAction
    {
        private long StartPosition;
        private long EndPosition;

        public Rewind(long lngStartPosition, long lngEndPosition)
        {
            StartPosition = lngStartPosition;
            EndPosition = lngEndPosition;
        }

        public override void Process()
        {
            (DictationOperation as TWDictationOperations).Rewind(StartPosition, EndPosition);
        }
    }

    public class FastForward : HotKeyAction
    {
        private long StartPosition;
        private long EndPosition;

        public FastForward(long lngStartPosition, long lngEndPosition)
        {
            StartPosition = lngStartPosition;
            EndPosition = lngEndPosition;
        }

        public override void Process()
        {
            (DictationOperation as TWDictationOperations).FastForward(StartPosition, EndPosition);
        }
    }

    public class Cue : HotKeyAction
    {
        private long StartPosition;
        private long EndPosition;

        public Cue(long lngStartPosition, long lngEndPosition)
        {
            StartPosition = lngStartPosition;
            EndPosition = lngEndPosition;
        }

        /// <summary>
        /// The checks run in order. A seek already in Forward or Cue is left alone. Review or a
        /// Running player takes precedence and calls Cue. An active Rewind is stopped and turned
        /// into FastForward. A None, default or Paused player starts FastForward. Any other
        /// combination does nothing.
        /// </summary>
        public override void Process()
        {
            var eSeek = (DictationOperation as TWDictationOperations).GetCurrentSeekState();
            var ePlay = (DictationOperation as TWDictationOperations).GetCurrentState();
            if (eSeek == SeekState.Forward || eSeek == SeekState.Cue)
            {
                return;
            }

            if (eSeek == SeekState.Review || ePlay == PlayerState.Running)
            {
                (DictationOperation as TWDictationOperations).Cue(StartPosition, EndPosition);
            }
            else if (eSeek == SeekState.Rewind)
            {
                (DictationOperation as TWDictationOperations).StopWithSeek();
                (DictationOperation as TWDictationOperations).FastForward(StartPosition, EndPosition);
            }
            else if (ePlay == PlayerState.None || ePlay == default(PlayerState) || ePlay == PlayerState.Paused)
            {
                (DictationOperation as TWDictationOperations).FastForward(StartPosition, EndPosition);
            }
        }
    }
}
