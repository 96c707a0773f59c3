namespace DSS.DeviceOperation
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The audio speakers (playback endpoints) of the PC, as AudioProc.dll enumerates them
    /// (AP_GetInstance with this interface's IID). The members are those of IEnumAudioDevice.
    /// </summary>
    [ComImport, Guid("39BB9991-E0FE-4CDF-87D3-BE98BBEA7051"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IEnumSpeakerDevice : IEnumAudioDevice
    {
    }
}
