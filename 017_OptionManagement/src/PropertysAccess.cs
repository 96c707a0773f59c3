/*
 * Copies public property values between two objects by reflection, either every property (Copy) or
 * only those picked by two lookup tables (Merge). Properties whose names end in "TransferValue" or
 * "TransferLock" are not taken from the source; instead the destination's own value is raised from
 * 0 to 1. Other properties are read from the source and written to the destination through the
 * destination's Type, so the source must expose the same property names with assignable types.
 * Exceptions are rethrown unchanged.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using System.Timers;
using System.Runtime;

using System.Runtime.CompilerServices;
using Microsoft.Win32;

namespace OptionManagement
{
    internal static class PropertysAccess
    {
        public static void Copy(object oDst, object oSrc)
        {
            try
            {
                // The property list and the Type used to read oSrc both come from oDst, so a null
                // oDst throws before anything is copied.
                Type t = oDst.GetType();

                // Copy does not check CanRead or CanWrite, so every public property must be both
                // readable and writable; otherwise InvokeMember throws and the properties handled
                // before it stay copied.
                foreach (System.Reflection.PropertyInfo p in t.GetProperties())
                {
                    if (IsTransferValueNameOrTransferLockName(p.Name))
                    {
                        //TransferValue/TransferLockの値がFalseの場合、常に 
                        MergeTransferValueNameOrTransferLockName(t, p.Name, oDst);
                    }
                    else
                    {
                        MergeDefaultItem(t, p.Name, oDst, oSrc);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// カスタマイズパラメータの反映
        /// </summary>
        /// <param name="oDst">パラメータファイル（反映先）</param>
        /// <param name="oSrc">カスタマイズファイル（取込元）</param>
        /// <param name="masterKey">カスタマイズパラメータ</param>
        /// <returns></returns>
        public static bool Merge(object oDst, object oSrc, Hashtable masterKey, Hashtable tbl)
        {
            try
            {
                Type t = oDst.GetType();
                System.Reflection.PropertyInfo[] props = t.GetProperties();
                DebugFunc(props, tbl);
                foreach (System.Reflection.PropertyInfo p in props)
                {
                    string strDebug;
                    // A property is applied only when it is readable and writable, its name is a
                    // key in tbl, and tbl's value for that name is a key in masterKey.
                    if (!IsExecApplyItem(p, masterKey, tbl, out strDebug))
                    {
                        if (!string.IsNullOrEmpty(strDebug))
                        {
                        }
                        continue;
                    }
                    if (IsTransferValueNameOrTransferLockName(p.Name))
                    {
                        //TransferValue/TransferLockの値がFalseの場合、常に 
                        MergeTransferValueNameOrTransferLockName(t, p.Name, oDst);
                    }
                    else
                    {
                        MergeDefaultItem(t, p.Name, oDst, oSrc);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            // Returns true whenever no exception occurs; a failure surfaces as an exception, never
            // as false.
            return true;

        }

        /// <summary>
        /// カスタマイズパラメータの反映するプロパティか判定する
        /// </summary>
        /// <param name="p"></param>
        /// <param name="masterKey"></param>
        /// <param name="tbl">（キー：パラメータファイルクラスのインスタンス名）（値：カスタマイズファイルのキー）</param>
        /// <param name="debugMessage">デバッグログに出力したい時だけ使用</param>
        /// <returns></returns>
        private static bool IsExecApplyItem(System.Reflection.PropertyInfo p, Hashtable masterKey, Hashtable tbl, out string debugMessage)
        {
            if (!p.CanWrite || !p.CanRead)
            {
                debugMessage = "Set/Getどちらかが存在しないプロパティは除外";
                return false;
            }
            // tbl maps a property name to a customization key, and masterKey holds the keys that
            // changed; with tbl["Foo"]="opt_foo" and no "opt_foo" in masterKey, Foo is skipped.
            if (!tbl.ContainsKey(p.Name))
            {
                debugMessage = "転送対象外のプロパティ";
                return false;
            }
            //プロパティ名 = Option.xml(pram名)

            string custMasterKeyName = (string)tbl[p.Name];
            // The value from tbl must be a string or the cast throws; a null value makes
            // Hashtable.ContainsKey throw.
            if (!masterKey.ContainsKey(custMasterKeyName))
            {
                debugMessage = "変更していない";
                return false;
            }
            debugMessage = "更新対象です！";
            return true;
        }

        /// <summary>
        /// TransferValue/TransferLockか判定する
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private static bool IsTransferValueNameOrTransferLockName(string str)
        {
            return (IsTransferValueName(str) || IsTransferLockName(str));
        }
        private static bool IsTransferValueName(string str)
        {
            return IsLastString(str, "TransferValue");
        }
        private static bool IsTransferLockName(string str)
        {
            return IsLastString(str, "TransferLock");
        }
        /// <summary>
        /// True only when searchKey ends targetString: for "MailTransferValue" (length 17) and
        /// "TransferValue" (length 13) the last index is 4, which equals 17-13; for
        /// "TransferValueX" it is 0 against 1, so false.
        /// </summary>
        private static bool IsLastString(string targetString, string searchKey)
        {

            int lastIndex = targetString.LastIndexOf(searchKey);
            if (lastIndex == -1)
            {
                return false;
            }
            if ((targetString.Length - searchKey.Length) == lastIndex)
            {
                return true;
            }
            return false;
        }

        private static void MergeTransferValueNameOrTransferLockName(Type t, string FunctionName, object oDst)
        {
            // The current value is matched by its text "0", so any numeric zero qualifies;
            // non-zero values are left as they are, and a null value throws. The written value is
            // Convert.ToUInt32(true), i.e. 1u, so the property must accept UInt32.
            if (t.InvokeMember(FunctionName, System.Reflection.BindingFlags.GetProperty, null, oDst, null).ToString() == "0")
            {
                t.InvokeMember(FunctionName, System.Reflection.BindingFlags.SetProperty, null, oDst, new Object[] { Convert.ToUInt32(true) });
            }
        }
        private static void MergeDefaultItem(Type t, string FunctionName, object oDst, object oSrc)
        {
            // The source value is passed through boxed and unconverted, so the destination setter
            // must accept its exact runtime type.
            object outValue = t.InvokeMember(FunctionName, System.Reflection.BindingFlags.GetProperty, null, oSrc, null);
            t.InvokeMember(FunctionName, System.Reflection.BindingFlags.SetProperty, null, oDst, new Object[] { outValue });
        }
        /// <summary>
        /// Linear search over props for an exact, case-sensitive name match.
        /// </summary>
        private static bool DebugFunc1(System.Reflection.PropertyInfo[] props, string SearchKey)
        {
            foreach (System.Reflection.PropertyInfo p in props)
            {
                if (p.Name == SearchKey)
                {
                    return true;
                }
            }
            return false;
        }
        private static void DebugFunc(System.Reflection.PropertyInfo[] props, Hashtable tbl)
        {
        }

    }

}
