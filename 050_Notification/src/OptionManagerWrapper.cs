/*
 * Holds one shared OptionManager for the Notification module, created on first request.
 * GetOptionManager creates and initializes it, Reinitialize replaces it with a fresh one, and
 * Terminate releases it. All three take the same lock, so they never run at the same time.
 * GetLanguage reads the language setting through GetOptionManager and falls back to ENU.
 */
using System;
using System.Reflection;
using OptionManagement;
using DSSLogger;

namespace Notification
{
    /// <summary>
    /// OptionManagerをシングルトンにするラッパークラスです。
    /// </summary>
    internal class OptionManagerWrapper
    {
        /// <summary>
        /// OptionManager
        /// </summary>
        private static OptionManager optionManager = null;

        /// <summary>
        /// ロック用オブジェクト
        /// </summary>
        private static Object lockObject = new Object();

        /// <summary>
        /// デフォルト言語
        /// </summary>
        private const string defaultLanguage = "ENU";

        /// <summary>
        /// OptionManagerを取得します。
        /// OptionManagerが未初期化の場合、初期化を行います。
        /// </summary>
        /// <returns>OptionManager</returns>
        internal static OptionManager GetOptionManager()
        {
            OptionManager om;
            Return ret;

            // The lock makes the null check and the assignment one step, so two concurrent callers
            // cannot both create a manager.
            lock (lockObject)
            {
                try
                {
                    //オプションマネージャが未生成の場合、オプションマネージャを生成・初期化する
                    if (optionManager == null)
                    {
                        // The local om is assigned to the shared field only after Initialize
                        // returns SUCCESS. On failure the new manager is terminated and the field
                        // stays null, so the next call tries again.
                        om = new OptionManager();
                        ret = om.Initialize(ModuleType.Notification);
                        if (ret == Return.SUCCESS)
                        {
                            optionManager = om;
                        }
                        else
                        {
                            OutLog.Error(MethodBase.GetCurrentMethod(), "OptionManager.Initialize Error");
                            om.Terminate();
                            om = null;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are logged and not rethrown, so the caller gets whatever the
                    // field holds, which is null if creation never succeeded.
                    OutLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
                }
            }
            return optionManager;
        }

        /// <summary>
        /// OptionManagerを再情報で初期化します。
        /// OptionManagerが未初期化の場合、何もしません。
        /// </summary>
        internal static void Reinitialize()
        {
            OptionManager om;
            Return ret;

            lock (lockObject)
            {
                try
                {
                    // Only an existing manager is rebuilt; if none exists, nothing happens here
                    // and the next GetOptionManager call creates one.
                    if (optionManager != null)
                    {
                        optionManager.Terminate();
                        // The field is cleared before the replacement is built, so a failed or
                        // throwing initialization leaves it null rather than pointing at the
                        // terminated manager.
                        optionManager = null;
                        om = new OptionManager();
                        ret = om.Initialize(ModuleType.Notification);
                        if (ret == Return.SUCCESS)
                        {
                            optionManager = om;
                        }
                        else
                        {
                            OutLog.Error(MethodBase.GetCurrentMethod(), "OptionManager.Initialize Error");
                            om.Terminate();
                            om = null;
                        }
                    }
                }
                catch (Exception ex)
                {
                    OutLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
                }
            }
        }

        /// <summary>
        /// OptionManagerの終了処理を行います。
        /// OptionManagerが未初期化の場合、何もしません。
        /// </summary>
        internal static void Terminate()
        {
            lock (lockObject)
            {
                if (optionManager != null)
                {
                    optionManager.Terminate();
                    optionManager = null;
                }
            }
        }

        /// <summary>
        /// OptionManagerから現在の言語（設定情報：言語選択）を取得します。
        /// OptionManagerが無効もしくはOptionManagerの言語情報が無効な場合は；「ENU」を返します。
        /// </summary>
        /// <returns>現在の言語（ENU:英語、ISL:アイスランド語 etc）</returns>
        internal static string GetLanguage()
        {
            // This call may create the manager; if that fails, om is null and ENU is returned.
            OptionManager om = GetOptionManager();
            string language = defaultLanguage;

            if (om != null)
            {
                CfgUsGeneral general = null;
                ((IOptionManager)om).GetCfgUsGeneral(out general);
                // If GetCfgUsGeneral leaves general null, the default ENU is kept.
                if (general != null)
                {
                    language = general.strLanguageSelectionLanguage;
                }
            }
            return language;
        }
    }
}
