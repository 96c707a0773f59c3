/*
 * COM interface over an audio device list, reached by count, index and name, with a standard
 * device.
 */
namespace DSS.DeviceOperation
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The methods must keep the native vtable order, because calls are bound by position.
    /// </summary>
    [ComImport, Guid("1BBED02D-F787-46ed-83DF-BB31E642491B"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IEnumAudioDevice
    {
        /// <summary>
        /// PreserveSig returns the native int as it is, instead of turning failure codes into
        /// exceptions.
        /// </summary>
        [PreserveSig]
        int GetCount();

        [PreserveSig]
        int GetDeviceName([In, MarshalAs(UnmanagedType.I4)] int index, [Out, MarshalAs(UnmanagedType.LPWStr)] out string deviceName);

        [PreserveSig]
        int GetStandardDevice();

        [PreserveSig]
        int FindDeviceName([In, MarshalAs(UnmanagedType.LPWStr)] string deviceName);

        [PreserveSig]
        int Compare(ref IEnumAudioDevice pTarget);
    }
}
