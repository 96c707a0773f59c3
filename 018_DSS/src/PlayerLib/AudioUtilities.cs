/*
 * Maps audio format ids to file extensions and to the variants the engine can record or play, and
 * reads device names from the audio engine. Each device method gets a fresh enumerator from
 * AudioProcWrapper, reads it and releases it within the same call. When no enumerator is available
 * or a call throws, a device method logs the error and returns an empty array or empty string,
 * never null. IsPlayFile follows the same pattern with the file-identification object.
 * IsSupportRecording decides only from whether the dictation's quality settings map to a known
 * format id in AudioFormatTable.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using DSS.DeviceOperation;
using OptionManagement;

namespace DSS.PlayerLib
{
	#region AudioUtilities
	/// <summary>
	/// オーディオのフォーマットに関するユーティリティ
	/// </summary>
	public sealed class AudioUtilities
	{
		/// <summary>
		/// The constructor is private because the class has only static members and is never
		/// instantiated.
		/// </summary>
		private AudioUtilities()
		{
		}

		/// <summary>指定オーディオフォーマットの標準拡張子を取得する</summary>
		/// <param name="audioFormat">オーディオフォーマット</param>
		/// <returns>オーディオフォーマットの標準拡張子</returns>
		public static string GetAudioFormatExtension( AudioFormat audioFormat )
		{
			return GetAudioFormatExtension( audioFormat, false );
		}

		/// <summary>指定オーディオフォーマットの標準拡張子を取得する</summary>
		/// <param name="audioFormat">オーディオフォーマット</param>
		/// <param name="encrypt">暗号化の有無</param>
		/// <returns>オーディオフォーマットの標準拡張子</returns>
		public static string GetAudioFormatExtension( AudioFormat audioFormat, bool encrypt )
		{
			// A format not listed in any case, Unknown included, falls through to the empty
			// string, so the caller gets no extension rather than an exception.
			string extension = string.Empty;
			switch( audioFormat )
			{
				// The WAV ids of the format table that the callers name (a copy saved as WAV, the
				// recognition's 22 kHz PCM, the convert dialog's WAV formats).
				case AudioFormat.WAV:
				case AudioFormat.LPCM16_22:
				case AudioFormat.WAVE16le11025m:
				case AudioFormat.WAVE16le44100m:
				case AudioFormat.WAVE16le48000m:
				case AudioFormat.WAVE8le11025m:
				case AudioFormat.WAVE8le16000m:
				case AudioFormat.WAVE8le22050m:
				case AudioFormat.WAVE8le44100m:
				case AudioFormat.WAVPCM8ch8bitMS8kHz:
				case AudioFormat.WAVPCM8ch11bitMS8kHz:
				case AudioFormat.WAVPCM8ch12bitMS8kHz:
				case AudioFormat.WAVPCM8ch12bitMS16kHz:
				case AudioFormat.WAVPCM8ch16bitIMA16kHz:
				case AudioFormat.WAVPCM8ch16bitIMA32kHz:
				case AudioFormat.WAVPCM8ch16bitMS16kHz:
				case AudioFormat.WAVPCM16ch16bitMS32kHz:
				case AudioFormat.WAVPCM16ch16bitIMA32kHz:
				case AudioFormat.WAVPCM17ch16bitIMA17kHz:
					// All WAV PCM formats map to the WAV extension.
					extension = FileUtil.GetExtension(FileType.WAV, encrypt);
					break;
				// The DS2 (DSS Pro) formats
				case AudioFormat.DS2:
				case AudioFormat.DSSPro:
				case AudioFormat.DS2_QP:
				case AudioFormat.DS2SP:
				case AudioFormat.DS2HQ:
				case AudioFormat.DS2SPStereo:
				case AudioFormat.DS2HQStereo:
					// FileUtil.GetExtension returns ".ds2" for DS2 whatever the value of encrypt,
					// so none of these formats gets an encrypted extension.
					extension = FileUtil.GetExtension(FileType.DS2, encrypt);
					break;
				case AudioFormat.DSS:
					extension = FileUtil.GetExtension(FileType.DSS, encrypt);
					break;
				// The standard WMA ids share the WMA extension with the dialog's ids: ".wma", or
				// ".$wma" when encrypt is set.
				case AudioFormat.StandardWMA32kbit:
				case AudioFormat.StandardWMA48kbit:
				case AudioFormat.StandardWMA64kbit:
				// The convert dialog's WMA formats
				case AudioFormat.WMA32:
				case AudioFormat.WMA48:
				case AudioFormat.WMA64:
				case AudioFormat.WMA80:
				case AudioFormat.WMA96:
				case AudioFormat.WMA128:
				case AudioFormat.WMA256:
				case AudioFormat.WMA384:
					extension = FileUtil.GetExtension(FileType.WMA, encrypt);
					break;
				case AudioFormat.MP332kbit:
				case AudioFormat.MP348kbit:
				case AudioFormat.MP364kbit:
				case AudioFormat.MP396kbit:
				case AudioFormat.MP3128kbit:
				case AudioFormat.MP3192kbit:
				case AudioFormat.MP3256kbit:
				case AudioFormat.MP3320kbit:
					extension = FileUtil.GetExtension(FileType.MP3, encrypt);
					break;
			}
			return extension;
		}

		#region 録音デバイスの取得
		/// <summary>使用可能なスピーカーデバイスを配列で取得する</summary>
		/// <returns>スピーカーデバイスの名称を格納した配列</returns>
		public static string[] GetSpeakerDevices()
		{
			// The array starts empty so that a missing enumerator or a thrown exception still
			// yields a non-null result.
			string[] sources = new string[0]; 
			
			try
			{
				IEnumSpeakerDevice device = AudioProcWrapper.GetEnumSpeakerDevice(); 
				if( device != null )
				{
					int count = device.GetCount();
					
					int i = 0;
					int cnt = 0;

					// The array is assigned before the loop. If GetDeviceName throws partway, the
					// catch returns this array with the remaining slots null. cnt always equals i
					// here.
					sources = new string[count];

					for(i=0; i<count; i++)
					{
						string name;
						device.GetDeviceName( i, out name );
						sources[cnt] = name;
						cnt++;
					}
					//releaseする
					System.Runtime.InteropServices.Marshal.ReleaseComObject(device);
				}
			}
			catch(Exception ex)
			{
                PlayerLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), string.Empty, ex);
            }
			
			return sources;
		}
	
		/// <summary>デフォルト設定のスピーカーデバイス名を取得する</summary>
		/// <returns></returns>
		public static string GetDefaultSpeakerName()
		{
			string defaultName = string.Empty; 
			
			try
			{
				IEnumSpeakerDevice device = AudioProcWrapper.GetEnumSpeakerDevice(); 
				if( device != null )
				{
					// A negative index is skipped and leaves the empty string. A zero or positive
					// index is read from the same list that GetSpeakerDevices walks.
					int standard = device.GetStandardDevice();

					// デフォルトデバイスの名称を取得する
					if( 0 <= standard )
					{
						device.GetDeviceName( standard, out defaultName );
					}
					
					//releaseする
					System.Runtime.InteropServices.Marshal.ReleaseComObject(device);
				}
			}
			catch(Exception ex)
			{
                PlayerLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), string.Empty, ex);
            }
			
			return defaultName;
		}

		/// <summary>録音デバイスを取得する</summary>
		/// <returns>録音デバイスの名前格納配列</returns>
		public static string[] GetMicrophoneDevices()
		{
			string[] microphones = new string[0];

			
			
			try
			{
				IEnumMicrophoneDevice device = AudioProcWrapper.GetEnumMicrophoneDevice();
				if( device != null )
				{
					int count; 
					
					count = device.GetCount(); 
					
					microphones = new string[count];
				
					int i = 0;
					
					for( i=0; i < count; i++ )
					{
						// Names are written straight into the array slots through out. A throw
						// partway through returns the array with the later slots null.
						device.GetDeviceName( i, out microphones[i] );
					}
					//releaseする
					System.Runtime.InteropServices.Marshal.ReleaseComObject(device);
				}
			}
			catch(Exception ex)
			{
                PlayerLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), string.Empty, ex);
            }
			
			return microphones;
		}
		#endregion 録音デバイスの取得
		
		/// <summary>ファイルが音声ファイル形式かチェックを行う</summary>
		/// <param name="filepath"></param>
		public static bool IsPlayFile(string filepath)
		{
			// A null path returns false without asking the engine.
			if(filepath == null)
				return false;

			bool isAudio = false;
			
			try
			{
				IFileIdentification iden = AudioProcWrapper.GetFileIdentification();
				if( iden != null )
				{
					// Identification runs on the path before IsPlayAudio is read. Only a result of
					// 0 counts as playable, while any other value or an exception leaves false.
					iden.Identification(filepath);
					if ( iden.IsPlayAudio() == 0)
						isAudio = true;

					// Released through the wrapper so that the object is freed whether it is a COM
					// object or a managed one.
					AudioProcWrapper.Release(iden);
				}
			}
			catch(Exception ex)
			{
                PlayerLog.Error(System.Reflection.MethodBase.GetCurrentMethod(), string.Empty, ex);
            }
			return isAudio;
		}
	
		/// <summary>録音可能かチェックを行う</summary>
        /// <param name="dictation">対象の操作</param>
		public static bool IsSupportRecording(DSS.DictationLib.DictationReference dictation)
		{
			// A null or locked dictation is reported as not recordable before any format lookup.
			if(dictation == null)
				return false;
			
			if(dictation.IsLocked == true)
				return false;
		
			// The dictation's file format and quality fields are narrowed to byte or ushort to
			// fill an AUDIOFORMAT, with the third argument fixed at 0. Recording is allowed
			// exactly when the table maps that combination to a known id.
			AudioFormat format = AudioFormatTable.FormatToId( 
				new AUDIOFORMAT( 
				(byte)dictation.FileFormat,
				(byte)dictation.QualityDetail.Quality,
				0,
				(ushort)dictation.QualityDetail.Channels,
				dictation.QualityDetail.SamplesPerSec, 
				dictation.QualityDetail.BitsPerSec,
				(ushort)dictation.QualityDetail.BitsPerSample));
			
			bool isRecord = false;
		
			if(format != AudioFormat.Unknown)
			{
				isRecord = true;
			}
			
			return isRecord;
		}


		/// <summary>与えられたフォーマットが録音、再生時に有効化を確認し、
		/// 有効でない場合は所定のフォーマットに変換を行う</summary>
		/// <param name="audioFormat">対象のフォーマット</param>
		/// <returns>確認後のフォーマット</returns>
		public static AudioFormat ValidateAudioFormat(AudioFormat audioFormat)
		{
			AudioFormat validateFormat = audioFormat;

			// Listed formats are swapped for a fixed replacement, and any other format comes back
			// unchanged. For example, DS2HQStereo becomes DS2SPStereo, and the three formats in
			// the third case all become WAVPCM8ch16bitIMA32kHz.
			switch(audioFormat)
			{
				case AudioFormat.DS2HQStereo:
					validateFormat = AudioFormat.DS2SPStereo;
					break;
				case AudioFormat.WAVPCM8ch12bitMS16kHz:
					validateFormat = AudioFormat.WAVPCM8ch12bitMS8kHz;
					break;
				case AudioFormat.WAVPCM8ch16bitIMA16kHz:
				case AudioFormat.WAVPCM8ch16bitMS16kHz:
				case AudioFormat.WAVPCM16ch16bitMS32kHz:
					validateFormat = AudioFormat.WAVPCM8ch16bitIMA32kHz;
					break;
				case AudioFormat.WAVPCM16ch16bitIMA32kHz:
					validateFormat = AudioFormat.WAVPCM17ch16bitIMA17kHz;
					break;
			}

			return validateFormat;
		}
		
	}
	#endregion
}
