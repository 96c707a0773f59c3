/*
 * Function IDs use 0 for disable, 1 through 19 for the first group of functions, and 49 through 54
 * for a second group.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace PrideZo
{
  [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaDvrFunctionID")]
  public enum oaDvrFunctionID
  {
    OA_DVR_FUNCID_DISABLE = 0,
    OA_DVR_FUNCID_FOLDER = 1,
    OA_DVR_FUNCID_INDEX = 2,
    OA_DVR_FUNCID_DISPLAY = 3,
    OA_DVR_FUNCID_PRIORITY = 4,
    OA_DVR_FUNCID_REC_MODE = 5,
    OA_DVR_FUNCID_MICSENSE = 6,
    OA_DVR_FUNCID_VCVA = 7,
    OA_DVR_FUNCID_INSERT = 8,
    OA_DVR_FUNCID_FILE_LOCK = 9,
    OA_DVR_FUNCID_SPEED = 10,
    OA_DVR_FUNCID_VERBAL = 11,
    /// <summary>
    /// Value 13 is skipped between PENDING (12) and NEW (14), and 20 through 48 are unused, so code
    /// must not assume the IDs are contiguous.
    /// </summary>
    OA_DVR_FUNCID_PENDING = 12,
    OA_DVR_FUNCID_NEW = 14,
    OA_DVR_FUNCID_INFORMATION = 15,
    OA_DVR_FUNCID_MENU = 16,
    OA_DVR_FUNCID_FILE_COPY = 17,
    OA_DVR_FUNCID_FOLDER_COPY = 18,
    OA_DVR_FUNCID_ALL_COPY = 19,
    OA_DVR_FUNCID_SEND = 49,
    OA_DVR_FUNCID_WIFI = 50,
    OA_DVR_FUNCID_AUTO_VR = 51,
    OA_DVR_FUNCID_LIST = 52,
    OA_DVR_FUNCID_FILTER = 53,
    OA_DVR_FUNCID_MICMODE = 54,
  }
}
