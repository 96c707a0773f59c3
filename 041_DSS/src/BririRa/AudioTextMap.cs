/*
 * Holds one mapping between a span of audio and a text selection as six mutable int values: a
 * player position, audio start and end positions, a duration, a text position and a selection
 * length. Each property stores exactly what it is given, with no range checks and no derivation
 * between the values. The class declares IEnumerable, but it cannot be enumerated.
 */
using System;
using System.Collections.Generic;

namespace BririRa
{
    public class AudioTextMap : System.Collections.IEnumerable
    {
        #region declare variables 

        //The start position of the audio
        int lngPlayerPosition;
        int lngAudioStartPos;
        int lngAudioEndPos;
        int lngDuration;
        int nTextPos;
        int nSelectionLength;

        #endregion

        #region properties
        public int PlayerPosition
        {
            get
            {
                return lngPlayerPosition;
            }
            set
            {
                lngPlayerPosition = value;
            }
        }


        public int AudioStartPosition
        {
            get
            {
                return lngAudioStartPos;
            }
            set
            {
                lngAudioStartPos = value;
            }
        }

        /// <summary>
        /// Setting the end position does not update Duration; callers must keep Duration,
        /// AudioStartPosition and AudioEndPosition in step themselves if they rely on them
        /// agreeing.
        /// </summary>
        public int AudioEndPosition
        {
            get
            {
                return lngAudioEndPos;
            }
            set
            {
                lngAudioEndPos = value;
            }
        }

        /// <summary>
        /// Duration is an independent stored value, not computed from the start and end positions.
        /// </summary>
        public int Duration
        {
            get
            {
                return lngDuration;
            }
            set
            {
                lngDuration = value;
            }
        }

        public int TextPos
        {
            get
            {
                return nTextPos;
            }
            set
            {
                nTextPos = value;
            }
        }

        public int SelectionLength
        {
            get
            {
                return nSelectionLength;
            }
            set
            {
                nSelectionLength = value;
            }
        }

        #endregion

        #region interface methods
        /// <summary>
        /// Any enumeration, including a foreach over an instance, throws NotSupportedException at
        /// runtime.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
