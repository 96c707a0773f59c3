/*
 * Appends text lines to one log file and hands out a single shared logger for the whole process.
 * LogManager holds one static FileLogger and a flag. LoggerInit must be called first, because
 * GetLogger returns null until then, and classes that fetch the logger in field initializers keep
 * whatever they got. Each write opens the file in append mode, writes and closes it again, and any
 * I/O error is swallowed so logging never stops the caller. WriteLog adds a timestamp and tab
 * prefix, WriteString writes the text as is, and exceptions are expanded into indented lines, one
 * block per inner exception.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;


namespace DSS.RegCodecFilterTool.Logger
{
    public interface ILogger
    {
        void WriteLog(string message);
        void WriteLog(string format, params object[] args);
        void WriteLog(string message, Exception exception);
        void WriteString(string message);
        void WriteString(string format, params object[] args);
    }

    class FileLogger : ILogger
    {
        private string outputFileName;
        private StreamWriter stream;

        internal FileLogger()
        {
        }

        /// <summary>
        /// Only stores the file name and opens nothing. It always returns true, so LogManager marks
        /// the logger initialized after the first call even if the path cannot be written.
        /// </summary>
        internal bool Initialize(string outputFileName)
        {
            this.outputFileName = outputFileName;
            return true;
        }



        #region implemnt Interface
        public void WriteString(string message)
        {
            this.WriteLine(message);
        }

        public void WriteString(string format, params object[] args)
        {
            string message = MessageFormat(format, args);
            this.WriteLine(message);
        }

        public void WriteLog(string message)
        {
            this.WriteLine(this.AddTime(message));
        }

        public void WriteLog(string format, params object[] args)
        {
            string message = MessageFormat(format, args);
            this.WriteLine(this.AddTime(message));
        }

        /// <summary>
        /// The message and its whole exception chain go out through one WriteLines call, so they
        /// land together in the file.
        /// </summary>
        public void WriteLog(string message, Exception exception)
        {
            // Message
            ArrayList list = new ArrayList();
            list.Add(this.AddTime(message));

            // Exception
            int indent = 0;
            this.ExceptionFormat(list, exception, indent);     

            this.WriteLines(list);
        }
        #endregion

        /// <summary>
        /// Each block is indented by 16 spaces plus 4 per nesting depth: the outer exception gets
        /// 16, its InnerException 20, the next one 24. It recurses until an exception has no
        /// InnerException; a null exception passed in at the top writes a single "[Exception] null"
        /// line.
        /// </summary>
        private void ExceptionFormat(ArrayList list, Exception exception, int indent)
        {
            StringBuilder indentBuffer = new StringBuilder();
            indentBuffer.Append("                ");
            for(int i = 0 ; i < indent ; i++)
            {
                indentBuffer.Append("    ");
            }

            if (exception != null)
            {
                list.Add(indentBuffer + "[Exception:Message] " + exception.Message);
                list.Add(indentBuffer + "[Exception:Source] " + exception.Source);
                list.Add(indentBuffer + "[Exception:StackTrace] " + exception.StackTrace);
                if (exception.TargetSite != null)
                {
                    list.Add(indentBuffer + "[Exception:TargetSite.Module] " + exception.TargetSite.Module);
                    // DeclaringType can be null for some methods, so the text "null" is written
                    // instead of dereferencing it.
                    string declaring = (exception.TargetSite.DeclaringType != null) ? exception.TargetSite.DeclaringType.FullName : "null";
                    list.Add(indentBuffer + "[Exception:TargetSite.DeclaringType] " + declaring);
                    list.Add(indentBuffer + "[Exception:TargetSite.Name] " + exception.TargetSite.Name);
                }

                Exception inner = exception.InnerException;
                if (inner != null)
                {
                    // Nested
                    this.ExceptionFormat(list, inner, ++indent);            
                }
            }
            else
            {
                list.Add(indentBuffer + "[Exception] null");
            }
        }

        /// <summary>
        /// Uses composite formatting, so {0} in format is replaced by args[0] and literal braces
        /// must be doubled.
        /// </summary>
        private string MessageFormat(string format, params object[] args)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(format, args);          
            return sb.ToString(); 
        }

        private string AddTime(string message)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(this.GetDataTime());
            sb.Append("\t");
            sb.Append(message);
            return sb.ToString();

        }

        /// <summary>
        /// Uses local time, with the year as four digits, month, day, hour, minute and second as
        /// two, and milliseconds as three; for example 7 milliseconds is written as 007.
        /// </summary>
        private string GetDataTime()
        {
            DateTime now = DateTime.Now;

            return string.Format("{0:d4}/{1:d2}/{2:d2} {3:d2}:{4:d2}:{5:d2}.{6:d3}",
                    now.Year,
                    now.Month,
                    now.Day,
                    now.Hour,
                    now.Minute,
                    now.Second,
                    now.Millisecond);
        }

        /// <summary>
        /// Opens the file in append mode for every single line, creating it if missing, and closes
        /// it right after, so nothing stays open between calls. A null line is ignored, and a
        /// failed write leaves the line out with no report.
        /// </summary>
        internal void WriteLine(string line)
        {
            if (line == null)
                return;

            try
            {
                this.stream = File.AppendText(this.outputFileName);
                this.stream.WriteLine(line);
                this.stream.Close();
            }
            catch
            {
                // Noting to do;
            }
        }

        /// <summary>
        /// The foreach casts each item to string, and the whole list is written under one open of
        /// the file.
        /// </summary>
        internal void WriteLines(ArrayList list)
        {
            if (list == null)
                return;

            try
            {
                this.stream = File.AppendText(this.outputFileName);
                foreach (string l in list)
                {
                    this.stream.WriteLine(l);
                }
                this.stream.Close();
            }
            catch
            {
                // Noting to do;
            }
        }
    }

    class LogManager
    {
        private static FileLogger logger = new FileLogger();
        private static bool bLoggerInit = false;


        /// <summary>
        /// An empty or null name selects the default file under the user's Documents folder. Later
        /// calls are ignored, so the first name passed wins.
        /// </summary>
        public static void LoggerInit(string outputFileName)
        {
            // 複数回Initializeすると保持しているStreamが前のものが無くなるので、1起動1回しか有効にならないようにする
            if (!bLoggerInit)
            {
                if (string.IsNullOrEmpty(outputFileName))
                {
                    outputFileName = GenerateDefaultLogFileName();

                }
                bLoggerInit = logger.Initialize(outputFileName);
            }
        }

        /// <summary>
        /// ログ出力先(デフォルト値)を作成する
        /// My Document/DORVETRO/Log/RegCodecFilterTool.log を出力先とする
        /// </summary>
        /// <returns>作成したログファイル名</returns>
        internal static string GenerateDefaultLogFileName()
        {
            string logFileName = "RegCodecFilterTool.log";
            string localLogFilePathFolder = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\DORVETRO\Log";


            // If the folder cannot be created the error is ignored and the path is still returned;
            // writes to it then fail silently in WriteLine.
            try
            {
                if (!Directory.Exists(localLogFilePathFolder))
                {
                    Directory.CreateDirectory(localLogFilePathFolder);
                }
            }
            catch (Exception)
            {
            }
            return localLogFilePathFolder + "\\" + logFileName;
        }

        /// <summary>
        /// ログ出力先のファイルを取得する
        /// </summary>
        /// <returns></returns>
        public static ILogger GetLogger()
        {
            // Callers get null here unless LoggerInit ran before.
            if (!bLoggerInit)
            {
                return null;
            }
            return logger;
        }
    }

}
