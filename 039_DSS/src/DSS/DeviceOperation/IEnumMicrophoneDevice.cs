namespace DSS.DeviceOperation
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The audio microphones (recording endpoints) of the PC, as AudioProc.dll enumerates them
    /// (AP_GetInstance with this interface's IID). The members are those of IEnumAudioDevice.
    /// </summary>
    [ComImport, Guid("A06264DD-C57D-42BB-89C8-54F0C0A48B68"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IEnumMicrophoneDevice : IEnumAudioDevice
    {
    }
}
