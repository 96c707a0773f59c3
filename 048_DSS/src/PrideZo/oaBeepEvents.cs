/*
 * Beep event values are distinct powers of two, 1 through 32, so OR-ing them gives unique results;
 * for example, ERROR | NOTIFICATION = 17.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace PrideZo
{
  [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaBeepEvents")]
  public enum oaBeepEvents
  {
    OA_BEEPEVENTS_ERROR = 1,
    OA_BEEPEVENTS_PRE_END = 2,
    OA_BEEPEVENTS_BUTTON_OPERATION = 4,
    OA_BEEPEVENTS_TIME_NOTIFICATION = 8,
    OA_BEEPEVENTS_NOTIFICATION = 16,
    OA_BEEPEVENTS_RECORDING_START_STOP = 32,
  }
}
