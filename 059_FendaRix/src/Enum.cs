namespace FendaRix
{
    public enum pcProfileVersion : uint
    {
        /// <summary>
        /// The major and minor numbers sit in the high bytes, so 6.4 is 0x0604 followed by zeros.
        /// </summary>
        PC_PROFILE_VERSION_6400 = 0x06040000,
        PC_PROFILE_VERSION_7000 = 0x07000000,
        /// <summary>
        /// This is uint.MaxValue, so it compares greater than every numbered version.
        /// </summary>
        PC_PROFILE_VERSION_LATEST = uint.MaxValue,

        /// Indicates an invalid version number
        PC_PROFILE_VERSION_UNSUPPORTED = 0x00000000
    }

    public enum pcErrorCode
    {
        S_PC_SUCCESS = 0,

        E_PC_INTERNAL_ERROR = 1000,

        /// Indicates an invalid version number
        E_PC_UNSUPPORTED_VERSION = 2000,
        /// <summary>
        /// This follows on from 2000, so its value is 2001, and E_PC_INVALID_PARAM is 2002.
        /// </summary>
        E_PC_INVALID_KEY,
        E_PC_INVALID_PARAM,

        /// Indicates an unsupported xml
        E_PC_INVALID_XML = 3000
    }
}
