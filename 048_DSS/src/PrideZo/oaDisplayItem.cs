/*
 * Display item codes run 0 to 14, with BLANK at 255 and UNSUPPORTED at 250; OPTIONITEMn equals n +
 * 4, so OPTIONITEM7 is 11.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace PrideZo
{
  [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaDisplayItem")]
  public enum oaDisplayItem
  {
    OA_DISPLAYITEM_BLANK = 255,
    /// <summary>
    /// FILENAME is 0, so a zero-initialized oaDisplayItem reads as FILENAME, not BLANK.
    /// </summary>
    OA_DISPLAYITEM_FILENAME = 0,
    OA_DISPLAYITEM_LEVELMETER = 3,
    OA_DISPLAYITEM_RECORDINGTIME = 4,
    OA_DISPLAYITEM_AUTHORID = 1,
    OA_DISPLAYITEM_WORKTYPE = 2,
    OA_DISPLAYITEM_OPTIONITEM1 = 5,
    OA_DISPLAYITEM_OPTIONITEM2 = 6,
    OA_DISPLAYITEM_OPTIONITEM3 = 7,
    OA_DISPLAYITEM_OPTIONITEM4 = 8,
    OA_DISPLAYITEM_OPTIONITEM5 = 9,
    OA_DISPLAYITEM_OPTIONITEM6 = 10,
    OA_DISPLAYITEM_OPTIONITEM7 = 11,
    OA_DISPLAYITEM_OPTIONITEM8 = 12,
    OA_DISPLAYITEM_OPTIONITEM9 = 13,
    OA_DISPLAYITEM_OPTIONITEM10 = 14,
    OA_DISPLAYITEM_UNSUPPORTED = 250,
  }
}
