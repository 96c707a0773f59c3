/*
 * Registers the codec license by running a helper program, then checks the registry to decide
 * whether it worked; it also removes per-user VirtualStore copies of the Codec key. Register
 * launches reglicid.exe from the application folder with /rp, waits for it, logs its exit code,
 * and then looks under HKEY_LOCAL_MACHINE for a non-empty binary LIC100 value in the Codec key.
 * Only that registry check decides the result. DeleteVirtualStoreCodecLicenseKey looks at the
 * 32-bit and the Wow6432Node VirtualStore paths under HKEY_CURRENT_USER and deletes the Codec
 * subkey wherever it exists.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using DSS.RegCodecFilterTool.Logger;
using Microsoft.Win32;

namespace DSS.RegCodecFilterTool.Register
{
    public class CodecRegister
    {
        /// <summary>
        /// Read once at construction. It is null if LogManager.LoggerInit has not run yet, and
        /// every method here writes to it.
        /// </summary>
        private ILogger logger = RegCodecFilterTool.Logger.LogManager.GetLogger();
        const string cRegKey_DSSPlayerPro_Normal = @"SOFTWARE\Minoza\DSSPlayerPro";
        const string cRegKey_DSSPlayerPro_VirtualStore_32bit = @"Software\Classes\VirtualStore\MACHINE\SOFTWARE\Minoza\DSSPlayerPro";
        const string cRegKey_DSSPlayerPro_VirtualStore_64bit = @"Software\Classes\VirtualStore\MACHINE\SOFTWARE\Wow6432Node\Minoza\DSSPlayerPro";
        const string cRegValueName_Codec = @"Codec";
        const string cRegValueName_CodecLicense_LIC100 = "LIC100";

        /// <summary>
        /// コーデック ライセンス登録
        /// </summary>
        /// <returns></returns>
        public bool Register()
        {
            logger.WriteLog("[INFO] ----- Codec license registration start. -----");

            // レジストリ登録するexeを実行
            string regLicidExePath = Application.StartupPath + "\\reglicid.exe";
            string cmdArg = "/rp";

            Process p = null;
            bool ret = false;
            try
            {
                p = new Process();
                p.StartInfo.FileName = regLicidExePath;
                p.StartInfo.Arguments = cmdArg;
                p.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                // Throws if reglicid.exe is missing from the startup folder; the catch below logs
                // it and Register returns false. WaitForExit then blocks with no timeout until the
                // program ends.
                p.Start();

                // 実行終了を待つ
                p.WaitForExit();
                // After WaitForExit with no timeout the process has exited, so exitCode takes the
                // real code and -1 is only a fallback.
                int exitCode = -1;
                if (p.HasExited)
                {
                    exitCode = p.ExitCode;
                }

                // The exit code is only logged: exit code 1 with LIC100 present still returns
                // true, and exit code 0 with no license returns false.
                if (exitCode == 0)
                {
                    logger.WriteLog("[INFO] Codec license registration : registration OK. exitCode = {0}", exitCode);
                }
                else
                {
                    logger.WriteLog("[ERROR] Codec license registration : registration error. exitCode = {0}", exitCode);
                }

                //ライセンスキー　登録確認
                if (IsExistNormalCodecLicenseKey())
                {
                    ret = true;
                    logger.WriteLog("[INFO] Codec license registration : registration OK. Codec license exists.");
                }
                else
                {
                    logger.WriteLog("[ERROR] Codec license registration : registration error. Codec license does not exists.");
                }
            }
            catch (Exception ex)
            {
                logger.WriteLog("[ERROR] Codec license registration : Exception occurred.",ex);
            }
            finally
            {
                // Also runs when Start threw, since p was already assigned by then.
                if (p != null)
                {
                    p.Close();
                    p.Dispose();
                }
            }

            logger.WriteLog("[INFO] ----- Codec license registration end. -----");
            return ret;
        }

        /// <summary>
        /// HKCU\Software\Classes\VirtualStore\MACHINE\SOFTWARE\[Wow6432Node\]Minoza\DSSPlayerPro
        /// Codecキー情報を削除する
        /// </summary>
        /// <returns>成功:true, 失敗:false</returns>
        public bool DeleteVirtualStoreCodecLicenseKey()
        {
			// A path without a Codec key is skipped and counts as success, so true is returned
			// when neither exists. The first failed delete returns false at once, skipping the
			// 64-bit path and the end message.
			logger.WriteLog("[INFO] ----- Virtualstore Codec license deleting start. -----");
            //cRegKey_DSSPlayerPro_VirtualStore_32bit
            if (IsExistVirtualStoreCodecRegkey(cRegKey_DSSPlayerPro_VirtualStore_32bit))
            {
                if (!DeleteVirtualStoreCodecLicenseKey(cRegKey_DSSPlayerPro_VirtualStore_32bit))
                return false;
            }
            // cRegKey_DSSPlayerPro_VirtualStore_64bit
            if (IsExistVirtualStoreCodecRegkey(cRegKey_DSSPlayerPro_VirtualStore_64bit))
            {
                if (!DeleteVirtualStoreCodecLicenseKey(cRegKey_DSSPlayerPro_VirtualStore_64bit))
                return false;
            }
			logger.WriteLog("[INFO] ----- Virtualstore Codec license deleting end. -----");
            return true;
        }

        /// <summary>
        /// 指定した親キー下に「Codec」キーが存在しているか確認する
        /// </summary>
        /// <param name="parentRegKeyName"></param>
        /// <returns></returns>
        private bool IsExistVirtualStoreCodecRegkey(string parentRegKeyName)
        {
            if (string.IsNullOrEmpty(parentRegKeyName))
            {
                return false;
            }
            bool ret = false;
            RegistryKey rk = null;
            try
            {
                // OpenSubKey returns null for a missing key, which yields false; the key is opened
                // read-only just to test that it exists.
                rk = Registry.CurrentUser.OpenSubKey(parentRegKeyName + "\\" + cRegValueName_Codec);
                
                if (rk != null)
                {
                    ret = true;
                }
            }
            catch (Exception ex)
            {
                logger.WriteLog("[ERROR] Codec license registration : Exception occurred.", ex);
            }
            finally
            {
                if (rk != null) rk.Close();
            }
            return ret;
        }

        /// <summary>
        /// 指定した親キー下にある「Codec」キーを削除する
        /// </summary>
        /// <param name="parentRegKeyName"></param>
        /// <returns></returns>
        private bool DeleteVirtualStoreCodecLicenseKey(string parentRegKeyName)
        {
            if(string.IsNullOrEmpty(parentRegKeyName))
            {
                return false;
            }

            RegistryKey rk = null;
            bool ret = false;

            try
            {
                // Opened writable because DeleteSubKey needs write access on the parent key.
                rk = Registry.CurrentUser.OpenSubKey(parentRegKeyName, true);
                if (rk == null)
                {
                    return false;
                }

                //Codec key delete
                rk.DeleteSubKey(cRegValueName_Codec);
                // Reached only when DeleteSubKey did not throw; a Codec key that has subkeys of
                // its own makes it throw, which the catch logs and turns into false.
                ret = true;
                logger.WriteLog("[INFO] Codec license registration : VirtualStore Codec licence is deleted.");
            }
            catch (Exception ex)
            {
                ret = false;
                logger.WriteLog("[ERROR] Codec license registration : Exception occurred.", ex);
            }
            finally
            {
                if (rk != null) rk.Close();
            }
            return ret;
        }


        /// <summary>
        /// コーデック ライセンスキーが存在するか確認
        /// </summary>
        /// <returns></returns>
        private bool IsExistNormalCodecLicenseKey()
        {
            bool ret = false;
            RegistryKey rk = null;
            try
            {
                rk = Registry.LocalMachine.OpenSubKey(cRegKey_DSSPlayerPro_Normal + "\\" + cRegValueName_Codec);
                if (rk == null)
                {

                    return false;
                }

                string[] valueNames = rk.GetValueNames();

                if (valueNames == null)
                {
                    return false;
                }

                // Looks for an exact LIC100 name match. A value of any kind other than binary ends
                // the check with false, and an empty binary value leaves ret false after the loop.
                for (int i = 0; i < valueNames.Length; i++)
                {
                    if (cRegValueName_CodecLicense_LIC100.CompareTo(valueNames[i]) == 0)
                    {
                        if (rk.GetValueKind(cRegValueName_CodecLicense_LIC100) != RegistryValueKind.Binary)
                        {
                            return false;
                        }

                        byte[] bytes = (byte[])rk.GetValue(cRegValueName_CodecLicense_LIC100);
                        if(bytes != null && bytes.Length > 0)
                        {
                            ret = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.WriteLog("[ERROR] Codec license registration : Exception occurred. Registory Access Error.", ex);
            }
            finally
            {
                if (rk != null) rk.Close();
            }
            return ret;
        }
    }
}
