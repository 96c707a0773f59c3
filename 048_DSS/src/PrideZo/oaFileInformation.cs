/*
 * File information slots run 0 to 11: DATETIME, WORKTYPE, then OPTIONITEMn at n + 1. This offset
 * differs from oaDisplayItem's n + 4, so casting between the two enums mislabels option items; for
 * example, 5 is OPTIONITEM4 here but OPTIONITEM1 there.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace PrideZo
{
  [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaFileInformation")]
  public enum oaFileInformation
  {
    OA_FILEINFORMATION_DATETIME = 0,
    OA_FILEINFORMATION_WORKTYPE = 1,
    OA_FILEINFORMATION_OPTIONITEM1 = 2,
    OA_FILEINFORMATION_OPTIONITEM2 = 3,
    OA_FILEINFORMATION_OPTIONITEM3 = 4,
    OA_FILEINFORMATION_OPTIONITEM4 = 5,
    OA_FILEINFORMATION_OPTIONITEM5 = 6,
    OA_FILEINFORMATION_OPTIONITEM6 = 7,
    OA_FILEINFORMATION_OPTIONITEM7 = 8,
    OA_FILEINFORMATION_OPTIONITEM8 = 9,
    OA_FILEINFORMATION_OPTIONITEM9 = 10,
    OA_FILEINFORMATION_OPTIONITEM10 = 11,
  }
}
