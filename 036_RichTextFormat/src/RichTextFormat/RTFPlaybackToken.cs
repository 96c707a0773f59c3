using System.Collections.Generic;
using System.Collections;

namespace RichTextFormat
{
    /// <summary>
    /// A buffer span paired with a start time and duration. Position and length can change later,
    /// but the timing is fixed at construction.
    /// </summary>
    public class RTFPlaybackToken : RtfToken
    {
		private int _nDuration;
		private int _nStartTime;

		/// <summary>
		/// Values are stored as given, with no unit, range or overlap check.
		/// </summary>
		public RTFPlaybackToken(int nStartPosition, int nLength, int nStartTime, int nDuration)
        {
            m_nStartPosition = nStartPosition;
            m_nLength = nLength;
            _nStartTime = nStartTime;
            _nDuration = nDuration;
        }

        public int StartPosition
        {
            get
            {
                return m_nStartPosition;
            }
            set
            {
                m_nStartPosition = value;
            }
        }

        public int Length
        {
            get
            {
                return m_nLength;
            }
            set
            {
                m_nLength = value;
            }
        }

        public int StartTime
        {
            get
            {
                return _nStartTime;
            }
        } 
			
		public int Duration
        {
            get
            {
                return _nDuration;
            }
        }
    }

	/// <summary>
	/// Collection of playback tokens.
	/// </summary>
	public class RTFPlaybackTokenCollection : CollectionBase
	{
        /// <summary>
        /// Adds a new RTFPlaybackToken to the collection
        /// </summary>
        /// <param name="tokenToAdd">Token to add</param>
        public int Add(RTFPlaybackToken tokenToAdd)
        {
            // Returns the zero-based position of the token. Tokens stay in insertion order, not
            // sorted by start time.
            return InnerList.Add(tokenToAdd);
        }

        /// <summary>
        /// Removes an RTFPlaybackToken from the collection
        /// </summary>
        /// <param name="tokenToRemove">Token to remove</param>
        public void Remove(RTFPlaybackToken tokenToRemove)
        {
            InnerList.Remove(tokenToRemove);
        }

        /// <summary>
        /// Gets/Sets an item in the collection by its index
        /// </summary>
        public RTFPlaybackToken this[int nIndex]
        {
            get
            {
                // Throws InvalidCastException if another type was stored through the base list.
                return (RTFPlaybackToken)InnerList[nIndex];
            }
            set
            {
                InnerList[nIndex] = value;
            }
        }
	}
}
