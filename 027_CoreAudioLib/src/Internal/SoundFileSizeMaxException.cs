/*
 * Signals that a recording has reached its size limit; RecordingThread's data handler throws it
 * when the file operator reports the limit, and each constructor only passes its message, inner
 * exception or serialization data to Exception.
 */
using System;
using System.Runtime.Serialization;
using System.Security;

namespace CoreAudioLib.Internal
{
    /// <summary>
    /// 録音ファイルが最大値以上になった時に発生する例外
    /// </summary>
    [Serializable]
    public class SoundFileSizeMaxException : Exception
    {
        public SoundFileSizeMaxException()
            : base()
        {
        }

        public SoundFileSizeMaxException(string message) : base(message)
        {

        }

        public SoundFileSizeMaxException(string message, Exception innerException) : base(message, innerException)
        {

        }

        [SecuritySafeCritical]
        protected SoundFileSizeMaxException(SerializationInfo info, StreamingContext context) 
            : base(info, context)
        {
        }

    }
}
