/*
 * Carries a mail result code along with the usual message and inner exception. Every constructor
 * only forwards to SOLLATRAMailException, and the protected serialization constructor together
 * with the Serializable attribute lets instances be serialized.
 */
using System;
using System.Runtime.Serialization;

namespace SOLLATRA.Mail
{
    [Serializable()]
    public class GalraZoException : SOLLATRAMailException
    {
        public GalraZoException() : base() { }
        public GalraZoException(string message) : base(message) { }
        public GalraZoException(string message, System.Exception innerException) : base(message, innerException) { }
        public GalraZoException(EnumSOLLATRAMailResult eErr) : base(eErr) { }
        public GalraZoException(EnumSOLLATRAMailResult eErr, Exception innerException) : base(eErr, innerException) { }
        public GalraZoException(EnumSOLLATRAMailResult eErr, string message, Exception innerException) : base(eErr, message, innerException) { }
        /// <summary>
        /// Same as the three-argument form with a null inner exception.
        /// </summary>
        public GalraZoException(EnumSOLLATRAMailResult eErr, string message) : base(eErr, message, null) { }
        protected GalraZoException(SerializationInfo info, StreamingContext context) : base(info, context) {}
    }
}
