/*
 * Reads and sets a playback rate; PreserveSig hands back each HRESULT as an int instead of
 * throwing.
 */
using System.Runtime.InteropServices;

namespace BririRa
{
    [Guid("1BAC3898-F238-4709-ADAE-AE87D43D52FE")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISpeedControllerProp
    {
        [PreserveSig]
        int get_Rate(ref double pdRate);

        [PreserveSig]
        int put_Rate(double xdRate);
    }
}
