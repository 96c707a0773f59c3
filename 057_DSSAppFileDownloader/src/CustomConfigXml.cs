using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// @~english
    /// Reads the value from the extended settings file(CustomConfig.xml).
    /// 
    /// @~japanese
    /// 拡張設定ファイル(CustomConfig.xml)から値を読み取ります。
    /// </summary>
    public class CustomConfigXml
    {
        /// <summary>
        /// @~english
        /// The name of the extended settings file(CustomConfig.xml).
        /// 
        /// @~japanese
        /// 拡張設定ファイル(CustomConfig.xml)の名称
        /// </summary>
        private const string FileName = "CustomConfig.xml";

        /// <summary>
        /// @~english
        /// A format for date-time convertion.
        /// 
        /// @~japanese
        /// 日時変換用の書式
        /// </summary>
        private const string DateTimeFormat = @"yyyy'/'MM'/'dd' 'HH':'mm':'ss";

        /// <summary>
        /// @~english
        /// Gets the path of the CustomConfig.xml.
        /// 
        /// @~japanese
        /// CustomConfig.xmlのパスを取得します。
        /// </summary>
        public string FilePath { get { return this.filePath; } }

        /// <summary>
        /// The field of <see cref="FilePath"/> property.
        /// </summary>
        private string filePath = string.Empty;

        /// <summary>
        /// @~english
        /// The constructor.
        /// 
        /// @~japanese
        /// コンストラクタ
        /// </summary>
        public CustomConfigXml()
        {
            // The settings file is always looked for in the install folder read from the registry,
            // not beside the running executable.
            string installFolderPath = RegistryAccesser.GetInstallFolderPath();
            this.filePath = System.IO.Path.Combine(installFolderPath, FileName);
        }

        /// <summary>
        /// @~english
        /// Copies CustomConfig.xml to Config.xml when it is newer than the last applied one.
        /// 
        /// @~japanese
        /// CustomConfig.xmlが最後に反映したものより新しい場合、Config.xmlにコピーします。
        /// </summary>
        /// <returns>@~english true if copied; otherwise false. @~japanese コピーした場合はtrue、それ以外はfalse。</returns>
        public bool UpdateToConfig()
        {
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

            try
            {
                if(false == System.IO.File.Exists(this.filePath))
                {
                    DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT, CustomConfig.xml is not exist. Path=[{0}]", this.filePath);
                    return false;
                }

                // Customファイルの最終書き込み日時を取得する
                DateTime customConfigDateTime = File.GetLastWriteTime(this.filePath);

                // レジストリからConfig.xmlに最後に反映した時刻を取得する
                string lastAppliedDateTimeText = this.GetCustomConfigLastAppliedDateTimeText();

                // Customの方がConfigよりも新しくなければコピーせず終了
                if (false == string.IsNullOrEmpty(lastAppliedDateTimeText))
                {
                    // If the stored text cannot be parsed, the fallback is year 1, so any existing
                    // file is treated as newer and copied.
                    DateTime lastAppliedDateTime = this.StringToDateTime(lastAppliedDateTimeText);

                    // The comparison stops at whole seconds, matching the stored text format, so a
                    // file written at 10:00:00.700 counts as equal to a stored 10:00:00 and is not
                    // copied again.
                    if (0 <= this.CompareDateTime(lastAppliedDateTime, customConfigDateTime))
                    {
                        DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT, lastAppliedDateTime=[{0}] is newer than/same as customConfigDateTime=[{1}]", lastAppliedDateTime.ToString(), customConfigDateTime.ToString());
                        return false;
                    }
                }

                // CustomファイルをConfig.xmlにコピーする
                // AllUserフォルダ → 共通設定フォルダのConfig.xmlへコピー
                try
                {
                    // Overwrite is allowed here because Config.xml normally exists already and
                    // this path means "apply newer settings".
                    this.Copy(this.filePath, ConfigXml.GetFilePath(), true);
                }
                catch (Exception ex)
                {
                    DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "OUT, Exception in Copy", ex);
                    // The applied time is recorded only after a successful copy, so a failed copy
                    // is retried on the next run.
                    return false;
                }

                // 最終反映日時を設定する
                RegistryAccesser.SetCustomConfigLastAppliedDateTimeText(this.DateTimeToString(customConfigDateTime));

                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
                return true;
            }
            catch (Exception ex)
            {
                DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "OUT, Exception as a whole", ex);
                return false;
            }
        }

        /// <summary>
        /// @~english
        /// Copies CustomConfig.xml to config.xml without any data in the registry.
        /// 
        /// @~japanese
        /// CustomConfig.xmlの内容を何の確認も無くconfig.xmlにコピーする
        /// </summary>
        /// <returns>@~english true if copied; otherwise false. @~japanese コピーした場合はtrue、それ以外はfalse。</returns>
        public bool CopyToConfig()
        {
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

            try
            {
                // カスタム設定ファイルの有無を確認する
                if (false == System.IO.File.Exists(this.filePath))
                {
                    DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT, CustomConfig.xml is not exist. Path=[{0}]", this.filePath);
                    return false;
                }

                // CustomファイルをConfig.xmlにコピーする
                try
                {
                    // Without overwrite, File.Copy throws when Config.xml already exists, so this
                    // only succeeds when there is no Config.xml yet and then returns false.
                    this.Copy(this.filePath, ConfigXml.GetFilePath(), false);
                }
                catch (Exception ex)
                {
                    DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "OUT, Exception in Copy", ex);
                    return false;
                }

                // 最終反映日時を設定する
                DateTime customConfigDateTime = File.GetLastWriteTime(this.filePath);
                // The write time is read after the copy and stored, so a later UpdateToConfig sees
                // the same file as already applied.
                RegistryAccesser.SetCustomConfigLastAppliedDateTimeText(this.DateTimeToString(customConfigDateTime));

                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
                return true;
            }
            catch (Exception ex)
            {
                DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "OUT, Exception as a whole", ex);
                return false;
            }
        }

        /// <summary>
        /// @~english
        /// Copies the file of the specified path.
        /// 
        /// @~japanese
        /// 指定したパスのファイルをコピーします。
        /// </summary>
        /// <param name="sourceFilePath">@~english コピー元のパス @~japanese コピー元のパス</param>
        /// <param name="destinationFilePath">@~english コピー先のパス @~japanese コピー先のパス</param>
        /// <param name="overwrite">@~english Whether to overwrite an existing file. @~japanese 既存のファイルを上書きするかどうか</param>
        private void Copy(string sourceFilePath, string destinationFilePath, bool overwrite)
        {
            // The destination folder may not exist on first run; File.Copy does not create
            // folders, so it is made first.
            System.IO.DirectoryInfo toDirInfo =
                new System.IO.DirectoryInfo(System.IO.Path.GetDirectoryName(destinationFilePath));

            if (!toDirInfo.Exists)
            {
                toDirInfo.Create();
            }
            System.IO.File.Copy(sourceFilePath, destinationFilePath, overwrite);
        }

        /// <summary>
        /// @~english
        /// Gets the text of the date-time when CustomConfig.xml was last applied.
        /// 
        /// @~japanese
        /// CustomConfig.xmlの最終反映時刻の文字列を取得します。
        /// レジストリを優先して取得し、取得できなければHKLMの情報を取得してレジストリへ反映します。
        /// </summary>
        /// <returns>@~english CustomConfig.xmlの最終反映時刻の文字列 @~japanese CustomConfig.xmlの最終反映時刻の文字列</returns>
        public string GetCustomConfigLastAppliedDateTimeText()
        {
            // CustomConfig.xml最終反映時刻の文字列を取得する。
            // まずレジストリから取得し
            // 取れなければHKLMから取得する。
            string lastAppliedDateTimeText = RegistryAccesser.GetCustomConfigLastAppliedDateTimeText();

            // レジストリから取得できない場合、HKLMの情報をレジストリへ反映します
            if (string.IsNullOrEmpty(lastAppliedDateTimeText))
            {
                string lastAppliedDateTimeTextFromHKLM
                    = RegistryAccesser.GetCustomConfigLastAppliedDateTimeTextFromHKLM();

                if (string.IsNullOrEmpty(lastAppliedDateTimeTextFromHKLM))
                {
                    // Null here means "never applied", and the caller then copies unconditionally.
                    return null;
                }

                // A value found only in HKLM is copied into the per-user location so later reads
                // find it there directly.
                RegistryAccesser.SetCustomConfigLastAppliedDateTimeText(lastAppliedDateTimeTextFromHKLM);
                return lastAppliedDateTimeTextFromHKLM;
            }

            return lastAppliedDateTimeText;
        }

        /// <summary>
        /// @~english
        /// Converts "dateTimeText" to DateTime.
        /// 
        /// @~japanese
        /// 文字列型の引数を日時型に変換します。
        /// </summary>
        /// <param name="dateTimeText">@~english A target for conversion. @~japanese 変換対象。</param>
        /// <returns>@~english Converted value. @~japanese 変換された値。</returns>
        private DateTime StringToDateTime(string dateTimeText)
        {
            try
            {
                // The format uses quoted separators so the text is the same whatever the current
                // culture's date separator is, e.g. "2023/04/05 09:07:03".
                return DateTime.ParseExact(dateTimeText, DateTimeFormat, null);
            }
            catch (Exception ex)
            {
                DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "Exception", ex);
                // Tick value 0 is 0001/01/01 00:00:00, earlier than any real file time.
                return DateTime.FromBinary(0);
            }
        }

        /// <summary>
        /// @~english
        /// Convert DateTime to string.
        /// 
        /// @~japanese
        /// 日時型を文字列型に変換する。
        /// </summary>
        /// <param name="dateTime">@~english A target for conversion. @~japanese 変換対象。</param>
        /// <returns>@~english Converted value. @~japanese 変換された値。</returns>
        private string DateTimeToString(DateTime dateTime)
        {
            try
            {
                return dateTime.ToString(DateTimeFormat);
            }
            catch (Exception ex)
            {
                DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "Exception", ex);
                // An empty stored value is read back as "never applied", so the next run copies
                // again.
                return string.Empty;
            }
        }

        /// <summary>
        /// @~english
        /// Takes a comparison of two of a DateTime.
        /// 
        /// @~japanese
        /// 日時２つの比較
        /// </summary>
        /// <param name="dateTime1">@~english DateTime to compare 1 @~japanese 比較する日時1</param>
        /// <param name="dateTime2">@~english DateTime to compare 2 @~japanese 比較する日時2</param>
        /// <returns>
        /// @~english
        /// 1, The specified instance of datetime 1 is later than this instance of datetime 2.
        /// 0, The specified instance of datetime 1 is equal to this instance of datetime 2.
        /// -1, The specified instance of datetime 1 is earlier than this instance of datetime 2.
        /// @~japanese
        /// 1, datetime1の方がdatetime2よりも後  
        /// 0, datetime1とdatetime2は等しい      
        /// -1, datetime1の方がdatetime2よりも前
        /// </returns>
        private int CompareDateTime(DateTime dateTime1, DateTime dateTime2)
        {
            // Fields are compared from year down to second; milliseconds and ticks are ignored on
            // purpose so values round-tripped through the text format compare equal.
            if (dateTime1.Year > dateTime2.Year)
            {
                return 1;
            }

            if (dateTime1.Year < dateTime2.Year)
            {
                return -1;
            }

            if (dateTime1.Month > dateTime2.Month)
            {
                return 1;
            }

            if (dateTime1.Month < dateTime2.Month)
            {
                return -1;
            }

            if (dateTime1.Day > dateTime2.Day)
            {
                return 1;
            }

            if (dateTime1.Day < dateTime2.Day)
            {
                return -1;
            }

            if (dateTime1.Hour > dateTime2.Hour)
            {
                return 1;
            }

            if (dateTime1.Hour < dateTime2.Hour)
            {
                return -1;
            }

            if (dateTime1.Minute > dateTime2.Minute)
            {
                return 1;
            }

            if (dateTime1.Minute < dateTime2.Minute)
            {
                return -1;
            }

            if (dateTime1.Second > dateTime2.Second)
            {
                return 1;
            }

            if (dateTime1.Second < dateTime2.Second)
            {
                return -1;
            }

            return 0;
        }
    }
}
