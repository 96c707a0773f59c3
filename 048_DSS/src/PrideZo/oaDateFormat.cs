/*
 * Sets date field order: 0 is year-month-day, 1 month-day-year, 2 day-month-year; 250 is
 * unsupported.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace PrideZo
{
  [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaDateFormat")]
  public enum oaDateFormat
  {
    OA_DATEFORMAT_YMD = 0,
    OA_DATEFORMAT_MDY = 1,
    OA_DATEFORMAT_DMY = 2,
    OA_DATEFORMAT_UNSUPPORTED = 250,
  }
}
