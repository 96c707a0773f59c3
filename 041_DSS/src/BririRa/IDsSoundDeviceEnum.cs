/*
 * Lists sound devices: Reset restarts the enumeration, and each Next call returns one device.
 */
using System.Runtime.InteropServices;

namespace BririRa
{
    [Guid("96961DB7-7B12-4dc9-9BAE-2ED92C42BC4C")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDsSoundDeviceEnum
    {
        void Reset();

        void Next(out IDsSoundDevice ppElem);
    }
}
