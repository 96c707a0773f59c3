using Microsoft.Win32;

namespace SCPClient
{    
    /// <summary>
    /// レジストリの値をチェックするユーティリティ
    /// </summary>
    internal class RegistryChecker
    {
        /// <summary>
        /// 指定したレジストリキーの値を取得
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="root"> ルートキー </param>
        /// <param name="view"> レジストリビュー </param>
        /// <param name="subkey"> サブキー </param>
        /// <param name="value"> 値 </param>
        /// <returns> 指定したレジストリキー値 </returns>
        public static T CheckKey<T>(RegistryHive root, RegistryView view, string subkey, string value)
        {
            using (RegistryKey reg = RegistryKey.OpenBaseKey(root, view))
            {
                // Yields null when the subkey or value is missing, so T must accept null. A value
                // stored as another registry type throws InvalidCastException.
                return (T)reg?.OpenSubKey(subkey)?.GetValue(value);
            }
        }
    }
}
