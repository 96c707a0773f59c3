/*
 * Button identifiers use every value from 1 to 30 exactly once but are declared out of numeric
 * order, so only the numbers carry meaning, not member position.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace PrideZo
{
  [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaButtonID")]
  public enum oaButtonID
  {
    OA_BUTTONID_STOP = 1,
    OA_BUTTONID_PLAY = 2,
    OA_BUTTONID_REW = 3,
    OA_BUTTONID_FF = 4,
    OA_BUTTONID_REC = 5,
    OA_BUTTONID_ERASE = 6,
    OA_BUTTONID_INDEX = 7,
    OA_BUTTONID_MENU = 8,
    OA_BUTTONID_FOLDER = 9,
    OA_BUTTONID_DISPLAY = 10,
    OA_BUTTONID_NEW = 11,
    OA_BUTTONID_REV = 12,
    OA_BUTTONID_VOLUMEDOWN = 13,
    OA_BUTTONID_VOLUMEUP = 14,
    OA_BUTTONID_FUNC_A = 15,
    OA_BUTTONID_FUNC_B = 16,
    /// <summary>
    /// FUNC_C through FUNC_H take scattered values (20, 23, 24, 27, 28, 29) interleaved with the FS
    /// and MOUSE entries; a new button needs an unused value such as 31.
    /// </summary>
    OA_BUTTONID_FUNC_C = 20,
    OA_BUTTONID_FUNC_D = 23,
    OA_BUTTONID_FUNC_E = 24,
    OA_BUTTONID_FUNC_F = 27,
    OA_BUTTONID_FUNC_G = 28,
    OA_BUTTONID_FUNC_H = 29,
    OA_BUTTONID_INSERT = 25,
    OA_BUTTONID_FS_REW = 17,
    OA_BUTTONID_FS_LISTEN = 18,
    OA_BUTTONID_FS_FF = 19,
    OA_BUTTONID_FS_TOP = 26,
    OA_BUTTONID_MOUSE_L = 21,
    OA_BUTTONID_MOUSE_R = 22,
    OA_BUTTONID_MOUSE_C = 30,
  }
}
