/*
 * Declares bit-flag values, as unsigned 32-bit enums, for the flag arguments of the Windows
 * CryptoAPI context, hash, key-derivation, key-export and key-generation calls; values are
 * combined with bitwise OR, and Zero means no flags.
 */
namespace Minoza.Audio.WCSCore.Common
{
    internal enum CRYPTACQUIRECONTEXT_FLAG : uint
    {
        Zero = 0,
        /// <summary>
        /// This value uses the high bits, so it needs the uint base type and would not fit a signed
        /// int enum.
        /// </summary>
        CRYPT_VERIFYCONTEXT = 0xF0000000,
        CRYPT_NEWKEYSET = 0x00000008,
        CRYPT_DELETEKEYSET = 0x00000010,
        CRYPT_MACHINE_KEYSET = 0x00000020,
        CRYPT_SILENT = 0x00000040,
        CRYPT_DEFAULT_CONTAINER_OPTIONAL = 0x00000080,
    }

    internal enum CRYPTCREATEHASH_FLAG : uint
    {
        Zero = 0,
        CRYPT_SECRETDIGEST = 0x00000001,
    }

    internal enum CRYPTDERIVEKEY_FLAG : uint
    {
        Zero = 0,
        CRYPT_EXPORTABLE = 0x00000001,
        CRYPT_USER_PROTECTED = 0x00000002,
        CRYPT_CREATE_SALT = 0x00000004,
        CRYPT_UPDATE_KEY = 0x00000008,
        CRYPT_NO_SALT = 0x00000010,
        CRYPT_SERVER = 0x00000400,
        /// <summary>
        /// Covers the upper 16 bits, which leaves room for a key length shifted left by 16 to be
        /// ORed with the lower flag bits.
        /// </summary>
        KEY_LENGTH_MASK = 0xFFFF0000,
    }

    internal enum CRYPTEXPORTKEY_FLAG : uint
    {
        Zero = 0,
        CRYPT_Y_ONLY = 0x00000001,
        CRYPT_SSL2_FALLBACK = 0x00000002,
        CRYPT_DESTROYKEY = 0x00000004,
        CRYPT_OAEP = 0x00000040,
        CRYPT_BLOB_VER3 = 0x00000080,
        CRYPT_IPSEC_HMAC_KEY = 0x00000100,
        CRYPT_DECRYPT_RSA_NO_PADDING_CHECK = 0x00000020,
    }

    internal enum CRYPTGENKEY_FLAG : uint
    {
        Zero = 0,
        CRYPT_EXPORTABLE = 0x00000001,
        CRYPT_USER_PROTECTED = 0x00000002,
        CRYPT_CREATE_SALT = 0x00000004,
        CRYPT_UPDATE_KEY = 0x00000008,
        CRYPT_NO_SALT = 0x00000010,
        CRYPT_PREGEN = 0x00000040,
        /// <summary>
        /// Shares its value with CRYPT_NO_SALT, and CRYPT_INITIATOR shares one with CRYPT_PREGEN,
        /// so once stored or formatted the members of each pair cannot be told apart.
        /// </summary>
        CRYPT_RECIPIENT = 0x00000010,
        CRYPT_INITIATOR = 0x00000040,
        CRYPT_ONLINE = 0x00000080,
        CRYPT_SF = 0x00000100,
        CRYPT_CREATE_IV = 0x00000200,
        CRYPT_KEK = 0x00000400,
        CRYPT_DATA_KEY = 0x00000800,
        CRYPT_VOLATILE = 0x00001000,
        CRYPT_SGCKEY = 0x00002000,
        CRYPT_ARCHIVABLE = 0x00004000,
        CRYPT_FORCE_KEY_PROTECTION_HIGH = 0x00008000,
        RSA1024BIT_KEY = 0x04000000,
    }
}
