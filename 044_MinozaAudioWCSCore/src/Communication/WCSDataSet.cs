/*
 * Bundles one request's context with its parsed body, and builds the command from that body only
 * when Command is first read. The constructor runs the parser chosen by HttpParserFactory and
 * stores the body text and binaries in a WCSCommandData. IsValidData separately checks that the
 * JSON names a command.
 */
using System;
using System.Net;
using Minoza.Audio.WCSCore.Common;
using Minoza.Audio.WCSCore.Plugin;
using Minoza.Audio.WCSCore.WCSLogger;
using System.Reflection;

namespace Minoza.Audio.WCSCore.Communication
{
    /// <summary>
    /// WCS通信情報クラス
    /// </summary>
    public class WCSDataSet
    {
        public HttpListenerContext Context { get; private set; }
        private IWCSCommand command;

        /// <summary>
        /// コマンド
        /// </summary>
        public IWCSCommand Command
        {
            get {
                if (command == null)
                {
                    try
                    {
                        // If the constructor got no parser, commandData is null and this access
                        // throws into the catch below, so Command returns null and an error is
                        // logged.
                        if (!string.IsNullOrEmpty(commandData.JsonRequestStr))
                        {
                            // The command receives the request data and the current settings
                            // before it is returned. If the factory returns null or anything
                            // throws, the field stays null, so the next read tries again.
                            command = CommandFactory.CreateCommand(commandData.JsonRequestStr);
                            if (command != null)
                            {
                                command.SetCommandData(commandData);
                                command.SetSettings(SettingsManager.Instance.Settings);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        command = null;
                        Logger.LogError(MethodBase.GetCurrentMethod(), ErrorMessage.UnexpectedProblems, ex);
                    }
                }
                return command;
            }
        }
        private WCSCommandData commandData;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="context">コンテキスト</param>
        public WCSDataSet(HttpListenerContext context)
        {
            Context = context;
            // Parsing happens here, so the request stream is consumed when the object is built.
            var parser = HttpParserFactory.GetParser(context);
            /** HTTPパーサーが作成されている場合のみ実行 **/
            if (parser != null)
            {
                /** コマンドデータ生成 **/
                commandData = new WCSCommandData();
                /** 取得したRequestBodyとバイナリリストを設定 **/
                commandData.Set(parser.Body, parser.BinaryList);
            }
        }

        /// <summary>
        /// 有効なデータであるかどうか
        /// </summary>
        /// <returns>true:有効 false:無効</returns>
        public bool IsValidData()
        {
            bool ret = false;
            try
            {
                if (commandData != null && !string.IsNullOrEmpty(commandData.JsonRequestStr))
                {
                    // Valid means the JSON deserializes to RequestBasicInfo with a non-empty
                    // olywcsrpc; a deserialization failure is logged and counts as invalid.
                    if (!string.IsNullOrEmpty(
                        JSONCommand.DeserializeJSONContract<RequestBasicInfo>(commandData.JsonRequestStr).olywcsrpc))
                    {
                        ret = true;
                    }
                    else
                    {
                        Logger.LogError(MethodBase.GetCurrentMethod(), "Invalid command. olywcsrpc=\"\"");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(MethodBase.GetCurrentMethod(), ErrorMessage.UnexpectedProblems, ex);
            }

            return ret;
        }
    }
}
