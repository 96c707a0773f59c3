// Stand-in for the recorder SDK (a COM server that can't be had here): what a RecMic supports
// (IOARmCapabilities2), as QueryRmFunctionInterface hands it out, from the <Capabilities> section
// of its device file. The customizable buttons are the Basic_CustomButton_CustomizableButtons
// values in index order; the list handed out ends with -1 when the buffer has room.
namespace interop.SoltaRel
{
    internal class OARmCapabilitiesClass : RecorderValues, IOARmCapabilities2
    {
        internal OARmCapabilitiesClass(RecorderFile file)
            : base(file, RecorderFile.CapabilitiesSection)
        {
        }

        public oaMicSettingProfileType Basic_MicSetting_ProfileType_Supported { get { return this.Get<oaMicSettingProfileType>(); } }

        public unsafe void Basic_CustomButton_CustomizableButtons_List(uint uSize, ref oaButtonID pVal)
        {
            fixed (oaButtonID* buttons = &pVal)
            {
                uint count = 0;
                for (; count < uSize; count++)
                {
                    try
                    {
                        buttons[count] = this.GetAt<oaButtonID>("Basic_CustomButton_CustomizableButtons", (ushort)count);
                    }
                    catch (System.Runtime.InteropServices.COMException)
                    {
                        break;
                    }
                }
                if (count < uSize)
                {
                    buttons[count] = (oaButtonID)(-1);
                }
            }
        }
    }
}
