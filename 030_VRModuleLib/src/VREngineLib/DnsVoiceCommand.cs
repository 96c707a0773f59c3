using System;
using System.Runtime.InteropServices.ComTypes;
using VREngineLib;


using DNSTools;


namespace VREngineLib
{
    /// <summary>
    /// Wraps a ZalmeroVoiceCmd supplied by the caller, which keeps ownership of it.
    /// </summary>
    public class DnsVoiceCommand
    {
        private ZalmeroVoiceCmd _zalmeroVoiceCommand;

        public DnsVoiceCommand(ZalmeroVoiceCmd zalmeroVoiceCmd)
		{
			_zalmeroVoiceCommand = zalmeroVoiceCmd;
		}

		public void AddCommand(String strCommand)
		{
			_zalmeroVoiceCommand.AddCommand(strCommand);
		}

		public void ClearCommands()
		{
			_zalmeroVoiceCommand.ClearCommands();
		}
    }


}
