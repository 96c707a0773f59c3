using System;
using System.Reflection;
using interop.SoltaRel;

namespace DSS.DeviceOperation
{
    public partial class DirectrecDevice
    {
        /// <summary>
        /// Writes a configuration into the settings object (the counterpart of
        /// GetDirectrecConfigurationInfo): beep sound, button click suppression, the trackball
        /// settings where the RecMic has a trackball, and the function of each listed button. Each
        /// value is written on its own, so one failure does not stop the rest; any failure gives
        /// DirrecSDKError.
        /// </summary>
        private ResultCode SetDirectrecConfigurationInfoData(IOARmSettings2 settings, DirectrecConfigurationInfo directrecConf)
        {
            MethodBase currentMethod = MethodInfo.GetCurrentMethod();
            bool isError = false;

            Action<Action> write = (setValue) =>
            {
                try
                {
                    setValue();
                }
                catch (Exception ex)
                {
                    Logger.LogError(currentMethod, ex);
                    isError = true;
                }
            };

            if (directrecConf.beepSound != DrBeepSound.UnSupport)
            {
                write(() => settings.Basic_General_BeepSound = DirectrecConfigurationInfo.ToAudioSDK(directrecConf.beepSound, this.SupportFunction));
            }
            write(() => settings.Basic_General_ButtonClickSuppression = directrecConf.buttonClick);

            if ((this.SupportFunction & SupportDirectrecFunction.TrackBallSetting) == SupportDirectrecFunction.TrackBallSetting)
            {
                write(() => settings.Basic_General_EnableTrackBall = directrecConf.trackBall);
                write(() => settings.Basic_General_TrackBallSensitivity = DirectrecConfigurationInfo.ToAudioSDK(directrecConf.sensitivity));
                write(() => settings.Basic_General_ClickLock = directrecConf.ClickLockSensitivity);
            }

            if (directrecConf.functionList != null)
            {
                foreach (CustomButtonID custom in directrecConf.functionList)
                {
                    write(() => settings[(oaButtonID)custom.buttonID] = DirectrecConfigurationInfo.ToAudioSDK(custom.functionID));
                }
            }

            return isError ? ResultCode.DirrecSDKError : ResultCode.DS_OK;
        }
    }
}
