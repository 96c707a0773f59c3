using System.Runtime.InteropServices;

namespace BririRa
{
    [Guid("059CB94E-3436-49e1-8A7C-16D5C4B2C338")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IToneControllerProp
    {
        /// <summary>
        /// The struct is passed by reference, so any values written by the callee reach the
        /// caller.
        /// </summary>
        int get_all(ref TONECTRL_TRANSFORM_PROPS obj);

        int put_all(TONECTRL_TRANSFORM_PROPS obj);

        int get_Level(ref long plLevel);

        int put_Level(long xlLevel);

        int get_Range(ref long plRange);

        int put_Range(long xlRange);
    }
}
