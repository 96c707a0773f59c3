/*
 * Registers a fixed list of 16 filter DLLs by running regsvr32 silently on each, from a folder
 * found in the registry or a default shared folder. Register resolves the folder once, then tries
 * every DLL in list order. One failure marks the whole run as failed but does not stop the
 * remaining DLLs. A DLL counts as registered only when its file exists and regsvr32 exits with
 * code 0, and every outcome is written to the shared logger.
 */
using System;
using Microsoft.Win32;
using System.Diagnostics;
using DSS.RegCodecFilterTool.Logger;
using System.IO;

namespace DSS.RegCodecFilterTool.Register
{
    /// <summary>
    /// フィルター登録クラス
    /// </summary>
    public class FilterRegister
    {	
		/// 登録するFilter DLLリスト
		string[] filterList = 
		{
            "ChannelSeparator.dll",
            "DssDecoder.dll",
            "DssEncoder.dll",
            "DssParser.dll",
            "DssRawWriter.dll",
            "DssWriter.dll",
            "NoiseCanceller.dll",
            "VelvodorFileSource.dll",
            "VelvodorStreamCut.dll",
            "SeRsm.dll",
            "SpeedController.dll",
            "ToneController.dll",
            "TSInsSrc.dll",
            "TSSink.dll",
            "VCVA.dll",
            "WaveDest.dll",
		};

        /// <summary>
        /// Fetched at construction, so LogManager.LoggerInit must have run before this object is
        /// created.
        /// </summary>
        private ILogger logger = RegCodecFilterTool.Logger.LogManager.GetLogger();

        /// <summary>
        /// フィルター登録
        /// </summary>
        /// <returns></returns>
        public bool Register()
        {
            logger.WriteLog("[INFO] ----- Filter registration start. -----");

            bool ret = true;
            //フィルターのインストールパス取得
            string filterInstalledPath = GetFilterInstalledPath();

            if (string.IsNullOrEmpty(filterInstalledPath))
            {
                logger.WriteLog("[ERROR] Filter registration : Filter installed is none.");
                return false;
            }

            string path = filterInstalledPath;
            // Each DLL is tried even after a failure; ret can only go from true to false.
            foreach (string f in filterList)
            {
                if (!RegisterFilter(path, f))
                {
                    ret = false;
                }
            }

            
            logger.WriteLog("[INFO] ----- Filter registration end. -----");
            return ret;
        }

        private bool RegisterFilter(string path , string filterName)
        {
            // 登録するexeを設定
            string regsvrExePath = "regsvr32.exe";

            if (string.IsNullOrEmpty(path) || string.IsNullOrEmpty(filterName))
            {
                logger.WriteLog("[ERROR] Filter registration : parameter error.");
                return false;
            }

            Process p = null;
            bool ret = false;
            try
            {
                string filterPath = string.Format(@"{0}\{1}", path, filterName);

                // A missing file is logged and counted as a failure without starting regsvr32; the
                // finally still runs, with p still null.
                if (!File.Exists(filterPath))
                {
                    logger.WriteLog("[ERROR] Filter registration : filter is not exist." + filterPath);
                    return false;
                }

                // The path is quoted so a folder with spaces stays one argument, and /s suppresses
                // regsvr32's message boxes; folder X and DssDecoder.dll give /s
                // "X\DssDecoder.dll".
                string filterCmdArg = string.Format(@"/s ""{0}""", filterPath);

                p = new Process();
                // No folder is given, so regsvr32.exe is resolved through the system search path.
                p.StartInfo.FileName = regsvrExePath;
                p.StartInfo.Arguments = filterCmdArg;
                p.Start();

                // 実行終了を待つ
                p.WaitForExit();
                int exitCode = -1;
                if (p.HasExited)
                {
                    exitCode = p.ExitCode;
                }

                if (exitCode == 0)
                {
                    ret = true;
                    logger.WriteLog("[INFO] Filter registration : registration OK. filter = {0}, exitCode = {1}", filterPath, exitCode);
                }
                else
                {
                    logger.WriteLog("[ERROR] Filter registration : registration error. filter = {0}, exitCode = {1}", filterPath, exitCode);
                }
            }
            catch (Exception ex)
            {
                logger.WriteLog("[ERROR] Filter registration : Exception occurred.", ex);
            }
            finally
            {
                if (p != null)
                {
                    p.Close();
                    p.Dispose();
                }
            }
            return ret;
        }

        /// <summary>
        /// フィルターのインストールパスを取得
        /// </summary>
        /// <returns></returns>
        private string GetFilterInstalledPath()
        {
            string path = GetFilterInstalledPathFromRegistry();

            // Used when the registry has no Install key or no string Path value; the DLLs are then
            // expected under Common Files\Minoza Shared\Filter.
            if (string.IsNullOrEmpty(path))
            {
                // とりあえず、CommonProgramFilesにしておく
                path = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles)+@"\Minoza Shared\Filter";
                logger.WriteLog("[WARN] Filter registration : Filter installed path is common shared folder, because it is not registered in registry. ");
            }
            return path;
        }

        private string GetFilterInstalledPathFromRegistry()
        {
            RegistryKey rk = null;
            string outPath = null;

            // まずレジストリから取得
            try
            {
                // If the Install key is missing, rk is null and the next line throws, and a
                // non-string Path fails the cast. Both end in the catch, which logs the error and
                // returns null. A missing Path value gives null without any log entry.
                rk = Registry.LocalMachine.OpenSubKey(@"Software\Minoza\DSSCodec\Install");
                outPath = (string)rk.GetValue("Path");
            
            }
            catch (Exception ex)
            {
                logger.WriteLog("[ERROR] Filter registration : Exception occurred.", ex);
                outPath =  null;
            }
            finally
            {
                if (rk != null) rk.Close();
            }
            return outPath;
        }
    }
}
