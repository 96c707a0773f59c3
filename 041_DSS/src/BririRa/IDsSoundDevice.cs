/*
 * Declares a COM sound-device object whose getID and getDeviceName write results into memory that
 * the caller supplies.
 */
using System;
using System.Runtime.InteropServices;

namespace BririRa
{
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("35EFEC12-D715-4CB8-A8B7-35AB5E285617")]
    public interface IDsSoundDevice
    {
        void getID(IntPtr pId);

        void getDeviceName(IntPtr pDeviceName);
    }
}
