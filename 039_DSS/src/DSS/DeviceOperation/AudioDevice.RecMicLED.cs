using System;
using System.Reflection;

namespace DSS.DeviceOperation
{
    public partial class AudioDevice
    {
        /// <summary>
        /// Sets one LED of a RecMic: toOaColor picks the SDK LED for the colour (the rec, insert or
        /// index LED), and the switch status is its mode (off, blinking slowly or quickly, on), the
        /// two enums sharing their values.
        /// </summary>
        private ResultCode SetRecMicLED(DrLEDColor color, DrLEDSwitchStatus status, Func<DrLEDColor, interop.SoltaRel.oaRmLEDColor> toOaColor)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            interop.SoltaRel.IOARmDevice2 recMic = this.ioaDevice as interop.SoltaRel.IOARmDevice2;
            if (recMic == null)
            {
                Logger.LogError(method, "this.ioaDevice is not a RecMic");
                return ResultCode.UNSUPPORTED_FUNCTION_DEVICE;
            }

            try
            {
                recMic[toOaColor(color)] = (interop.SoltaRel.oaRmLEDMode)status;
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                Logger.LogError(method, ex);
                return ToResultCode(ex);
            }
            catch (Exception ex)
            {
                Logger.LogError(method, ex);
                return ResultCode.EXCEPTION;
            }
            return ResultCode.OK;
        }
    }
}
