/*
 * Static logging front for the player library. Each entry is tagged with the declaring type name
 * and the method name of a MethodBase the caller passes in. Every method first calls Init, which
 * creates the shared logger on demand from the component type the application reports, and then
 * forwards to that logger, or does nothing while the logger is null. The Failed variants log only
 * for a ResultCode other than SUCCESS, StackTraceError adds up to five caller frames, and Args
 * builds the argument text that callers pass as a message.
 */
using System;
using System.Diagnostics;
using System.Reflection;

using OptionManagement;
using DSS;
using DSSLoggerLib=DSS.DSSLogger;
using UtilityLib=DSS.UtilityLib;


namespace DSS.PlayerLib
{
    /// <summary>
    /// Has only static members. The private constructor keeps the class from being instantiated.
    /// </summary>
    internal class PlayerLog
    {
        // ¥í¥®¥ó¥°¥™¥Ö¥¸¥§¥¯¥È
        private static DSSLoggerLib.IDssLog logging;

        /// <summary>
        /// PlayerLogÎà$B!JJ]B8MQ!K(B
        /// </summary>
        private PlayerLog()
        {
        }


        // --------------------------------------------------------------------
        #region Debug

        internal static void Debug(MethodBase method, string message)
        {
            // Every entry point runs Init before checking the logger, so the first log call at any
            // level is what creates the logger.
            Init();

            if(logging != null)
            {
                // method.DeclaringType.Name and method.Name become the logger's first two
                // arguments, so method must not be null. ConverterBase passes
                // MethodBase.GetCurrentMethod().
                logging.Debug(method.DeclaringType.Name, method.Name, message);
            }
        }

        /// <summary>
        /// With an Exception as the third argument, the compiler picks this overload over the
        /// params one. The exception is then handed to the logger instead of being used as a format
        /// argument.
        /// </summary>
        internal static void Debug(MethodBase method,  string message, Exception exception)
        {
            Init();

            if (logging != null)
            {
                logging.Debug(method.DeclaringType.Name, method.Name, message, exception);
            }
        }

        /// <summary>
        /// A plain string with no further arguments selects the message overload above, not this
        /// one.
        /// </summary>
        internal static void Debug(MethodBase method, string format, params object[] args)
        {
            Init();

            if (logging != null)
            {
                logging.Debug(method.DeclaringType.Name, method.Name, format, args);
            }
        }


        #endregion


        // --------------------------------------------------------------------
        #region Info

        internal static void Info(MethodBase method, string message)
        {
            // The Info, Warn and Error groups repeat the Debug pattern at their own level: Init, a
            // null check, then forward.
            Init();

            if (logging != null)
            {
                logging.Info(method.DeclaringType.Name, method.Name, message);
            }
        }

        internal static void Info(MethodBase method, string message, Exception exception)
        {
            Init();

            if (logging != null)
            {
                logging.Info(method.DeclaringType.Name, method.Name, message, exception);
            }
        }

        internal static void Info(MethodBase method, string format, params object[] args)
        {
            Init();

            if (logging != null)
            {
                logging.Info(method.DeclaringType.Name, method.Name, format, args);
            }
        }

        #endregion


        // --------------------------------------------------------------------
        #region Warn

        internal static void Warn(MethodBase method, string message)
        {
            Init();

            if (logging != null)
            {
                logging.Warn(method.DeclaringType.Name, method.Name, message);
            }
        }

        internal static void Warn(MethodBase method, string message, Exception exception)
        {
            Init();

            if (logging != null)
            {
                logging.Warn(method.DeclaringType.Name, method.Name, message, exception);
            }
        }

        internal static void Warn(MethodBase method, string format, params object[] args)
        {
            Init();

            if (logging != null)
            {
                logging.Warn(method.DeclaringType.Name, method.Name, format, args);
            }
        }

        #endregion


        // --------------------------------------------------------------------
        #region Error

        internal static void Error(MethodBase method, string message)
        {
            Init();

            if (logging != null)
            {
                logging.Error(method.DeclaringType.Name, method.Name, message);
            }
        }

        internal static void Error(MethodBase method, string message, Exception exception)
        {
            Init();

            if (logging != null)
            {
                logging.Error(method.DeclaringType.Name, method.Name, message, exception);
            }
        }

        internal static void Error(MethodBase method, string format, params object[] args)
        {
            Init();

            if (logging != null)
            {
                logging.Error(method.DeclaringType.Name, method.Name, format, args);
            }
        }

        #endregion


        // --------------------------------------------------------------------
        #region Fatal

        internal static void Fatal(MethodBase method, string message)
        {
            Init();

            if (logging != null)
            {
                // Fatal entries are written through logging.Error and so carry Error level.
                // FailedFatal is the only member here that calls logging.Fatal.
                logging.Error(method.DeclaringType.Name, method.Name, message);
            }
        }

        internal static void Fatal(MethodBase method, string message, Exception exception)
        {
            Init();

            if (logging != null)
            {
                logging.Error(method.DeclaringType.Name, method.Name, message, exception);
            }
        }

        internal static void Fatal(MethodBase method, string format, params object[] args)
        {
            Init();

            if (logging != null)
            {
                logging.Error(method.DeclaringType.Name, method.Name, format, args);
            }
        }

        #endregion


        // --------------------------------------------------------------------
        #region ÌØ¶¨¥ì¥Ù¥ë«áºÏµÒ

        /// <summary>
        /// ResultCode(DSS--¥Ìª»Û)$B$,(B0T¤Ï¾ì¹úµÄ$B%G%Ð%C%0(B
        /// </summary>
        /// <remarks>
        /// ¥í¥°$B%l%Ù%k$O(BDSSLog$B$r;2>H!#(B
        /// $BJ8;zNó$O(BMessageLib$BEù$J$I@Z$j=P$7(B
        /// </remarks>
        /// <param name="result">Result</param>
        /// <param name="method">Method</param>
        /// <param name="message">Message</param>
        internal static void FailedDebug(ResultCode result, MethodBase method, string format, params object[] args)
        {
            // The comparison is with SUCCESS alone, so SUCCESS_FALSE and every other code are
            // logged. On SUCCESS nothing runs, not even Init.
            if (result != ResultCode.SUCCESS)
            {
                Init();

                if (logging != null)
                {
                    logging.Debug(method.DeclaringType.Name, method.Name, format, args);
                }
            }
        }

        
        /// <summary>
        /// ResultCode(DSS--¥Ìª»Û)$B$,(B0T¤Ï¾ì¹úµÄ(B Info
        /// </summary>
        /// <remarks>
        /// ¥í¥°$B%l%Ù%k$O(BDSSLog$B$r;2>H!#(B
        /// $BJ8;zNó$O(BMessageLib$BEù$J$I@Z$j=P$7(B
        /// </remarks>
        /// <param name="result">Result</param>
        /// <param name="method">Method</param>
        /// <param name="message">Message</param>
        internal static void FailedInfo(ResultCode result, MethodBase method, string format, params object[] args)
        {
            if (result != ResultCode.SUCCESS)
            {
                // Init sits inside the result check, so a successful call costs only the
                // comparison.
                Init();

                if (logging != null)
                {
                    logging.Info(method.DeclaringType.Name, method.Name, format, args);
                }
            }
        }


        /// <summary>
        /// ResultCode(DSS--¥Ìª»Û)$B$,(B0T¤Ï¾ì¹úµÄ$B(BWarn
        /// </summary>
        /// <param name="result">Result</param>
        /// <param name="method">Method</param>
        /// <param name="message">Message</param>
        internal static void FailedWarn(ResultCode result, MethodBase method, string format, params object[] args)
        {
            if (result != ResultCode.SUCCESS)
            {
                Init();

                if (logging != null)
                {
                    logging.Warn(method.DeclaringType.Name, method.Name, format, args);
                }
            }
        }

        
        /// <summary>
        /// ResultCode(DSS--¥Ìª»Û)$B$,(B0T¤Ï¾ì¹úµÄ$B(BError
        /// </summary>
        /// <param name="result">Result</param>
        /// <param name="method">Method</param>
        /// <param name="message">Message</param>
        internal static void FailedError(ResultCode result, MethodBase method, string format, params object[] args)
        {
            // ConverterBase calls this with the outcome of Start and ConvertProc, so a failed run
            // leaves an Error entry and a successful one writes nothing.
            if (result != ResultCode.SUCCESS)
            {
                Init();

                if (logging != null)
                {
                    logging.Error(method.DeclaringType.Name, method.Name, format, args);
                }
            }
        }


        /// <summary>
        /// ResultCode(DSS--¥Ìª»Û)$B$,(B0T¤Ï¾ì¹úµÄ$B(BFatal
        /// </summary>
        /// <param name="result">Result</param>
        /// <param name="method">Method</param>
        /// <param name="message">Message</param>
        internal static void FailedFatal(ResultCode result, MethodBase method, string format, params object[] args)
        {
            if (result != ResultCode.SUCCESS)
            {
                Init();

                if (logging != null)
                {
                    logging.Fatal(method.DeclaringType.Name, method.Name, format, args);
                }
            }
        }

        #endregion
                
        // --------------------------------------------------------------------
        #region StackTraceError 

        /// <summary>
        /// ¸Æ$B$S=P$7O¢;(BError¥í¥°Ìä¡Ê5¤D¤Þ¤Ç¤N¤N$B%H%l!<%95(B.
        /// </summary>
        /// <param name="method"></param>
        internal static void StackTraceError(MethodBase method)
        {
            Init();

            if (logging != null)
            {
                // The stack is captured only when a logger exists, so no frames are walked while
                // logging is off.
                StackTrace st = new StackTrace(); 
                // Frame 0 is this method and frame 1 is its caller, so starting at index 2 logs
                // the callers further up. cnt limits the output to five lines numbered 0 to 4, and
                // fewer appear when the stack is shallower.
                for (int index = 2, cnt = 0; index < st.FrameCount && cnt < 5; index++, cnt++)
                {
                    MethodBase m = st.GetFrame(index).GetMethod();
                    // Each frame gives one Error entry such as "StackTrace: [0]
                    // Namespace.Type.Method()". All of them are filed under the method passed in,
                    // not under the frame's own method.
                    string s = string.Format("StackTrace: [{0}] {1}.{2}()", cnt, m.DeclaringType.FullName, m.Name);
                    logging.Error(method.DeclaringType.Name, method.Name, s);
                }
            }
        }


        /// <summary>
        /// ¸Æ$B$S=P$7O¢;(BError¥í¥°Ìä¡Ê5¤D¤Þ¤Ç¤N¤N$B%H%l!<%95(B.
        /// </summary>
        /// <param name="method">¸Æ$B$S=P$785%á%=%C%I(B</param>
        /// <param name="format">$B%U%)©`¥^¥C%H(B</param>
        /// <param name="args">$B2Z?t(B</param>
        internal static void StackTraceError(MethodBase method, string format, params object[] args)
        {
            Init();

            if (logging != null)
            {
                // The message is written first, followed by the same frame walk as in the overload
                // above.
                logging.Error(method.DeclaringType.Name, method.Name, format, args);

                StackTrace st = new StackTrace();
                for (int index = 2, cnt = 0; index < st.FrameCount && cnt < 5; index++, cnt++)
                {
                    MethodBase m = st.GetFrame(index).GetMethod();
                    string s = string.Format("StackTrace: [{0}] {1}.{2}()", cnt, m.DeclaringType.FullName, m.Name);
                    logging.Error(method.DeclaringType.Name, method.Name, s);
                }
            }
        }

        #endregion


        // --------------------------------------------------------------------
        #region Args ÊÆ´ô

        /// <summary>
        /// ¥á¥Ã¥»©`¥¸ËÍ0ÐÎDË£¨¥«¥ó¥ÞÖ¸3H$B!I(B
        /// </summary>
        /// <param name="args">¥á¥Ã¥»©`¥¸¥¢¥¤¥Æ¥à(1¥Ý¥ª¥È Ê)</param>
        /// <returns>¥í¥°¥á¥Ã¥»©`¥¸</returns>
        internal static string Args(params object[] args)
        {
            // ²ÎÊýÏÂÐÎD੠¤ZÖ¸3H$B%F¥¥¥ÈÎó¤òºî¤D
            string text = string.Empty;

            // A null array, as from Args(null), and an empty one both give just "Args: ".
            if (args != null)
            {
                for (int cnt = 0; cnt < args.Length; cnt++)
                {
                    // The test is on text length, not on the index, e.g. Args("a", null, 3) gives
                    // "Args: a, (null), 3". An item whose ToString is empty adds no separator, so
                    // Args("", "b") gives "Args: b".
                    if (text.Length > 0)
                    {
                        text += ", ";
                    }

                    if (args[cnt] != null)
                    {
                        text += args[cnt].ToString();
                    }
                    else
                    {
                        // Null items are written as "(null)" so they keep their place in the list.
                        text += "(null)";
                    }
                }
            }

            //"Args: "¤ò$BHw~y(B
            text = text.Insert(0, "Args: ");

            return text;
        }
        #endregion


        // --------------------------------------------------------------------
        #region $B%í¥°%ª%Ö%8%§%¯%H(B

        /// <summary>
        /// $B%í¥°%ª%Ö%8%§%¯%H(B
        /// </summary>
        internal static DSSLoggerLib.IDssLog Log
        {
            get
            {
                // Init runs before the field is read, so the first access can create the logger.
                // The value is whatever GetFileLogger returned, and the methods here still test it
                // for null.
                Init();
                return logging;
            }
        }

        #endregion


        // --------------------------------------------------------------------
        #region $B?MËÍ÷ó%í¥°¼ë$Ê

        /// <summary>
        /// ¥í¥°Ê©[»Â©`¥Ä¥¢¥×¥ê¥±©`¥·¥ç¥ó»¬~Ë$B$K%í¥°%ª%Ö%8%§%¯%H¤ò(B©[»Â(B
        /// </summary>
        private static void Init( )
        {
            // Creation happens only while the field is null. Once GetFileLogger returns an object
            // it is kept for every later call, and if it returns null the next call tries again.
            if ( logging == null )
            {
                // The reported component type picks the log. Each listed type maps to the logger
                // type of the same name, except TranscriptionModule, which writes to the
                // ApplicationModule log. Any other type falls through to None.
                switch (UtilityLib.AppEnvironment.GetComponentType())
                {
                    // $B¼«;z$r%L%A¥Ç¥Ã%Õ%Ã%I(B
                    case UtilityLib.ComponentType.DictationModule:
                        logging = DSSLoggerLib.LogManager.GetFileLogger(DSSLoggerLib.ComponentType.DictationModule);
                        break;
                    // ¥¢¥×¥ê¥±©`¥·¥ç¥óÌ»¤ÎÔ¸m#W¥¬¥¿¥¬¥¿¤ÊÔ¸m#W$BE|»¸ÒÑ¥é¥Ä¥¿¥Ç¤Ä¥í¥°(B
                    case UtilityLib.ComponentType.TranscriptionModule:
                        logging = DSSLoggerLib.LogManager.GetFileLogger(DSSLoggerLib.ComponentType.ApplicationModule);
                        break;
                    // ”z?MËÍ÷ó%i¥°WPÝp
                    case UtilityLib.ComponentType.PlaybackControl:
                        logging = DSSLoggerLib.LogManager.GetFileLogger(DSSLoggerLib.ComponentType.PlaybackControl);
                        break;
                    // ÄÌÖª´üÆ÷
                    case UtilityLib.ComponentType.Notification:
                        logging = DSSLoggerLib.LogManager.GetFileLogger(DSSLoggerLib.ComponentType.Notification);
                        break;
                    // $B$½$NB>(B($B%A¥§%C%/%D©`¥kEù(B)
                    default:
                        logging = DSSLoggerLib.LogManager.GetFileLogger(DSSLoggerLib.ComponentType.None);
                        break;
                }
            }
        }

        #endregion

    }
}
