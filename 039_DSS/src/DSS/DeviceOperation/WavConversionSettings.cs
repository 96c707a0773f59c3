using interop.SoltaRel;

namespace DSS.DeviceOperation
{
    /// <summary>
    /// Structure that represents the DSS WAV conversion settings
    /// </summary>
    public struct WavConversionSettings
    {
        /// <summary>
        /// Whether to enable the WAV conversion or not
        /// </summary>
        public bool enable;

        /// <summary>
        /// Sound quality of the converted
        /// </summary>
        public oaWAVConversionSoundQuality quality;

        /// <summary>
        /// Password of decrypted
        /// </summary>
        public EncryptionPassword password;
    }
}
