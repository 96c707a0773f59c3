// Stand-in for the recorder SDK (a COM server that can't be had here): what a foot switch supports
// (IOAFsCapabilities), as QueryFsFunctionInterface hands it out, from the <Capabilities> section
// of its device file.
namespace interop.SoltaRel
{
    internal class OAFsCapabilitiesClass : RecorderValues, IOAFsCapabilities
    {
        internal OAFsCapabilitiesClass(RecorderFile file)
            : base(file, RecorderFile.CapabilitiesSection)
        {
        }

        public oaUSBModes USBModes_Supported { get { return this.Get<oaUSBModes>(); } }
    }
}
