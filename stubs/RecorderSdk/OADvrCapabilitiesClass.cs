// Stand-in for the recorder SDK (a COM server that can't be had here): what a recorder supports
// (IOADvrCapabilities2), as QueryDvrFunctionInterface hands it out: each value is the one of that
// name in the <Capabilities> section of the recorder's device file; one it does not hold is not
// supported: a recorder answers each capability, with none (0) for what it lacks.
namespace interop.SoltaRel
{
    internal class OADvrCapabilitiesClass : RecorderValues, IOADvrCapabilities2
    {
        internal OADvrCapabilitiesClass(RecorderFile file)
            : base(file, RecorderFile.CapabilitiesSection)
        {
        }

        private new T Get<T>([System.Runtime.CompilerServices.CallerMemberName] string name = null)
        {
            return this.Has(name) ? base.Get<T>(name) : default(T);
        }

        public oaUSBModes Menu_General_USBModes_Supported { get { return this.Get<oaUSBModes>(); } }
        public uint Menu_General_File_FileMaxCount { get { return this.Get<uint>(); } }
        public oaFormats Menu_General_VoiceFolderFormats_Supported { get { return this.Get<oaFormats>(); } }
        public byte Menu_General_LCDContrast_MaxValue { get { return this.Get<byte>(); } }
        public byte Menu_Playback_Volume_MaxValue { get { return this.Get<byte>(); } }
        public oaPowerSaveModes Menu_General_PowerSaveModes_Supported { get { return this.Get<oaPowerSaveModes>(); } }
        public oaLanguages Menu_Display_Languages_Supported { get { return this.Get<oaLanguages>(); } }
        public oaMediaType Menu_General_MediaTypes_Supported { get { return this.Get<oaMediaType>(); } }
        public oaRecordingFormats Menu_Recording_Formats_Supported { get { return this.Get<oaRecordingFormats>(); } }
        public oaMicrophoneSensitivity Menu_Recording_MicrophoneSensitivity_Supported { get { return this.Get<oaMicrophoneSensitivity>(); } }
        public oaSliderTypes Advanced_FunctionButton_SliderTypes_Supported { get { return this.Get<oaSliderTypes>(); } }
        public byte Advanced_FunctionButton_ButtonCount { get { return this.Get<byte>(); } }
        public oaDSSModes Advanced_Dictation_DSSModes_Supported { get { return this.Get<oaDSSModes>(); } }
        public oaDownloadFileTypes Advanced_Dictation_DownloadFileTypes_Supported { get { return this.Get<oaDownloadFileTypes>(); } }
        public oaRecordingOperations Advanced_Dictation_RecordingOperations_Supported { get { return this.Get<oaRecordingOperations>(); } }
        public oaBeepEvents Advanced_General_BeepEventTypes_Supported { get { return this.Get<oaBeepEvents>(); } }
        public oaPINAuthModes Advanced_Security_Authentication_PINAuthModes_Supported { get { return this.Get<oaPINAuthModes>(); } }
        public byte Advanced_Security_Authentication_PINAuthTry_MaxCount { get { return this.Get<byte>(); } }
        public oaEncryptionLevels Advanced_Security_FolderEncryption_Supported { get { return this.Get<oaEncryptionLevels>(); } }
        public ushort Advanced_General_SplashMessage_Size { get { return this.Get<ushort>(); } }
        public ushort Advanced_AuthorList_MaxCount { get { return this.Get<ushort>(); } }
        public ushort Advanced_WorktypeList_MaxCount { get { return this.Get<ushort>(); } }
        public ushort Advanced_FolderPropertyList_FolderCount { get { return this.Get<ushort>(); } }
    }
}
