/*
 * Defines combinable bit flags that mark which standard modules apply.
 */
namespace DSS.GUIControlLib
{
    [System.Flags]
    enum StandardModule
    {
        /// <summary>
        /// Zero means no flag is set, and STANDARD_DM | STANDARD_TM gives 0x03.
        /// </summary>
        STANDARD_NONE = 0x0,
        STANDARD_DM = 0x01,
        STANDARD_TM = 0x02,
    }
}
