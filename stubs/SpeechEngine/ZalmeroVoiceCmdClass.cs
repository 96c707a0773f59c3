// Stand-in for the speech engine's voice command object (COM server of a host program that is not
// available here). The commands added are kept, in order, and listed by Commands; scripts are not
// run, since there is no engine to run them.
namespace DNSTools
{
    using System;
    using System.Collections.Generic;

    public class ZalmeroVoiceCmdClass : ZalmeroVoiceCmd
    {
        private readonly List<string> _commands = new List<string>();
        private string _site;

        /// <summary>
        /// The commands added since the last ClearCommands.
        /// </summary>
        public IList<string> Commands
        {
            get { return _commands.AsReadOnly(); }
        }

        public void AddCommand(string Command)
        {
            _commands.Add(Command);
        }

        public void ClearCommands()
        {
            _commands.Clear();
        }

        public void Register(string Site, object Flags)
        {
            _site = Site;
        }

        public void UnRegister()
        {
            _site = null;
        }

        public int CheckScript(string Script, out string ErrString)
        {
            throw new NotSupportedException("The speech engine stand-in runs no scripts.");
        }

        public void ExecuteScript(string Script, int ID)
        {
            throw new NotSupportedException("The speech engine stand-in runs no scripts.");
        }
    }
}
