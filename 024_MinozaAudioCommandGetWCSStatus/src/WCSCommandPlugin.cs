/*
 * Exports the GetWCSStatus command to MEF under its method name, and each CreateCommand call
 * builds a new command instance.
 */
using System.ComponentModel.Composition;
using Minoza.Audio.WCSCore.Plugin;

namespace Minoza.Audio.Command.GetWCSStatus
{
    [Export(typeof(IWCSCommandPlugin))]
    [ExportMetadata("MethodName", "GetWCSStatus")]
    internal class WCSCommandPlugin : IWCSCommandPlugin
    {
        public IWCSCommand CreateCommand()
        {
            return new CommandGetWCSStatus();
        }
    }
}
