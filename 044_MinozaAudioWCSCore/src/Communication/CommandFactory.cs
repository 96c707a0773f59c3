/*
 * Turns a raw JSON request into a command object. It reads only the basic request fields to get
 * the method name, then asks the plugin loader for a plugin registered under that name. A found
 * plugin builds the command, and the request's method name is stamped on it. An unknown name
 * yields an UnsupportedCommand, and a missing or empty name yields null.
 */
using System.Reflection;
using Minoza.Audio.WCSCore.Plugin;
using Minoza.Audio.WCSCore.WCSLogger;

namespace Minoza.Audio.WCSCore.Communication
{
    static class CommandFactory
    {
        internal static IWCSCommand CreateCommand(string message)
        {
            IWCSCommand command = null;
            RequestBasicInfo info = JSONCommand.DeserializeJSONContract<RequestBasicInfo>(message);
            string requestMethodName = info.method;

            if (!string.IsNullOrEmpty(requestMethodName))
            {
                IWCSCommandPlugin plugin = PluginLoader.Instance.GetCommandPlugin(requestMethodName);

                if (plugin != null)
                {
                    command = plugin.CreateCommand();
                    // The command carries the name as sent in the request. Plugin lookup ignores
                    // case, so this may differ in case from the plugin's metadata name.
                    command.CommandName = requestMethodName;
                }
                else
                {
                    Logger.LogError(MethodBase.GetCurrentMethod(), "Invalid command. method={0}", requestMethodName);
                    command = new UnsupportedCommand();
                }
            }
            else
            {
                Logger.LogError(MethodBase.GetCurrentMethod(), "Invalid command. method=\"\"");
            }

            // Null is returned only when the method field is absent or empty.
            return command;
        }
    }
}
