/*
 * Keeps two per-user recording settings, the PC microphone name and the recording device type, as
 * values under one registry key in HKEY_CURRENT_USER. The static constructor runs once before the
 * class is first used and copies any values found under the older key path into the current key,
 * then deletes the older tree. Each property accessor opens its own key handle, reads or writes
 * one value and closes the handle in finally, so no handle is shared between calls. Failures are
 * logged and swallowed: readers return a fallback value and writers leave the registry as it was.
 */
using System;
using System.Reflection;
using Microsoft.Win32;

namespace DSS.UtilityLib
{
    public class MicrophoneSetting
    {
        /// <summary>
        /// Path of the current key, relative to HKEY_CURRENT_USER; both named values below live
        /// directly under it.
        /// </summary>
        private const string RegKey = @"Software\Minoza\ODMSR8\Audio";
        // R60 では、誤ったレジストリ構造で保存していたので、これを修正する。
        private const string R60Wrong_RegKey = @"Software\ODMSR6\Audio";

        private const string RegPCMicrophoneName = @"PCMicrophone";
        private const string RegMicrophoneType = @"MicrophoneType";

        /// <summary>
        /// Stored as a DWORD under MicrophoneType; on reading, any stored number other than 1 or 2
        /// comes back as Mic_Unknown.
        /// </summary>
        public enum MicType : uint
        {
            Mic_PC = 1,
            Mic_Device = 2,
            Mic_Unknown = 0
        };

        /// <summary>
        /// The copy runs only when the older key exists; otherwise nothing is created, deleted or
        /// logged. Each value is copied only if present, so a missing name or type is never written
        /// as an empty value, and a value already under the current key is overwritten only by one
        /// that exists in the older key.
        /// </summary>
        static MicrophoneSetting()
        {
            RegistryKey localMachineKey = null;
            RegistryKey currentUserKey = null;
            try
            {
                //---------------------------------------------------------------
                // 誤ったレジストリ構造で保存していたのを修正する
                //---------------------------------------------------------------
                localMachineKey = Registry.CurrentUser.OpenSubKey(R60Wrong_RegKey);
                if (localMachineKey != null)
                {
                    //--- 正しい設定に書き込み
                    currentUserKey = Registry.CurrentUser.CreateSubKey(RegKey);
                    if (currentUserKey != null)
                    {
                        //--- PCMicrophoneNameの修正
                        Object micNameValue = localMachineKey.GetValue(RegPCMicrophoneName);
                        if (micNameValue != null)
                        {
                            currentUserKey.SetValue(RegPCMicrophoneName, micNameValue, RegistryValueKind.String);
                        }

                        //--- MicrophoneTypeの修正
                        Object micTypeValue = localMachineKey.GetValue(RegMicrophoneType);
                        if (micTypeValue != null)
                        {
                            currentUserKey.SetValue(RegMicrophoneType, micTypeValue, RegistryValueKind.DWord);
                        }
                    }
                    // The older key is closed and set to null before its tree is deleted, so no
                    // handle to it stays open and finally does not close it a second time.
                    localMachineKey.Close();
                    localMachineKey = null;

                    //--- もとの誤った設定を削除(ODMSR６所属のレジストリは生成しない、削除のみ)
                    RegistryKey parentKey = Registry.CurrentUser.OpenSubKey(@"Software", true);
                    if (parentKey != null)
                    {
                        // Passing false keeps the call quiet when the subtree is already gone; it
                        // runs whether or not the current key could be opened above.
                        parentKey.DeleteSubKeyTree("ODMSR6", false);
                        parentKey.Close();
                    }

                    DSS.PlayerLib.PlayerLog.
                        Info(MethodBase.GetCurrentMethod(),
                             "型コンストラクタ内でのレジストリ修正に成功");
                }
            }
            catch (Exception ex)
            {
                // An exception at any step skips the steps after it, so the older tree can remain
                // and the copy is tried again the next time the type is initialised in a new
                // process.
                DSS.PlayerLib.PlayerLog.
                    Error(MethodBase.GetCurrentMethod(),
                          "型コンストラクタ内でのレジストリ修正に失敗", ex);
            }
            finally
            {
                if (localMachineKey != null)
                {
                    localMachineKey.Close();
                }
                if (currentUserKey != null)
                {
                    currentUserKey.Close();
                }
            }
        }

        /// <summary>
        /// 録音に使われるマイク名
        /// </summary>
        public static String MicrophoneName
        {
            get
            {
                String value = null;
                RegistryKey key = null;
                try
                {
                    key = Registry.CurrentUser.OpenSubKey(RegKey);
                    // A missing key leaves the result null, as does a missing value.
                    if (key != null)
                    {
                        value = (String)key.GetValue(RegPCMicrophoneName);
                    }
                }
                catch (Exception ex)
                {
                    DSS.PlayerLib.PlayerLog.
                        Error(MethodBase.GetCurrentMethod(),
                              "Microphone設定用レジストリの読み出しに失敗", ex);
                    // A read failure yields an empty string, which callers can tell apart from the
                    // null returned for a missing key or value.
                    value = "";
                }
                finally
                {
                    if (key != null)
                    {
                        key.Close();
                    }
                }

                return value;
            }
            set
            {
                RegistryKey key = null;
                try
                {
                    // CreateSubKey opens the key for writing and creates it first when it is
                    // absent, so the first save works on a profile that has no settings yet.
                    key = Registry.CurrentUser.CreateSubKey(RegKey);
                    if (key != null)
                    {
                        key.SetValue(RegPCMicrophoneName, value, RegistryValueKind.String);
                    }
                }
                catch (Exception ex)
                {
                    DSS.PlayerLib.PlayerLog.
                        Error(MethodBase.GetCurrentMethod(),
                              "Microphone設定用レジストリの書き込みに失敗", ex);
                }
                finally
                {
                    if (key != null)
                    {
                        key.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 録音デバイスのタイプ
        /// </summary>
        public static MicType MicrophoneType
        {
            get
            {
                MicType value = MicType.Mic_Unknown;
                RegistryKey key = null;
                try
                {
                    key = Registry.CurrentUser.OpenSubKey(RegKey);
                    if (key != null)
                    {
                        // If the value is missing, GetValue returns null and the unboxing throws,
                        // so the catch below logs it and the result is Mic_Unknown; a value stored
                        // as a string also ends there. A stored 2 reads as Mic_Device, a stored 5
                        // as Mic_Unknown.
                        int ans = (int)key.GetValue(RegMicrophoneType);
                        if (ans == (int)MicType.Mic_PC)
                        {
                            value = MicType.Mic_PC;
                        }
                        else if (ans == (int)MicType.Mic_Device)
                        {
                            value = MicType.Mic_Device;
                        }
                        else
                        {
                            value = MicType.Mic_Unknown;
                        }

                    }
                }
                catch (Exception ex)
                {
                    DSS.PlayerLib.PlayerLog.
                        Error(MethodBase.GetCurrentMethod(),
                              "MicrophoneType設定用レジストリの読み出しに失敗", ex);
                    value = MicType.Mic_Unknown;
                }
                finally
                {
                    if (key != null)
                    {
                        key.Close();
                    }
                }

                return value;
            }
            set
            {
                RegistryKey key = null;
                try
                {
                    key = Registry.CurrentUser.CreateSubKey(RegKey);
                    if (key != null)
                    {
                        // Written with the DWORD kind so that the getter's int unboxing can read
                        // it back; Mic_Device is stored as 2.
                        key.SetValue(RegMicrophoneType, value, RegistryValueKind.DWord);
                    }
                }
                catch (Exception ex)
                {
                    DSS.PlayerLib.PlayerLog.
                        Error(MethodBase.GetCurrentMethod(),
                              "MicrophoneType設定用レジストリの書き込みに失敗", ex);
                }
                finally
                {
                    if (key != null)
                    {
                        key.Close();
                    }
                }
            }
        }
    }
}
