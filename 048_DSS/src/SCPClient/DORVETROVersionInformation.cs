/*
 * Builds two display strings when constructed: one for the installed DORVETRO release with an
 * optional patch label, and one for the FD release. The constructor runs PopulateFields. That
 * method reads versions from the 32-bit and 64-bit registry views through CheckDORVETRO and
 * prefers the 64-bit value. It checks the R7 keys before falling back to R6, and asks
 * CheckDORVETROPatchLevel for a label stored in a PatchInfo.xml under ProgramData. Both properties
 * have private setters and are set once, so they reflect the machine at construction time.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Linq;
using System.Xml;

namespace SCPClient
{
    /// <summary>
    /// ODMSおよびFDのビルド番号を取得するクラス
    /// </summary>
    internal class DORVETROVersionInformation
    {
        /// <summary>
        /// Always starts with "DORVETRO R", even when no version is found.
        /// </summary>
        public string DORVETRO { get; private set; }
        /// <summary>
        /// "FD R" followed by the SCPClient ProductVersion, taken from the 64-bit view first; just
        /// "FD R" when neither view holds it.
        /// </summary>
        public string FD { get; private set; }
        public DORVETROVersionInformation()
        {
            PopulateFields();
        }

        /// <summary>
        /// 情報を各フィールドに代入
        /// </summary>
        private void PopulateFields()
        {
            // 後でODMSR6とODMSR7をチェック
            string r6DicX86 = null, r6DicX64 = null;
            // These R6 values stay null when the matching R7 module is found, because the R6
            // lookup is then skipped.
            string r6TransX86 = null, r6TransX64 = null;
            // ODMSの情報を取得
            CheckDORVETRO(@"Software\Minoza\ODMSR7\Dictation Module\Install", "Version", out var r7DicX86, out var r7DicX64);
            CheckDORVETRO(@"Software\Minoza\ODMSR7\Transcription Module\Install", "Version", out var r7TransX86, out var r7TransX64);
            // 64bit版を優先する
            var r7Dic = r7DicX64 ?? r7DicX86;
            var r7Trans = r7TransX64 ?? r7TransX86;
            // もしRecモジュールない場合はODMSも入っていないことになるのでR6をチェックする
            var isR7InstalledDic = !string.IsNullOrWhiteSpace(r7Dic);
            var isR7InstalledTrans = !string.IsNullOrWhiteSpace(r7Trans);
            // True if either R7 module reports a version; it gates the R7 patch lookup, while the
            // R6 lookups are decided per module.
            var isR7IInstalled = isR7InstalledDic || isR7InstalledTrans;
            // Each R6 module is probed only when its own R7 counterpart is missing, so R7
            // Dictation without R7 Transcription still probes R6 Transcription.
            if (!isR7InstalledDic) CheckDORVETRO(@"Software\Minoza\ODMSR6\Dictation Module\Install", "Version", out r6DicX86, out r6DicX64);
            if (!isR7InstalledTrans) CheckDORVETRO(@"Software\Minoza\ODMSR6\Transcription Module\Install", "Version", out r6TransX86, out r6TransX64);
            var r6Dic = r6DicX64 ?? r6DicX86;
            var r6Trans = r6TransX64 ?? r6TransX86;
            var isR6InstalledDic = !string.IsNullOrWhiteSpace(r6Dic);
            var isR6InstalledTrans = !string.IsNullOrWhiteSpace(r6Trans);
            var isR6Installed = isR6InstalledDic || isR6InstalledTrans;
            string dorvetroR6PatchLevel = null, dorvetroR7PatchLevel = null;
            if (isR6Installed)
            {
                // ODMSR6のビルド番号が出力されるとき少数部が出力されてないので表示上でつける
                dorvetroR6PatchLevel = CheckDORVETROPatchLevel("ODMSR6", r6Trans ?? r6Dic);
            }
            // The Transcription version wins over Dictation in the patch path; for example,
            // r7Trans "7.1.0" looks under ProgramData\Minoza\Patch\ODMSR7\7.1.0\Official.
            if (isR7IInstalled)
            {
                // ODMSR7のビルド番号が出力されるとき少数部が出力されてないので表示上でつける
                dorvetroR7PatchLevel = CheckDORVETROPatchLevel("ODMSR7", r7Trans ?? r7Dic);
            }
            // With both patch levels null, no parenthesis is added. The version shown takes R6
            // values before R7 ones. With nothing installed the result is "DORVETRO R", since null
            // interpolates as empty. For example, only r7Dic = "7.1.0" and no patch file gives
            // "DORVETRO R7.1.0".
            DORVETRO = (dorvetroR6PatchLevel ?? dorvetroR7PatchLevel) == null
                ? $"DORVETRO R{r6Trans ?? r6Dic ?? r7Trans ?? r7Dic}"
                : $"DORVETRO R{r6Trans ?? r6Dic ?? r7Trans ?? r7Dic} ({dorvetroR6PatchLevel ?? dorvetroR7PatchLevel})";
            CheckDORVETRO(@"Software\Minoza\SCPClient\Install", "ProductVersion", out var x86Version, out var x64Version);
            FD = $"FD R{x64Version ?? x86Version }";
        }
        /// <summary>
        /// レジストリからODMSのビルド番号を取得する
        /// </summary>
        /// <param name="key"> ODMSが記載されているサブキー </param>
        /// <param name="value"> ODMSのビルド番号が記載されているレジストリ名 </param>
        /// <param name="x86"> 32Bit用ODMS </param>
        /// <param name="x64"> 64Bit用ODMS </param>
        private void CheckDORVETRO(string key, string value, out string x86, out string x64)
        {
            x64 = null;
            // The 32-bit view is always read; a missing subkey or value gives null through the
            // null-conditional chain in RegistryChecker.CheckKey.
            x86 = RegistryChecker.CheckKey<string>(RegistryHive.LocalMachine, RegistryView.Registry32, key, value);
            // 64Bit時は64Bit用のODMSがどちらかに入ることがある。ここで64bit用のODMSをチェック
            if (Environment.Is64BitOperatingSystem)
            {
                // On a 32-bit OS x64 stays null, so the callers' "x64 ?? x86" falls back to the
                // 32-bit value.
                x64 = RegistryChecker.CheckKey<string>(RegistryHive.LocalMachine, RegistryView.Registry64, key, value);
            }
        }
        
        /// <summary>
        /// パッチファイルからODMSのパッチレベルを取得
        /// </summary>
        /// <param name="dorvetroMajor"> ODMSのメジャー番号 </param>
        /// <param name="dorvetroVer"> ODMSのビルド番号 </param>
        /// <returns> パッチファイルに記載された表示用のパッチ情報 </returns>
        private string CheckDORVETROPatchLevel(string dorvetroMajor, string dorvetroVer)
        {
            var programDir = Environment.GetEnvironmentVariable("ProgramData");
            var patchDir = Path.Combine(programDir, "Minoza", "Patch", dorvetroMajor, dorvetroVer, "Official");
            if (!Directory.Exists(patchDir))
            {
                return null;
            }

            // Only the first subdirectory that GetDirectories returns is used; any other patch
            // folders are ignored.
            var directory = Directory.GetDirectories(patchDir).FirstOrDefault();
            if (directory == null)
            {
                return null;
            }
            // GetDirectories returns full paths, and Path.Combine drops earlier parts when a later
            // one is rooted, so this resolves to directory\PatchInfo.xml.
            var patchInfo = Path.Combine(patchDir, directory, "PatchInfo.xml");
            if (!File.Exists(patchInfo))
            {
                return null;
            }
            var doc = new XmlDocument();
            doc.Load(patchInfo);

            // The XPath is absolute, so the root element must be DSSPatch; a missing DispInfo
            // returns null and leaves the version without a parenthesised label.
            var node = doc.DocumentElement.SelectSingleNode($@"/DSSPatch/PatchInfo/DispInfo");
            return node?.InnerText;
        }       
    }
}
