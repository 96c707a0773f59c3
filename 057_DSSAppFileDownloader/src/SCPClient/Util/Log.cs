/*
 * Static logging hub that formats almost nothing itself but raises MessageLogged for each message
 * and ClearRequested for clears, so output goes only to whatever handlers are subscribed. Each
 * level has two overloads: one forwards a message with its Meta flags, and the other expands an
 * exception into several messages.
 */
using System;
using System.Diagnostics;

namespace SCPClient.Util
{
    internal class Log
    {
        public enum Type
        {
            Debug,
            Info,
            Warning,
            Error
        }

        /// <summary>
        /// The flag values are powers of two, so they can be combined; for example, Message |
        /// Success gives 3.
        /// </summary>
        [Flags]
        public enum Meta
        {
            Message = 1,
            Success = 2,
            StackTrace = 4
        }


        public delegate void LogMessageHandler(Type messageType, string component, string message, Meta metaInfo);
        public static event LogMessageHandler MessageLogged;

        public delegate void ClearHandler(string component);
        public static event ClearHandler ClearRequested;

        private static void LogInternal(Type logType, string component, string message, Meta metaInfo = Meta.Message)
        {
            // With no subscribers the message is dropped instead of throwing on a null event.
            if (MessageLogged != null)
            {
                MessageLogged(logType, component, message, metaInfo);
            }
        }

        /// <summary>
        /// Emits up to three events in order: the caller's message if it is not null, then the
        /// exception type name and message such as "IOException: disk full", then its stack trace
        /// tagged Meta.StackTrace. A null exception throws.
        /// </summary>
        private static void LogInternal(Type logType, string component, string message, Exception except)
        {
            if (message != null) LogInternal(logType, component, message);
            LogInternal(logType, component, except.GetType().Name + ": " + except.Message);
            LogInternal(logType, component, except.StackTrace, Meta.StackTrace);
        }

        /// <summary>
        /// Nothing happens when no handler is subscribed to ClearRequested.
        /// </summary>
        public static void Clear(string component)
        {
            if (ClearRequested != null)
            {
                ClearRequested(component);
            }
        }

        public static void Debug(string component, string message, Meta metaInfo = Meta.Message)
        {
            LogInternal(Type.Debug, component, message, metaInfo);
        }

        public static void Debug(string component, string message, Exception except)
        {
            LogInternal(Type.Debug, component, message, except);
        }

        public static void Info(string component, string message, Meta metaInfo = Meta.Message)
        {
            LogInternal(Type.Info, component, message, metaInfo);
        }

        public static void Info(string component, string message, Exception except)
        {
            LogInternal(Type.Info, component, message, except);

        }
        public static void Warn(string component, string message, Meta metaInfo = Meta.Message)
        {
            LogInternal(Type.Warning, component, message, metaInfo);
        }

        public static void Warn(string component, string message, Exception except)
        {
            LogInternal(Type.Warning, component, message, except);
        }

        public static void Error(string component, string message, Meta metaInfo = Meta.Message)
        {
            LogInternal(Type.Error, component, message, metaInfo);
        }

        public static void Error(string component, string message, Exception except)
        {
            LogInternal(Type.Error, component, message, except);
        }
    }
}
