/*
 * Holds dictation settings: a shared default wait time, a list of string arguments, and a record
 * pairing a text span's start and character count with a duration.
 */
namespace VRModuleLib.Dictation
{
    public class Constants
    {
        public Constants()
        {

        }

        //
        //  The amount of time that the module should wait for auto recognition of text to complete
        //  before simulating the key press.
        //
        public static int RecoPendingWaitTimeDefault = 1000;
    }

    /// <summary>
    /// Add returns the zero-based index that the underlying list assigns, and the indexer casts
    /// each stored item back to string on read.
    /// </summary>
    public class DictationArgumentsCollection : System.Collections.CollectionBase
    {
        public int Add(string strArg)
        {
            return (InnerList.Add(strArg));
        }

        public string this[int nIndex]
        {
            get { return ((string)InnerList[nIndex]); }
            set { InnerList[nIndex] = value; }
        }
    }

    class PlaybackInfo
    {
        int _nStart;
        int _nNumChars;
        int _nDuration;

        /// <summary>
        /// No ranges are checked here or in the setters, so a negative start, count or duration is
        /// stored as given.
        /// </summary>
        public PlaybackInfo(int nStart, int nNumChars, int nDuration)
        {
            _nDuration = nDuration;
            _nStart = nStart;
            _nNumChars = nNumChars; 
        }

        public int Start
        {
            get { return _nStart; }
            set { _nStart = value; }
        }

        public int NumChars
        {
            get { return _nNumChars; }
            set { _nNumChars = value; }
        }

        public int Duration
        {
            get { return _nDuration; }
            set { _nDuration = value; }
        }
    }

}
