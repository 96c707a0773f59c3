
/*
 * Holds one DNS user's name and up to ten command strings, mirroring a DNSUser element whose
 * attributes c1 to c10 map to slots 0 to 9. CfgWfVRDragonDM fills one of these for each element it
 * reads and writes each slot back as an attribute.
 */
namespace OptionManagement
{
    public class CfgWFVRDragonDnsUser
    {
        public const uint COMMAND_MAX = 10;

        // /DNS/UserCommands/DNSUser @name
        private string _strName = string.Empty;
        public string strName
        {
            get
            {
                return _strName;
            }
            set
            {
                _strName = value;
            }
        }

        // /DNS/UserCommands/DNSUser @c1 - @c10
        private string[] _command = new string[COMMAND_MAX];
        /// <summary>
        /// Slots start as null, not empty, so a slot never set returns null. An index of
        /// COMMAND_MAX or more returns an empty string instead of throwing.
        /// </summary>
        public string GetCommand(uint index)
        {
            if(index >= COMMAND_MAX)
            {
                return string.Empty;
            }

            return _command[index];
        }

        /// <summary>
        /// An out-of-range index is ignored and nothing is stored.
        /// </summary>
        public void SetCommand(uint index, string command)
        {
            if(index < COMMAND_MAX)
            {
                _command[index] = command;
            }
        }

        public void ClearAllCommand()
        {
            for (uint i = 0; i < COMMAND_MAX; i++)
            {
                _command[i] = string.Empty;
            }
        }

        /// <summary>
        /// Null and empty slots both count as absent, so a user cleared with ClearAllCommand
        /// reports false.
        /// </summary>
        public bool IsCommandExist()
        {
            for (uint i = 0; i < COMMAND_MAX; i++)
            {
                if(string.IsNullOrEmpty(_command[i]) == false)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
