namespace OptionManagement
{
    /// <summary>
    /// Constants of the option manager
    /// </summary>
    public class Const
    {
        /// <summary>Model type of the dictation module (ModuleType.typeDM)</summary>
        public const uint DictateMode = (uint)ModuleType.typeDM;

        /// <summary>Model type of the transcription module (ModuleType.typeTM)</summary>
        public const uint TranscribeMode = (uint)ModuleType.typeTM;

        /// <summary>E-mail profile numbers (1 to 100)</summary>
        public const uint uiCfgMfEmailProfileIdMin = 1;
        public const uint uiCfgMfEmailProfileIdMax = 100;

        /// <summary>FTP profile numbers (1 to 100)</summary>
        public const uint uiCfgMfFTPProfileIdMin = 1;
        public const uint uiCfgMfFTPProfileIdMax = 100;
    }
}
