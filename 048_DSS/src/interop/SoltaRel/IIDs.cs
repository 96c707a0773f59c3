/*
 * Gathers the COM identifiers of one type library as public static Guid fields, so callers refer
 * to them by name without an instance. Each value is built from its numeric parts rather than
 * parsed from text. The fields are initialized once, before the class's static fields are first
 * read.
 */
using System;

namespace interop.SoltaRel
{
    /// <summary>
    /// COM identifiers for the PrideZo type library. IID_ marks interfaces, DIID_ dispatch
    /// interfaces, CLSID_ creatable classes and LIBID_ the library itself. Each value must equal
    /// the one the COM server registers, or interface queries and object creation fail.
    /// </summary>
    internal class IIDs
    {
        /// <summary>
        /// Empty constructor; every member is static, so an instance holds no state.
        /// </summary>
        public IIDs()
        {
        }

        /// <summary>
        /// The u suffix makes the first argument a uint, selecting Guid(uint, ushort, ushort, eight
        /// bytes). That overload lays the first three parts out as the first 4, 2 and 2 bytes of
        /// the identifier, followed by the eight bytes in order.
        /// </summary>
        public static Guid IID_IOADevice = new Guid(2179064291u, 51864, 16489, 186, 158, 164, 57, 212, 201, 97, 72);
        public static Guid IID_IOADeviceManager = new Guid(3555421221u, 9321, 16698, 191, 74, 185, 78, 123, 131, 145, 193);
        public static Guid IID_IOARmDevice = new Guid(472235014u, 38141, 16817, 157, 178, 185, 49, 8, 71, 204, 212);
        /// <summary>
        /// Unsuffixed entries call the signed Guid(int, short, short, eight bytes) overload. Every
        /// part here fits both signed and unsigned ranges, so the identifier is the same either
        /// way. This value differs from IID_IOARmDevice, so a query must name the exact interface
        /// wanted.
        /// </summary>
        public static Guid IID_IOARmDevice2 = new Guid(513641645, 24779, 17843, 142, 122, 83, 161, 55, 78, 34, 88);
        public static Guid IID_IOARmSettings = new Guid(924013139u, 63082, 17095, 156, 237, 57, 246, 9, 20, 131, 176);
        /// <summary>
        /// Numbered names such as IID_IOARmSettings2 carry their own GUIDs, and the two are
        /// independent identifiers, not one derived from the other.
        /// </summary>
        public static Guid IID_IOARmSettings2 = new Guid(815667424u, 43955, 19067, 177, 76, 202, 73, 44, 235, 244, 168);
        public static Guid IID_IOARmCapabilities = new Guid(1887524419u, 45588, 17891, 180, 244, 159, 103, 183, 123, 180, 5);
        public static Guid IID_IOARmCapabilities2 = new Guid(1940772428u, 40768, 19490, 164, 76, 79, 111, 227, 209, 57, 225);
        public static Guid IID_IOAFsDevice = new Guid(3621133481u, 13700, 17997, 130, 148, 99, 252, 91, 97, 140, 105);
        public static Guid IID_IOAFsDevice2 = new Guid(642192224u, 60408, 17781, 184, 18, 99, 140, 70, 66, 75, 157);
        public static Guid IID_IOAFile = new Guid(371513585, 3433, 16654, 139, 73, 223, 137, 87, 91, 124, 252);
        public static Guid IID_IOADeviceFile = new Guid(3308097610u, 32627, 17696, 185, 216, 93, 168, 89, 90, 111, 157);
        public static Guid IID_IOAEnumDvrFile = new Guid(1843568019, 26512, 19900, 158, 20, 185, 35, 166, 250, 118, 113);
        public static Guid IID_IOADvrDevice = new Guid(2061262641u, 35526, 16734, 143, 12, 77, 98, 198, 218, 166, 8);
        public static Guid IID_IOADvrSettings = new Guid(2534840679u, 35631, 18470, 151, 162, 250, 165, 100, 241, 172, 20);
        public static Guid IID_IOADvrSettings3 = new Guid(3531497517u, 23898, 19468, 171, 159, 149, 56, 37, 29, 127, 62);
        public static Guid IID_IOADvrCapabilities = new Guid(3719129729u, 15985, 16804, 171, 211, 8, 8, 115, 254, 81, 208);
        public static Guid IID_IOADvrCapabilities2 = new Guid(335214778u, 54026, 20169, 163, 111, 112, 184, 168, 153, 140, 122);
        public static Guid IID_IOAProgressEvent = new Guid(444442723u, 45920, 18878, 154, 6, 63, 47, 191, 208, 164, 49);
        public static Guid IID_IOASequentialPcmStream = new Guid(591765104, 3190, 18805, 169, 138, 214, 139, 223, 46, 165, 14);
        public static Guid IID_IOAFileControl = new Guid(3197755184u, 26710, 18175, 162, 241, 208, 205, 139, 204, 200, 251);
        public static Guid IID_IOAFirmwareUpdate = new Guid(3514358664u, 29455, 18747, 138, 197, 187, 209, 177, 23, 170, 95);
        public static Guid IID_IOAKeyboardFunctionSettings = new Guid(1427503897u, 41006, 19484, 135, 124, 61, 125, 94, 177, 128, 216);
        public static Guid IID_IOAFsCapabilities = new Guid(397704587, 26964, 16915, 174, 184, 6, 240, 129, 189, 231, 176);
        /// <summary>
        /// In COM a LIBID names a type library, not an interface or class, so it is not the
        /// identifier to pass to object creation or an interface query.
        /// </summary>
        public static Guid LIBID_PrideZo = new Guid(1983462087, 30502, 19850, 175, 191, 161, 253, 193, 81, 31, 241);
        /// <summary>
        /// Dispatch interface identifiers are compared exactly like IIDs; a single differing byte
        /// means a different interface.
        /// </summary>
        public static Guid DIID_IOADeviceEvent = new Guid(2038141496, 1084, 17715, 163, 147, 0, 195, 217, 91, 217, 201);
        public static Guid DIID_IOAButtonEvent = new Guid(1522945623, 19764, 17085, 187, 236, 205, 176, 126, 72, 249, 246);
        /// <summary>
        /// A CLSID picks the class to instantiate. Combined with an IID above in a creation call,
        /// it yields that interface on the new object, or an error if the class does not expose it.
        /// </summary>
        public static Guid CLSID_OADeviceManager = new Guid(2714076510u, 773, 17096, 172, 244, 153, 157, 49, 170, 243, 137);
        public static Guid CLSID_OADevice = new Guid(2867159434u, 14453, 19441, 179, 189, 40, 123, 144, 70, 184, 211);
        public static Guid CLSID_OARmDevice = new Guid(1061771790u, 51170, 17621, 159, 57, 44, 244, 209, 178, 17, 243);
        public static Guid CLSID_OARmSettings = new Guid(2850947588u, 45346, 18424, 148, 240, 164, 30, 123, 81, 145, 121);
        public static Guid CLSID_OARmCapabilities = new Guid(3304994034u, 47832, 18255, 155, 227, 111, 171, 77, 228, 66, 123);
        public static Guid CLSID_OAFsDevice = new Guid(2263152957u, 41370, 19946, 172, 120, 138, 224, 142, 208, 89, 193);
        public static Guid CLSID_OADvrDevice = new Guid(4111548044u, 16980, 16951, 162, 6, 242, 16, 17, 19, 238, 15);
        public static Guid CLSID_OADvrSettings = new Guid(3802486246u, 15117, 17375, 137, 91, 231, 223, 31, 214, 226, 97);
        public static Guid CLSID_OADvrCapabilities = new Guid(3645671762u, 49817, 16816, 129, 229, 149, 184, 139, 55, 75, 253);
        /// <summary>
        /// This first part is below int.MaxValue, yet the suffix still routes the call to the
        /// unsigned overload; the resulting identifier is unchanged.
        /// </summary>
        public static Guid CLSID_OAFile = new Guid(58282389u, 35259, 17851, 151, 64, 239, 196, 24, 65, 75, 112);
        public static Guid CLSID_OAProgressEvent = new Guid(1186696709, 16297, 19210, 167, 142, 149, 151, 203, 193, 167, 62);
        public static Guid CLSID_OASequentialPcmStream = new Guid(365884940u, 50615, 17074, 149, 29, 45, 56, 139, 237, 198, 208);
        public static Guid CLSID_OAFileControl = new Guid(3960383849u, 13926, 18190, 169, 61, 129, 190, 208, 217, 28, 108);
        public static Guid CLSID_OADeviceFile = new Guid(1355487657, 16688, 19887, 129, 97, 56, 28, 82, 109, 182, 203);
        public static Guid CLSID_OAFirmwareUpdate = new Guid(2797967327u, 44222, 20045, 183, 71, 20, 176, 121, 46, 28, 20);
        public static Guid CLSID_OAEnumDvrFile = new Guid(3702706845u, 36127, 20321, 128, 201, 193, 62, 166, 4, 38, 173);
        public static Guid CLSID_OAKeyboardFunctionSettings = new Guid(3800911542u, 63587, 18657, 130, 118, 230, 44, 162, 174, 69, 217);
        public static Guid CLSID_OAFsCapabilities = new Guid(1561383466u, 46237, 17656, 189, 4, 96, 96, 13, 130, 117, 161);
    }
}
