/*
 * Declares constants and small value types that describe Windows API arguments: CryptoAPI flags,
 * algorithm and provider identifiers, file-mapping access and page protection, shell file-info and
 * file-operation codes, system-metric indices, mutex access, a message structure and a network
 * share record. Alongside these sit application-level types: the ErrorType result codes, the
 * DORVETROModule selector and the FolderAccessEventHandler delegate. Nothing here holds state or
 * runs logic. The numeric values matter because they are handed unchanged to native calls, so
 * renumbering or reordering any member changes what the operating system receives.
 */
using System;
using System.Runtime.InteropServices;
using DSS.App.FileDownloader;

namespace SOLLATRA.App.FileDownloader
{
    /// <summary>
    /// The underlying type is uint because CRYPT_VERIFYCONTEXT, 0xF0000000, is larger than
    /// int.MaxValue. Zero lets callers pass "no flags" by name.
    /// </summary>
    internal enum CRYPTACQUIRECONTEXT_FLAG : uint
    {
        Zero = 0,
        CRYPT_VERIFYCONTEXT = 0xF0000000,
        CRYPT_NEWKEYSET = 0x8,
        CRYPT_DELETEKEYSET = 0x10,
        CRYPT_MACHINE_KEYSET = 0x20,
        CRYPT_SILENT = 0x40,
        CRYPT_DEFAULT_CONTAINER_OPTIONAL = 0x80
    }

    internal enum CRYPTCREATEHASH_FLAG : uint
    {
        Zero = 0,
        CRYPT_SECRETDIGEST = 1
    }

    /// <summary>
    /// Flag bits occupy the low 16 bits. KEY_LENGTH_MASK marks the high 16 bits, where a key length
    /// in bits is shifted in. For example, a 128-bit key is 128 &lt;&lt; 16 = 0x00800000, ORed with
    /// CRYPT_EXPORTABLE to give 0x00800001.
    /// </summary>
    internal enum CRYPTDERIVEKEY_FLAG : uint
    {
        Zero = 0,
        CRYPT_EXPORTABLE = 0x1,
        CRYPT_USER_PROTECTED = 0x2,
        CRYPT_CREATE_SALT = 0x4,
        CRYPT_UPDATE_KEY = 0x8,
        CRYPT_NO_SALT = 0x10,
        CRYPT_SERVER = 0x400,
        KEY_LENGTH_MASK = 0xFFFF0000
    }

    internal enum CRYPTEXPORTKEY_FLAG : uint
    {
        Zero = 0,
        CRYPT_Y_ONLY = 0x1,
        CRYPT_SSL2_FALLBACK = 0x2,
        CRYPT_DESTROYKEY = 0x4,
        CRYPT_OAEP = 0x40,
        CRYPT_BLOB_VER3 = 0x80,
        CRYPT_IPSEC_HMAC_KEY = 0x100,
        CRYPT_DECRYPT_RSA_NO_PADDING_CHECK = 0x20
    }

    /// <summary>
    /// Some members share a value: CRYPT_RECIPIENT equals CRYPT_NO_SALT (0x10) and CRYPT_INITIATOR
    /// equals CRYPT_PREGEN (0x40). These compare equal, and ToString may print either name.
    /// RSA1024BIT_KEY is 1024 &lt;&lt; 16 = 0x04000000, the same length-in-high-bits layout
    /// described for CRYPTDERIVEKEY_FLAG.
    /// </summary>
    internal enum CRYPTGENKEY_FLAG : uint
    {
        Zero = 0,
        CRYPT_EXPORTABLE = 0x1,
        CRYPT_USER_PROTECTED = 0x2,
        CRYPT_CREATE_SALT = 0x4,
        CRYPT_UPDATE_KEY = 0x8,
        CRYPT_NO_SALT = 0x10,
        CRYPT_PREGEN = 0x40,
        CRYPT_RECIPIENT = 0x10,
        CRYPT_INITIATOR = 0x40,
        CRYPT_ONLINE = 0x80,
        CRYPT_SF = 0x100,
        CRYPT_CREATE_IV = 0x200,
        CRYPT_KEK = 0x400,
        CRYPT_DATA_KEY = 0x800,
        CRYPT_VOLATILE = 0x1000,
        CRYPT_SGCKEY = 0x2000,
        CRYPT_ARCHIVABLE = 0x4000,
        CRYPT_FORCE_KEY_PROTECTION_HIGH = 0x8000,
        RSA1024BIT_KEY = 0x04000000
    }

    /// <summary>
    /// Uses the same three values as CRYPTSETPROVIDEREX_FLAG, so a value can be cast between the
    /// two enums without changing meaning.
    /// </summary>
    internal enum CRYPTGETDEFAULTPROVIDER_FLAG : uint
    {
        Zero = 0,
        CRYPT_MACHINE_DEFAULT = 0x1,
        CRYPT_USER_DEFAULT = 0x2,
        CRYPT_DELETE_DEFAULT = 0x4
    }

    internal enum CRYPTHASHDATA_FLAG : uint
    {
        Zero = 0,
        CRYPT_OWF_REPL_LM_HASH = 0x1
    }

    internal enum CRYPTHASHSESSIONKEY_FLAG : uint
    {
        Zero = 0,
        CRYPT_LITTLE_ENDIAN = 0x1
    }

    internal enum CRYPTSETPROVIDEREX_FLAG : uint
    {
        Zero = 0,
        CRYPT_MACHINE_DEFAULT = 0x1,
        CRYPT_USER_DEFAULT = 0x2,
        CRYPT_DELETE_DEFAULT = 0x4
    }

    /// <summary>
    /// Holds the same members and values as CRYPTVERIFYSIGNATURE_FLAG. This lets the sign and
    /// verify calls share identical option bits.
    /// </summary>
    internal enum CRYPTSIGNHASH_FLAG : uint
    {
        Zero = 0,
        CRYPT_NOHASHOID = 0x1,
        CRYPT_TYPE2_FORMAT = 0x2,
        CRYPT_X931_FORMAT = 0x4
    }

    internal enum CRYPTVERIFYSIGNATURE_FLAG : uint
    {
        Zero = 0,
        CRYPT_NOHASHOID = 0x1,
        CRYPT_TYPE2_FORMAT = 0x2,
        CRYPT_X931_FORMAT = 0x4
    }

    /// <summary>
    /// Mixes algorithm identifiers with the key-spec values 1 and 2, which also appear in
    /// CRYPT_KEYSPEC. A value of 1 therefore converts cleanly between the two enums.
    /// </summary>
    internal enum CRYPT_ALGORITHM : uint
    {
        CALG_RC4 = 0x6801,
        CALG_MD5 = 0x8003,
        AT_KEYEXCHANGE = 1,
        AT_SIGNATURE = 2
    }

    internal enum CRYPT_KEYSPEC : uint
    {
        AT_KEYEXCHANGE = 1,
        AT_SIGNATURE = 2
    }

    /// <summary>
    /// Values run consecutively from 1 to 24 except that 19 has no member. Casting 19 still yields
    /// a valid enum value that has no name.
    /// </summary>
    internal enum CRYPT_PROVIDER : uint
    {
        PROV_RSA_FULL = 1,
        PROV_RSA_SIG = 2,
        PROV_SOLLATRA = 3,
        PROV_FORTEZZA = 4,
        PROV_MS_EXCHANGE = 5,
        PROV_SSL = 6,
        PROV_STT_MER = 7,
        PROV_STT_ACQ = 8,
        PROV_STT_BRND = 9,
        PROV_STT_ROOT = 10,
        PROV_STT_ISS = 11,
        PROV_RSA_SCHANNEL = 12,
        PROV_SOLLATRA_DH = 13,
        PROV_EC_ECDSA_SIG = 14,
        PROV_EC_ECNRA_SIG = 15,
        PROV_EC_ECDSA_FULL = 16,
        PROV_EC_ECNRA_FULL = 17,
        PROV_DH_SCHANNEL = 18,
        PROV_SPYRUS_LYNKS = 20,
        PROV_RNG = 21,
        PROV_INTEL_SEC = 22,
        PROV_REPLACE_OWF = 23,
        PROV_RSA_AES = 24
    }

    /// <summary>
    /// Implicit values run 0 through 5. default(ErrorType) is NoError, so an unset result reads as
    /// success. Members keep their spelling as declared.
    /// </summary>
    public enum ErrorType : int { NoError, Fialed, Cancel, OtherError, FolderCheckError, FialedAddDevice };

    /// <summary>
    /// ALL_ACCESS, 0xF001F, includes the COPY, WRITE and READ bits (0x7 lies within 0x1F) but not
    /// EXECUTE (0x20). Execute access has to be ORed in separately.
    /// </summary>
    [Flags]
    internal enum FILEMAPPING_ACCESS : uint
    {
        COPY = 0x1,
        WRITE = 0x2,
        READ = 0x4,
        ALL_ACCESS = 0xF001F,
        EXECUTE = 0x20
    }

    /// <summary>
    /// Page-protection values sit in the low bits and SEC_* attributes in the high bits, so one of
    /// each can be combined. For example, PAGE_READWRITE | SEC_COMMIT = 0x08000004.
    /// </summary>
    [Flags]
    internal enum FILEMAPPING_PROTECT : uint
    {
        PAGE_READONLY = 0x2,
        PAGE_READWRITE = 0x4,
        PAGE_WRITECOPY = 0x8,
        SEC_IMAGE = 0x1000000,
        SEC_RESERVE = 0x4000000,
        SEC_COMMIT = 0x8000000,
        SEC_NOCACHE = 0x10000000
    }

    /// <summary>
    /// There is no zero member, so default(FO) is 0 and matches none of the four operations.
    /// </summary>
    internal enum FO : uint
    {
        MOVE = 1,
        COPY = 2,
        DELETE = 3,
        RENAME = 4
    }

    /// <summary>
    /// Handlers receive the raising object and a FolderAccessEventArgs. Any event declared with
    /// this type must be raised with both arguments.
    /// </summary>
    public delegate void FolderAccessEventHandler(object sender, FolderAccessEventArgs e);

    /// <summary>
    /// Not marked [Flags], yet members can still be ORed, for example ALT | SHIFT = 0x5. Only
    /// ToString on a combined value differs: it prints a number instead of names.
    /// </summary>
    internal enum MOD : uint
    {
        ALT = 0x1,
        CONTROL = 0x2,
        SHIFT = 0x4,
        LEFT = 0x8000,
        RIGHT = 0x4000,
        ON_KEYUP = 0x800,
        IGNORE_ALL_MODIFIER = 0x400
    }

    /// <summary>
    /// Fields are laid out in declaration order, which is the default sequential layout for a
    /// struct, so their order must stay as it is for marshaling.
    /// </summary>
    internal struct MSG
    {
        public IntPtr hwnd;
        public uint message;
        public uint wParam;
        public uint lParam;
        public uint time;
        public POINT pt;
    }

    /// <summary>
    /// ALL_ACCESS already contains the SYNCHRONIZE bit, because 0x1F0001 &amp; 0x100000 = 0x100000.
    /// </summary>
    [Flags]
    internal enum MUTEX_ACCESS : uint
    {
        ALL_ACCESS = 0x1F0001,
        SYNCHRONIZE = 0x100000
    }

    /// <summary>
    /// NONE is 0 and is therefore the default when no module has been chosen.
    /// </summary>
    public enum DORVETROModule
    {
        NONE,
        DM,
        TM
    }

    internal struct POINT
    {
        public int x;
        public int y;
    }

    internal enum PROCESSOR_ARCHITECTURE : uint
    {
        INTEL = 0,
        MIPS = 1,
        ALPHA = 2,
        PPC = 3,
        SHX = 4,
        ARM = 5,
        IA64 = 6,
        ALPHA64 = 7,
        MSIL = 8,
        AMD64 = 9,
        IA32_ON_WIN64 = 10
    }

    /// <summary>
    /// UNLICENSED exceeds int.MaxValue, which is why the underlying type is uint.
    /// </summary>
    internal enum PRODUCT : uint
    {
        UNDEFINED = 0,
        ULTIMATE = 1,
        HOME_BASIC = 2,
        HOME_PREMIUM = 3,
        ENTERPRISE = 4,
        HOME_BASIC_N = 5,
        BUSINESS = 6,
        STANDARD_SERVER = 7,
        DATACENTER_SERVER = 8,
        SMALLBUSINESS_SERVER = 9,
        ENTERPRISE_SERVER = 10,
        STARTER = 11,
        DATACENTER_SERVER_CORE = 12,
        STANDARD_SERVER_CORE = 13,
        ENTERPRISE_SERVER_CORE = 14,
        ENTERPRISE_SERVER_IA64 = 15,
        BUSINESS_N = 16,
        WEB_SERVER = 17,
        CLUSTER_SERVER = 18,
        HOME_SERVER = 19,
        STORAGE_EXPRESS_SERVER = 20,
        STORAGE_STANDARD_SERVER = 21,
        STORAGE_WORKGROUP_SERVER = 22,
        STORAGE_ENTERPRISE_SERVER = 23,
        SERVER_FOR_SMALLBUSINESS = 24,
        SMALLBUSINESS_SERVER_PREMIUM = 25,
        UNLICENSED = 0xabcdabcd
    }

    /// <summary>
    /// Sequential layout with Unicode marshaling maps each string field to a wide-character
    /// pointer. Field order must match the native record exactly; inserting or moving a field
    /// shifts every later offset.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct SHARE_INFO_2
    {
        [MarshalAs(UnmanagedType.LPWStr)]
        public string shi2_netname;

        public uint shi2_type;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string shi2_remark;

        public uint shi2_permissions;
        public uint shi2_max_uses;
        public uint shi2_current_uses;

        [MarshalAs(UnmanagedType.LPWStr)]
        public string shi2_path;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string shi2_passwd;
    }

    /// <summary>
    /// LARGEICON is 0, so HasFlag(SHGFI.LARGEICON) is true for every value, and large icons are
    /// selected simply by omitting SMALLICON. Request bits sit at 0x100 and above, while size and
    /// option bits sit below 0x100. For example, ICON | SMALLICON = 0x101.
    /// </summary>
    [Flags]
    internal enum SHGFI : uint
    {
        ICON = 0x100,
        DISPLAYNAME = 0x200,
        TYPENAME = 0x400,
        ATTRIBUTES = 0x800,
        ICONLOCATION = 0x1000,
        EXETYPE = 0x2000,
        SYSICONINDEX = 0x4000,
        LINKOVERLAY = 0x8000,
        SELECTED = 0x10000,
        ATTR_SPECIFIED = 0x20000,
        LARGEICON = 0x0,
        SMALLICON = 0x1,
        OPENICON = 0x2,
        SHELLICONSIZE = 0x4,
        PIDL = 0x8,
        USEFILEATTRIBUTES = 0x10,
        ADDOVERLAYS = 0x20,
        OVERLAYINDEX = 0x40
    }

    internal enum SHGFP_TYPE : uint
    {
        CURRENT = 0,
        DEFAULT = 1
    }

    /// <summary>
    /// Several indices are aliases: CXFIXEDFRAME equals CXDLGFRAME (7) and CXSIZEFRAME equals
    /// CXFRAME (32). ToString may print either name. The numbering skips 64–66 and 85, and the
    /// session-related members jump to 0x1000 and above.
    /// </summary>
    internal enum SM : uint
    {
        CXSCREEN = 0,
        CYSCREEN = 1,
        CXVSCROLL = 2,
        CYHSCROLL = 3,
        CYCAPTION = 4,
        CXBORDER = 5,
        CYBORDER = 6,
        CXDLGFRAME = 7,
        CYDLGFRAME = 8,
        CYVTHUMB = 9,
        CXHTHUMB = 10,
        CXICON = 11,
        CYICON = 12,
        CXCURSOR = 13,
        CYCURSOR = 14,
        CYMENU = 15,
        CXFULLSCREEN = 16,
        CYFULLSCREEN = 17,
        CYKANJIWINDOW = 18,
        MOUSEPRESENT = 19,
        CYVSCROLL = 20,
        CXHSCROLL = 21,
        DEBUG = 22,
        SWAPBUTTON = 23,
        RESERVED1 = 24,
        RESERVED2 = 25,
        RESERVED3 = 26,
        RESERVED4 = 27,
        CXMIN = 28,
        CYMIN = 29,
        CXSIZE = 30,
        CYSIZE = 31,
        CXFRAME = 32,
        CYFRAME = 33,
        CXMINTRACK = 34,
        CYMINTRACK = 35,
        CXDOUBLECLK = 36,
        CYDOUBLECLK = 37,
        CXICONSPACING = 38,
        CYICONSPACING = 39,
        MENUDROPALIGNMENT = 40,
        PENWINDOWS = 41,
        DBCSENABLED = 42,
        CMOUSEBUTTONS = 43,
        CXFIXEDFRAME = 7,
        CYFIXEDFRAME = 8,
        CXSIZEFRAME = 32,
        CYSIZEFRAME = 33,
        SECURE = 44,
        CXEDGE = 45,
        CYEDGE = 46,
        CXMINSPACING = 47,
        CYMINSPACING = 48,
        CXSMICON = 49,
        CYSMICON = 50,
        CYSMCAPTION = 51,
        CXSMSIZE = 52,
        CYSMSIZE = 53,
        CXMENUSIZE = 54,
        CYMENUSIZE = 55,
        ARRANGE = 56,
        CXMINIMIZED = 57,
        CYMINIMIZED = 58,
        CXMAXTRACK = 59,
        CYMAXTRACK = 60,
        CXMAXIMIZED = 61,
        CYMAXIMIZED = 62,
        NETWORK = 63,
        CLEANBOOT = 67,
        CXDRAG = 68,
        CYDRAG = 69,
        SHOWSOUNDS = 70,
        CXMENUCHECK = 71,
        CYMENUCHECK = 72,
        SLOWMACHINE = 73,
        MIDEASTENABLED = 74,
        MOUSEWHEELPRESENT = 75,
        XVIRTUALSCREEN = 76,
        YVIRTUALSCREEN = 77,
        CXVIRTUALSCREEN = 78,
        CYVIRTUALSCREEN = 79,
        CMONITORS = 80,
        SAMEDISPLAYFORMAT = 81,
        IMMENABLED = 82,
        CXFOCUSBORDER = 83,
        CYFOCUSBORDER = 84,
        TABLETPC = 86,
        MEDIACENTER = 87,
        STARTER = 88,
        SERVERR2 = 89,
        CMETRICS = 90,
        REMOTESESSION = 0x1000,
        SHUTTINGDOWN = 0x2000,
        REMOTECONTROL = 0x2001,
        CARETBLINKINGENABLED = 0x2002
    }
}
