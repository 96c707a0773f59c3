// Stand-in for the recorder SDK (a COM server that can't be had here): what a RecMic supports
// (IOARmCapabilities2), as QueryRmFunctionInterface hands it out, from the <Capabilities> section
// of its device file. The customizable buttons are the Basic_CustomButton_CustomizableButtons
// values in index order, the functions they can take the Basic_CustomButton_Functions values; a
// list handed out ends with -1 when the buffer has room.
namespace interop.SoltaRel
{
    internal class OARmCapabilitiesClass : RecorderValues, IOARmCapabilities2
    {
        internal OARmCapabilitiesClass(RecorderFile file)
            : base(file, RecorderFile.CapabilitiesSection)
        {
        }

        public oaMicSettingProfileType Basic_MicSetting_ProfileType_Supported { get { return this.Get<oaMicSettingProfileType>(); } }

        public bool Basic_General_Mouse_Available { get { return this.Get<bool>(); } }
        public oaButtonType Basic_General_ButtonType { get { return this.Get<oaButtonType>(); } }
        public oaBeepSounds Basic_General_BeepSounds_Supported { get { return this.Get<oaBeepSounds>(); } }
        public oaRmButtonMode Basic_General_ButtonMode_Supported { get { return this.Get<oaRmButtonMode>(); } }

        public unsafe void Basic_CustomButton_CustomizableButtons_List(uint uSize, ref oaButtonID pVal)
        {
            fixed (oaButtonID* buttons = &pVal)
            {
                this.FillList<oaButtonID>("Basic_CustomButton_CustomizableButtons", uSize, (int*)buttons);
            }
        }

        public unsafe void Basic_CustomButton_Functions_List(uint uSize, ref oaFunctionID pVal)
        {
            fixed (oaFunctionID* functions = &pVal)
            {
                this.FillList<oaFunctionID>("Basic_CustomButton_Functions", uSize, (int*)functions);
            }
        }

        private unsafe void FillList<T>(string name, uint uSize, int* list)
        {
            uint count = 0;
            for (; count < uSize; count++)
            {
                try
                {
                    list[count] = System.Convert.ToInt32(this.GetAt<T>(name, (ushort)count));
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                    break;
                }
            }
            if (count < uSize)
            {
                list[count] = -1;
            }
        }
    }
}
