/*
 * Hands out the audio engine's control, conversion and device-enumeration objects by interface.
 * Each Get method passes its interface's GUID to AP_GetInstance. It casts the returned object to
 * that interface when the status is zero or positive, and returns null otherwise. AP_GetInstance
 * asks the managed AudioProc.AudioEngine first and calls the AudioProc.dll export only when that
 * lookup reports a negative status. Any exception, a failed cast included, is logged through
 * PlayerLog and also ends in null, so every caller must check for null. Release frees either kind
 * of object, COM or managed.
 */
using System;
using System.Runtime.InteropServices;
using DSS.DeviceOperation;

namespace DSS.PlayerLib
{
	#region AudioProcWrapper
	internal class AudioProcWrapper
	{
        /// <summary>
        /// Imported by ordinal 1 rather than by name. riid is marshalled as a pointer to the GUID,
        /// and the result comes back as an IUnknown that the runtime wraps as a COM object.
        /// </summary>
        [DllImport("AudioProc.dll", EntryPoint = "#1", CharSet = CharSet.Unicode)]
        private static extern int AP_GetNativeInstance(
			[ In, MarshalAs(UnmanagedType.LPStruct)] Guid riid,
			[ MarshalAs(UnmanagedType.IUnknown) ] out Object ppvObject
		);

		/// <summary>
		/// The engine's controls come from its stand-in (stubs/AudioEngine); what the stand-in does
		/// not make (the audio device lists) comes from the native library.
		/// </summary>
		internal static int AP_GetInstance(Guid riid, out Object ppvObject)
		{
			// Only a negative status from the managed engine leads to the native call. When the
			// managed engine succeeds, its status and object are returned as they are.
			int result = AudioProc.AudioEngine.GetInstance(riid, out ppvObject);
			return result >= 0 ? result : AP_GetNativeInstance(riid, out ppvObject);
		}

		/// <summary>
		/// Releases an object of the engine: a COM object through Marshal.ReleaseComObject, which
		/// refuses any other object, an object of the stand-in by closing it.
		/// </summary>
		internal static int Release(object instance)
		{
			// This check has to come first because Marshal.ReleaseComObject throws for an object
			// that is not a COM wrapper. For a COM object the return value is the wrapper's
			// remaining reference count.
			if (Marshal.IsComObject(instance))
			{
				return Marshal.ReleaseComObject(instance);
			}
			// A managed object that is not IDisposable is left to the garbage collector. Both
			// managed paths report 0.
			IDisposable disposable = instance as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
			return 0;
		}
		

		
		internal static IAudioProcManager GetAudioProcManager()
		{
			IAudioProcManager manager = null;
			try
			{
				Object obj;
				// On a negative status, manager stays null. If obj does not implement the
				// interface, the cast throws InvalidCastException, which the catch below turns
				// into a null result.
				if( 0 <= AP_GetInstance(typeof(IAudioProcManager).GUID, out obj) )
				{
					manager = (IAudioProcManager)obj;
				}
			}
			catch(Exception ex)
			{
                // The error is logged with this method as its source and an empty message, and the
                // exception goes no further.
                PlayerLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), string.Empty, ex);
			}
			return manager;
		}

		internal static IPlayControl GetPlayControl()
		{
			IPlayControl play = null;
			try
			{
				Object obj;
				// Same lookup, cast and log pattern as GetAudioProcManager. Only the interface's
				// GUID and the cast differ.
				if( 0 <= AP_GetInstance(typeof(IPlayControl).GUID, out obj) )
				{
					play = (IPlayControl)obj;
				}
			}
			catch(Exception ex)
			{
                PlayerLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), string.Empty, ex);
            }
			return play;
		}

		internal static IRecControl GetRecControl()
		{
			IRecControl rec = null;
			try
			{
				Object obj;
				if( 0 <= AP_GetInstance(typeof(IRecControl).GUID, out obj) )
				{
					rec = (IRecControl)obj;
				}
			}
			catch(Exception ex)
			{
                PlayerLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), string.Empty, ex);
            }
			return rec;
		}
		
		/// <summary>
		/// AudioUtilities.GetMicrophoneDevices reads the names from this enumerator and then
		/// releases it.
		/// </summary>
		internal static IEnumMicrophoneDevice GetEnumMicrophoneDevice()
		{
			IEnumMicrophoneDevice enumerater = null;
			try
			{
				Object obj;
				if( 0 <= AP_GetInstance(typeof(IEnumMicrophoneDevice).GUID, out obj) )
				{
					enumerater = (IEnumMicrophoneDevice)obj;
				}
			}
			catch(Exception ex)
			{
                PlayerLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), string.Empty, ex);
            }
			return enumerater;
		}
	
		/// <summary>
		/// AudioUtilities.GetSpeakerDevices and GetDefaultSpeakerName read the speaker list from
		/// this enumerator.
		/// </summary>
		internal static IEnumSpeakerDevice GetEnumSpeakerDevice()
		{
			IEnumSpeakerDevice enumerater = null;
			try
			{
				Object obj;
				if( 0 <= AP_GetInstance(typeof(IEnumSpeakerDevice).GUID, out obj) )
				{
					enumerater = (IEnumSpeakerDevice)obj;
				}
			}
			catch(Exception ex)
			{
                PlayerLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), string.Empty, ex);
            }
			return enumerater;
		}


		internal static IStandardAudioDevice GetStandardAudioDevice()
		{
			IStandardAudioDevice standard = null;
			try
			{
				Object obj;
				if( 0 <= AP_GetInstance(typeof(IStandardAudioDevice).GUID, out obj) )
				{
					standard = (IStandardAudioDevice)obj;
				}
			}
			catch(Exception ex)
			{
                PlayerLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), string.Empty, ex);
            }
			return standard;
		}

		internal static IFormatConvertControl GetFormatConvertControl()
		{
			IFormatConvertControl convert = null;
			try
			{
				Object obj;
				if( 0 <= AP_GetInstance(typeof(IFormatConvertControl).GUID, out obj) )
				{
					convert = (IFormatConvertControl)obj;
				}
			}
			catch(Exception ex)
			{
                PlayerLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), string.Empty, ex);
            }
			return convert;
		}
		
		internal static ISplitControl GetSplitControl()
		{
			ISplitControl split = null;
			try
			{
				Object obj;
				if( 0 <= AP_GetInstance(typeof(ISplitControl).GUID, out obj) )
				{
					split = (ISplitControl)obj;
				}
			}
			catch(Exception ex)
			{
                PlayerLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), string.Empty, ex);
            }
			return split;
		}

		internal static IJoinControl GetJoinControl()
		{
			IJoinControl join = null;
			try
			{
				Object obj;
				if( 0 <= AP_GetInstance(typeof(IJoinControl).GUID, out obj) )
				{
					join = (IJoinControl)obj;
				}
			}
			catch(Exception ex)
			{
                PlayerLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), string.Empty, ex);
            }
			return join;
		}

		internal static IRecordingFileRecover GetRecordingFileRecover()
		{
			IRecordingFileRecover recover = null;
			try
			{
				Object obj;
				if( 0 <= AP_GetInstance(typeof(IRecordingFileRecover).GUID, out obj) )
				{
					recover = (IRecordingFileRecover)obj;
				}
			}
			catch(Exception ex)
			{
                PlayerLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), string.Empty, ex);
            }
			return recover;
		}
		
		
		/// <summary>
		/// AudioUtilities.IsPlayFile uses this object and hands it back through Release.
		/// </summary>
		internal static IFileIdentification GetFileIdentification()
		{
			IFileIdentification identification = null;
			try
			{
				Object obj;
				if( 0 <= AP_GetInstance(typeof(IFileIdentification).GUID, out obj) )
				{
					identification = (IFileIdentification)obj;
				}
			}
			catch(Exception ex)
			{
                PlayerLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), string.Empty, ex);
            }
			return identification;
		}
	}
	#endregion
}
