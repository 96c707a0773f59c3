/*
 * Tells input pins from output pins; the members are 0 and 1 in order.
 */
using System.Runtime.InteropServices;

namespace DShowNet
{
    [TypeIdentifier("70520142-a4b7-4089-a520-894059475c0e", "DShowNet._PinDirection")]
    public enum _PinDirection
    {
        PINDIR_INPUT,
        PINDIR_OUTPUT
    }
}
