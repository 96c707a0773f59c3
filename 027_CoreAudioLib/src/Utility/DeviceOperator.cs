/*
 * Lists the active audio endpoints of the system through CSCore's MMDeviceEnumerator: render
 * endpoints for speakers and capture endpoints for microphones. Each one is wrapped in a
 * CoreAudioDeviceInfo. The list methods report problems through an out ResultCode and never return
 * null. The search methods enumerate again and pick one device by its ID, returning null when it
 * cannot be found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using CSCore.CoreAudioAPI;

using DSS;
using DSS.FileOperationLib.Log;

namespace CoreAudioLib.Utility
{
    /// <summary>
    /// デバイス処理クラス
    /// </summary>
    public static class DeviceOperator
    {
        /// <summary>
        /// スピーカデバイス取得処理
        /// </summary>
        /// <param name="optResult">結果値</param>
        /// <returns>デバイス情報リスト</returns>
        public static List<CoreAudioDeviceInfo> GetSpeakerDeviceList(out ResultCode optResult)
        {
            // optResult starts as SUCCESS and is only changed below, so the out parameter has a
            // value on every path.
            try
            {
                //------ 結果値を生成 ------
                optResult = ResultCode.SUCCESS;

                //------ システム上のオーディオデバイス情報リスト ------
                List<CoreAudioDeviceInfo> retDeviceList = new List<CoreAudioDeviceInfo>();

                // The enumerator and the collection are both disposed by the using blocks; each
                // CoreAudioDeviceInfo reads the name, ID and format while the collection is still
                // open.
                using (MMDeviceEnumerator deviceEnumerator = new MMDeviceEnumerator())
                {
                    // Only Render endpoints in the Active state are listed, so disabled, unplugged
                    // or absent speakers never appear.
                    using (MMDeviceCollection deviceCollection =
                        deviceEnumerator.EnumAudioEndpoints(DataFlow.Render, DeviceState.Active))
                    {
                        //------ デバイス情報を取得するファンクションを呼出 ------
                        foreach (MMDevice device in deviceCollection)
                        {
                            //------ オーディオデバイス情報を格納 ------
                            retDeviceList.Add(new CoreAudioDeviceInfo(device));
                        }
                    }
                }

                //------ オーディオデバイス情報なしの判定 ------
                if (retDeviceList.Count == 0)
                {
                    //------ FW製品のエラーログを出力 ------
                    Logging.Error(MethodBase.GetCurrentMethod(), "Spearker device not found.");

                    //------ エラー情報をセット ------
                    optResult = ResultCode.ERROR_DEVICE_NOT_FOUND_SPEAKER_W_RECORD;
                }

                // An empty list still comes back, together with the not-found code, so callers
                // tell "no devices" apart from success only by optResult.
                return retDeviceList;
            }
            catch (Exception e)
            {
                // Any enumeration failure gives a new empty list with UNKNOWN_ERROR.
                Logging.Error(MethodBase.GetCurrentMethod(), "GetSpeakerDeviceList failed.", e);
                optResult = ResultCode.UNKNOWN_ERROR;
                return new List<CoreAudioDeviceInfo>();
            }
        }

        /// <summary>
        /// マイクデバイス取得処理
        /// </summary>
        /// <param name="optResult">結果値</param>
        /// <returns>デバイス情報リスト</returns>
        public static List<CoreAudioDeviceInfo> GetMicDeviceList(out ResultCode optResult)
        {
            try
            {
                //------ 結果値を生成 ------
                optResult = ResultCode.SUCCESS;

                //------ システム上のオーディオデバイス情報リスト ------
                List<CoreAudioDeviceInfo> retDeviceList = new List<CoreAudioDeviceInfo>();

                using (MMDeviceEnumerator deviceEnumerator = new MMDeviceEnumerator())
                {
                    // Only Capture endpoints in the Active state are listed, that is enabled input
                    // devices.
                    using (MMDeviceCollection deviceCollection =
                        deviceEnumerator.EnumAudioEndpoints(DataFlow.Capture, DeviceState.Active))
                    {

                        //------ デバイス情報を取得するファンクションを呼出 ------
                        foreach (MMDevice device in deviceCollection)
                        {
                            //------ オーディオデバイス情報を格納 ------
                            retDeviceList.Add(new CoreAudioDeviceInfo(device));
                        }
                    }
                }

                //------ オーディオデバイス情報なしの判定 ------
                if (retDeviceList.Count == 0)
                {
                    //------ FW製品のエラーログを出力 ------
                    Logging.Error(MethodBase.GetCurrentMethod(), "Microphone device not found.");

                    //------ エラー情報をセット ------
                    optResult = ResultCode.ERROR_DEVICE_NOT_FOUND_SPEAKER_W_RECORD;
                }

                return retDeviceList;
            }
            catch (Exception e)
            {
                Logging.Error(MethodBase.GetCurrentMethod(), "GetMicDeviceList failed.", e);
                optResult = ResultCode.UNKNOWN_ERROR;
                return new List<CoreAudioDeviceInfo>();
            }
        }

        /// <summary>
        /// スピーカデバイスサーチ処理
        /// </summary>
        /// <param name="deviceId">デバイスＩＤ</param>
        /// <returns>デバイス情報</returns>
        public static MMDevice SearchSpeakerDeviceFromDeviceID(string deviceId)
        {
            MMDevice retMMDeviceInfo = null;

            ResultCode resVal;
            // The device list is built fresh on every search, so the result follows the devices
            // present now. When the list is empty or enumeration fails, resVal is not SUCCESS and
            // null is returned.
            List<CoreAudioDeviceInfo> coreDeviceInfoList = DeviceOperator.GetSpeakerDeviceList(out resVal);
            if (resVal == ResultCode.SUCCESS)
            {
                // DeviceID is compared with ordinal string equality; an ID that matches no device
                // gives null from FirstOrDefault.
                retMMDeviceInfo = coreDeviceInfoList
                    .Where((e) => e.DeviceID == deviceId)
                    .Select((e) => e.Device)
                    .FirstOrDefault();
            }

            return retMMDeviceInfo;
        }

        /// <summary>
        /// マイクデバイスサーチ処理
        /// </summary>
        /// <param name="deviceId">デバイスＩＤ</param>
        /// <returns>デバイス情報</returns>
        public static MMDevice SearchMicDeviceFromDeviceID(string deviceId)
        {
            MMDevice retMMDeviceInfo = null;

            ResultCode resVal;
            // This is the speaker search run against the capture device list.
            List<CoreAudioDeviceInfo> coreDeviceInfoList = DeviceOperator.GetMicDeviceList(out resVal);
            if (resVal == ResultCode.SUCCESS)
            {
                retMMDeviceInfo = coreDeviceInfoList
                    .Where((e) => e.DeviceID == deviceId)
                    .Select((e) => e.Device)
                    .FirstOrDefault();
            }

            return retMMDeviceInfo;
        }
    }
}
