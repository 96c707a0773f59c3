/*
 * Appends timestamped lines to a per-day log file under the user's Documents folder once logging
 * is switched on. EnableLogging(true) must run before WriteLog writes anything. The path is fixed
 * on the first enable and reused after that, even if the day changes, and disabling only clears
 * the flag. WriteLog opens, appends to and closes the file on each call, and reports every failure
 * as UTILITY_EXTERNAL instead of throwing.
 */
using System;
using System.IO;

namespace DSS.UtilityLib
{
    public class ApplicationLog
    {
        static bool logEnable = false;
        static string logFilePath = null;

        static public ResultCode EnableLogging( bool enable )
        {
            ResultCode result = ResultCode.SUCCESS;
            try
            {
                // The path is built only once. Later enables reuse the directory and file name
                // chosen here, including the date taken now.
                if ( enable && logFilePath == null )
                {
                    string logDir = Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.Personal ), @"DORVETRO\Log" );
                    Directory.CreateDirectory( logDir );
                    DateTime uploadTime = DateTime.Now;
                    string logFilename = string.Format( "DSSR5_{0:d4}{1:d2}{2:d2}.log", uploadTime.Year, uploadTime.Month, uploadTime.Day );
                    logFilePath = Path.Combine( logDir, logFilename );
                }
                logEnable = enable;
            }
            catch
            {
                result = ResultCode.UTILITY_EXTERNAL;
            }
            return result;
        }

        static public ResultCode WriteLog( string format, params object[] args )
        {
            // A null argument, logging switched off, a format error and an I/O error all return
            // the same UTILITY_EXTERNAL code.
            if ( format == null || args == null )
            {
                return ResultCode.UTILITY_EXTERNAL;
            }

            if ( !logEnable )
            {
                return ResultCode.UTILITY_EXTERNAL;
            }

            ResultCode result = ResultCode.SUCCESS;
            try
            {
                using ( StreamWriter sw = new StreamWriter( logFilePath, true ) )
                {
                    string message = string.Format( format, args );
                    DateTime date = DateTime.Now;
                    sw.WriteLine( string.Format( "[{0:d2}:{1:d2}:{2:d2}] {3}",
                                                date.Hour, date.Minute, date.Second, message ) );
                }
            }
            catch
            {
                result = ResultCode.UTILITY_EXTERNAL;
            }

            return result;
        }
    }
}
