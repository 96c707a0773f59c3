/*
 * Opens a legal notice text file for the chosen language. The public methods pick a file name, and
 * GetLegalFilePath builds program folder, i18n, language and file name into one path.
 * ShowLegalFile then starts that path through Process.Start only if the file exists. Every failure
 * is swallowed, so a missing file or a bad language produces no message.
 */
using System;
using System.IO;
using Minoza.Audio.WCSCore.Common;
using Minoza.Audio.WCSCore.Util;


namespace WCSSettingTool
{
    /// <summary>
    /// 法的表示文書表示を行う
    /// </summary>
	public class LegalNoticer
	{
        /// <summary>商標ファイルの名前</summary>
        const string TrademarksFileName           = "Trademarks.txt";
        /// <summary>他社製ソフトウェアファイルの名前</summary>
        const string ThirdPartySoftwareFileName   = "ThirdPartySoftware.txt";
        /// <summary>言語ごとのリソースが格納されているファイルへのパス</summary>
        const string LanguageRootPath             = "i18n";
        /// <summary>デフォルトの言語ID</summary>
        const string DefaultLanguageID            = "ENU";

        /// <summary>
        /// Used as a folder name under i18n; for example "ENU" gives i18n\ENU\Trademarks.txt.
        /// </summary>
        private string LanguageID = string.Empty;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LegalNoticer(string language)
        { 
            this.LanguageID = language;
        }

        /// <summary>
        /// 商標表記リスト表示
        /// </summary>
        public void ShowTrademarks()
        {
            // Exceptions stop here, so callers never see a failure to open the document.
            try
            {
                this.ShowLegalFile( LegalNoticer.TrademarksFileName );
            }
            catch
            {
            }
        }

        /// <summary>
        /// 他社製ソフトウェア使用表記リスト表示
        /// </summary>
        public void ShowThirdPartySoftware()
        {
            try
            {
                this.ShowLegalFile( LegalNoticer.ThirdPartySoftwareFileName );
            }
            catch
            {
            }
        }
 
        /// <summary>
        /// 法的表記文書を表示する
        /// </summary>
        /// <param name="legalFileName">法的表記文書のファイル名</param>
        private void ShowLegalFile( String legalFileName )
        {
            try
            {
                String path = this.GetLegalFilePath( legalFileName );

                // A missing file ends the call without starting anything.
                if (File.Exists(path))
                {
                    System.Diagnostics.Process.Start(path);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 法的表記文書のファイルパスを取得する
        /// </summary>
        /// <param name="legalFileName">法的表記文書のファイル名</param>
        private String GetLegalFilePath( String legalFileName )
        {
            // Command-line argument zero is the program's path, so GetDirectoryName yields its
            // folder; a null language makes Path.Combine throw, which ShowLegalFile catches.
            return Path.Combine(
                    Path.GetDirectoryName(Environment.GetCommandLineArgs()[0]),
                    LegalNoticer.LanguageRootPath,
                    this.LanguageID,
                    legalFileName);
        }
    }
}
