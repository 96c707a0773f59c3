/*
 * Defines the EventArgs payloads for the dictation module's events: a playback range, an engine
 * state transition, a dictation source state, an exception and a tool's exit code. Each class
 * takes its values only through its constructor and exposes them through get-only properties, so a
 * payload cannot change after it is created.
 */
namespace VRModuleLib.Dictation
{
    using System;

    /// <summary>
    /// Holds a start and a count exactly as passed; the class applies no range or sign rule of its
    /// own.
    /// </summary>
    public class PlaybackEventArgs : EventArgs
    {
        private int _nStart;
        private int _nCount;

        public PlaybackEventArgs(int nStart, int nCount)
        {
            _nStart = nStart;
            _nCount = nCount;
        }

        public int Start
        {
            get
            {
                return this._nStart;
            }
        }

        public int Count
        {
            get
            {
                return this._nCount;
            }
        }
    }

    /// <summary>
    /// Carries both the prior and the resulting state, so a handler can act on the transition
    /// itself rather than only on the state reached.
    /// </summary>
    public class EngineStateChangeEventArgs : EventArgs
    {
        private EngineStateConstants _eOldState;
        private EngineStateConstants _eNewState;

        public EngineStateChangeEventArgs(EngineStateConstants eOldState, EngineStateConstants eNewState)
        {
            _eOldState = eOldState;
            _eNewState = eNewState;
        }

        public EngineStateConstants OldState
        {
            get
            {
                return _eOldState;
            }
        }

        public EngineStateConstants NewState
        {
            get
            {
                return _eNewState;
            }
        }
    }

    /// <summary>
    /// Single-value payload reporting the dictation source's state at the time the event is raised.
    /// </summary>
    public class DictationSourceStateEventArgs : EventArgs
    {
        private DictationSourceState _eState;

        public DictationSourceStateEventArgs(DictationSourceState state)
        {
            _eState = state;
        }

        public DictationSourceState State
        {
            get
            {
                return _eState;
            }
        }
    }

    /// <summary>
    /// Stores the exception reference as passed with no null check, so a handler cannot assume
    /// ExceptionObject is non-null.
    /// </summary>
    public class VRExceptionEventArgs : EventArgs
    {
        private Exception _ex;
        public VRExceptionEventArgs(Exception ex)
        {
            _ex = ex;
        }

        public Exception ExceptionObject
        {
            get
            {
                return _ex;
            }
        }
    }

    /// <summary>
    /// Reports how an engine tool closed, using the EngineToolExitCode given at construction.
    /// </summary>
    public class EngineToolCloseEventArgs : EventArgs
    {
        private EngineToolExitCode _closeResult;

        public EngineToolCloseEventArgs(EngineToolExitCode closeResult)
        {
            _closeResult = closeResult;
        }

        public EngineToolExitCode ExitCode
        {
            get
            {
                return _closeResult;
            }
        }
    }
}
