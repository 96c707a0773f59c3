/*
 * Signals a failed write during recording; RecordingThread's data handler throws it with the file
 * operator's stored exception as the inner exception, and each constructor only passes its
 * arguments on to Exception.
 */
using System;
using System.Runtime.Serialization;
using System.Security;

namespace CoreAudioLib.Internal
{
    /// <summary>
    /// 録音時の書き込みエラー
    /// </summary>
    [Serializable]
    public class SoundWriteErrorException : Exception
    {
        public SoundWriteErrorException()
            : base()
        {
        }

        public SoundWriteErrorException(string message) : base(message)
        {

        }

        public SoundWriteErrorException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        [SecuritySafeCritical]
        protected SoundWriteErrorException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
