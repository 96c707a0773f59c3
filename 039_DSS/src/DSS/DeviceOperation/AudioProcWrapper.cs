/*
 * Gets the microphone and speaker enumerator COM interfaces from a native library through its one
 * exported factory, and returns null instead of throwing when the library cannot supply them.
 */
using System;
using System.Runtime.InteropServices;

namespace DSS.DeviceOperation
{
    internal class AudioProcWrapper
    {
        #region Marcro

        /// <summary>
        /// Imported by ordinal 1. The interface GUID is marshalled by pointer, and the result comes
        /// back as an IUnknown object that the caller casts.
        /// </summary>
        [DllImport("AudioProc.dll", CharSet = CharSet.Unicode, EntryPoint = "#1")]
        internal static extern int AP_GetInstance(
            [In][MarshalAs(UnmanagedType.LPStruct)] System.Guid riid,
            [MarshalAs(UnmanagedType.IUnknown)] out object ppvObject);
        #endregion

        internal static IEnumMicrophoneDevice GetEnumMicrophoneDevice()
        {
            IEnumMicrophoneDevice enumMicrophoneDevice = null;

            try
            {
                object instance;
                // A non-negative return means success; a negative code, a missing DLL or a failed
                // cast leaves the result null.
                if (AP_GetInstance(typeof(IEnumMicrophoneDevice).GUID, out instance) >= 0)
                {
                    enumMicrophoneDevice = (DSS.DeviceOperation.IEnumMicrophoneDevice)instance;
                }
            }
            catch (Exception)
            {

            }
            return enumMicrophoneDevice;

        }

        /// <summary>
        /// Same pattern as GetEnumMicrophoneDevice, keyed by the speaker interface GUID.
        /// </summary>
        internal static IEnumSpeakerDevice GetEnumSpeakerDevice()
        {
            IEnumSpeakerDevice enumSpeakerDevice = null;

            try
            {
                object instance;
                if (AP_GetInstance(typeof(IEnumSpeakerDevice).GUID, out instance) >= 0)
                {
                    enumSpeakerDevice = (DSS.DeviceOperation.IEnumSpeakerDevice)instance;
                }
            }
            catch (Exception)
            {

            }

            return enumSpeakerDevice;
        }

    }

}
