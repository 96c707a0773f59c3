/*
 * Declares the shared logging vocabulary: the component selector, the severity scale, the logging
 * interface callers use, and the internal line-writer interface. Only types are defined here, with
 * no behaviour of their own.
 */
using System;
using System.Reflection;
using Minoza.Audio.WCSLogger;


namespace Minoza.Audio
{
    namespace WCSLogger
    {
        /// <summary>
        /// PatchInformation compares only against WirelessCommunicationService; every other member,
        /// including ComponentNone and Unknown, selects the downloader registry path there.
        /// </summary>
        public enum ComponentType
        {
            ComponentNone = 0,
            WirelessCommunicationService = 0x00000001,
            WirelessDownloader           = 0x00000002,
            /// <summary>
            /// These upper-case names are aliases carrying the same values as the two members
            /// above, so either spelling compares equal, and a switch cannot list both as separate
            /// cases.
            /// </summary>
            WIRELESS_COMMUNICATION_SERVICE = WirelessCommunicationService,
            WIRELESS_COMMISSION_DOWNLOADER = WirelessDownloader,
            /// <summary>
            /// No WCS component: the diagnosis writes nothing for it (the DSS and SOLLATRA names
            /// write their own).
            /// </summary>
            Unknown = -1,
        }

        public enum LevelType
        {
            /// <summary>
            /// Higher numbers mean more severe levels; LevelAll and LevelOff take the Int32
            /// extremes so they fall below and above every other level, e.g. LevelWarn 3000 sits
            /// between LevelInfo 2000 and LevelError 4000.
            /// </summary>
            LevelAll = Int32.MinValue,      // All log output
            LevelFatal = 5000,              // Fatal
            LevelError = 4000,              // Error
            LevelWarn = 3000,               // Warning
            LevelInfo = 2000,               // Information
            LevelDebug = 1000,              // Debug
            LevelOff = Int32.MaxValue,      // No log output
        }

        /// <summary>
        /// Implementations must be disposed. Each severity takes the caller either as a MethodBase
        /// or as class and method name strings, with plain, exception and format-plus-args
        /// overloads; Debug and Fatal offer only the string forms.
        /// </summary>
        public interface IDssLog : IDisposable
        {
            // Debug output method
            void Debug(string className, string methodName, string message);
            void Debug(string className, string methodName, string message, Exception exception);
            void Debug(string className, string methodName, string format, params object[] args);

            // Information method
            void Info(MethodBase method, string message);
            void Info(MethodBase method, string message, Exception exception);
            void Info(MethodBase method, string format, params object[] args);
            
            void Info(string className, string methodName, string message);
            void Info(string className, string methodName, string message, Exception exception);
            void Info(string className, string methodName, string format, params object[] args);
            
            // Warning output
            void Warn(MethodBase method, string message);
            void Warn(MethodBase method, string format, params object[] args);
            void Warn(MethodBase method, string message, Exception ex);

            void Warn(string className, string methodName, string message);
            void Warn(string className, string methodName, string message, Exception exception);
            void Warn(string className, string methodName, string format, params object[] args);

            // Error output
            void Error(MethodBase method, string message);
            void Error(MethodBase method, string message, Exception exception);
            void Error(MethodBase method, string format, params object[] args);

            void Error(string className, string methodName, string message);
            void Error(string className, string methodName, string message, Exception exception);
            void Error(string className, string methodName, string format, params object[] args);

            // Fatal output
            void Fatal(string className, string methodName, string message);
            void Fatal(string className, string methodName, string message, Exception exception);
            void Fatal(string className, string methodName, string format, params object[] args);

            bool IsEnableLogging { get; }
        }


        /// <summary>
        /// Internal to this assembly, so only code inside it can supply a writer.
        /// </summary>
        internal interface ILogWriter
        {
            /// Write a one-Line log.
            /// @param[in] line one-line log.
            void WriteLine( string line );

            // Write multiple lines of log.
            /// @param[in] list list of multi-line logs. (It is ARRAY list containing the string type).
            void WriteLines( System.Collections.ArrayList list );
        }

    }
}
