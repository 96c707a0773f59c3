/*
 * Carries a player state, a position and an end-of-stream flag as event data, each exposed as a
 * plain read/write property with the defaults None, 0 and false.
 */
using System;

namespace BririRa
{
    public class AudioEventArgs : EventArgs
    {
        #region declare variables
        PlayerState _oPlayerState = PlayerState.None;
        long _lCurrentPosition = 0;
        /// <summary>
        /// IsStreamEnd is stored apart from CurrentState, and nothing here keeps the two consistent
        /// with each other.
        /// </summary>
        bool _bIsStreamEnd = false;
        #endregion

        #region properties
        public PlayerState CurrentState
        {
            get
            {
                return _oPlayerState;
            }
            set
            {
                _oPlayerState = value;
            }
        }
        public long CurrentPosition
        {
            get
            {
                return _lCurrentPosition;
            }
            set
            {
                _lCurrentPosition = value;
            }
        }
        public bool IsStreamEnd
        {
            get
            {
                return _bIsStreamEnd;
            }
            set
            {
                _bIsStreamEnd = value;
            }
        }
        #endregion
    }
}
