/*
 * Builds a display string that lists the installed patches for the running module version. It
 * reads the version from the registry and locates
 * CommonApplicationData\Minoza\Patch\FileDownloader\<version>\Official. It then scans each
 * subfolder for a PatchInfo.xml and joins one label per readable file, for example "(Patch0001,
 * MyFix)". It returns an empty string when there is no version, no folder or no usable file.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// パッチ情報を扱うクラス
    /// </summary>
    public class PatchInfo
    {

        #region Private Members

        /// <summary>
        /// These segments are combined in order with the module version, which sits between
        /// SubFolderPath and SubFolderName.
        /// </summary>
        private const string SubFolderPath = @"Minoza\Patch\FileDownloader";
        private const string SubFolderName = "Official";
        private const string FileName = "PatchInfo.xml";
        private const string PatchPrefix = "Patch";

        #endregion // Private Members

        #region Private Const

        /// <summary>
        /// This is an absolute path from the document root. DispInfo and Revision are looked up
        /// relative to the node it finds.
        /// </summary>
        private const string PatchInfoXPath = @"/DSSPatch/PatchInfo";
        private const string DispInfoXPath = "DispInfo";
        private const string RevisionXPath = "Revision";

        #endregion //Private Const

        #region Public Static Methods

        /// <summary>
        /// パッチ情報文字列を取得する
        /// </summary>
        /// <returns>パッチ情報</returns>
        public static string GetPatchInformationString()
        {
            string version = DSS.App.FileDownloader.RegistryAccesser.GetModuleVersion();

            if (string.IsNullOrEmpty(version))
            {
                return string.Empty;
            }

            string commonAppData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            string dir = Path.Combine(commonAppData, SubFolderPath);
            dir = Path.Combine(dir, version);
            dir = Path.Combine(dir, SubFolderName);

            if (!Directory.Exists(dir))
            {
                return string.Empty;
            }

            string[] dirs = Directory.GetDirectories(dir);
            string strPatch = string.Empty;
            bool first = true;

            foreach (string tmpdir in dirs)
            {
                string file = Path.Combine(tmpdir, FileName);
                if (!File.Exists(file))
                {
                    continue;
                }

                try
                {
                    // パスのチェック通ったので検索を行う（XmlDocument.Load がエラーになっても捨てるだけなのでチェックは行わない）
                    XmlDocument doc = new XmlDocument();
                    // Clearing the resolver stops the load from fetching external DTDs or entities
                    // referenced by the file.
                    doc.XmlResolver = null;
                    doc.Load(file);
                    // If the PatchInfo node is missing, tmp is null and the next lookup throws.
                    // The catch below logs it and skips that folder.
                    XmlNode tmp = doc.SelectSingleNode(PatchInfoXPath);

                    // 表示用の情報を取得する
                    XmlNode dispNode = tmp.SelectSingleNode(DispInfoXPath);
                    if (dispNode == null)
                    {
                        continue;
                    }

                    string display = dispNode.InnerText;
                    // An empty DispInfo falls back to Revision. A non-empty DispInfo is used
                    // exactly as written.
                    if (string.IsNullOrEmpty(display))
                    {
                        XmlNode revNode = tmp.SelectSingleNode(RevisionXPath);
                        if (revNode == null)
                        {
                            continue;
                        }

                        string revision = revNode.InnerText;
                        if (string.IsNullOrEmpty(revision))
                        {
                            continue;
                        }

                        // リビジョンを取得して文字列整形を行う（4桁ゼロ詰。例：Patch0123）
                        int revisionInt;
                        // A numeric revision is zero-padded to four digits, so "7" becomes
                        // "Patch0007" and "12345" stays "Patch12345". A non-numeric one such as
                        // "12a" becomes "Patch12a".
                        if (Int32.TryParse(revision, out revisionInt))
                        {
                            display = PatchPrefix + revisionInt.ToString("D4");
                        }
                        else
                        {
                            display = PatchPrefix + revision;
                        }
                    }

                    // The opening parenthesis is added only with the first label that is accepted,
                    // so files that are skipped never produce an empty "()".
                    if (first)
                    {
                        strPatch = "(";
                        first = false;
                    }
                    else
                    {
                        strPatch += ", ";
                    }

                    strPatch += display;
                }
                catch (Exception ex)
                {
                    // A file that fails to parse only loses its own label. The scan continues with
                    // the next folder.
                    DebugLogWritter.Error(System.Reflection.MethodBase.GetCurrentMethod(), "Exception", ex);
                }
            }

            // The closing parenthesis is added only if an opening one was written, so a result
            // with no patches stays empty.
            if (!first && strPatch.Length > 0)
            {
                strPatch += ")";
            }

            return strPatch;
        }

        #endregion //Public Static Methods
    }
}
