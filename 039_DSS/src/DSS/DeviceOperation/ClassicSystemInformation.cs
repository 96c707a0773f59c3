/*
 * Wraps a set of device-manager COM interfaces that hold a recorder's settings, and exposes each
 * settings group through matching Get, Set and Reset methods that return a ResultCode. The
 * constructor stores the Minoza device interface and the general-menu interface, then asks the
 * Minoza interface for each remaining settings interface by IID. Any interface that cannot be
 * obtained stays null, and the methods for that group return AppErr_AnotherProcess. Most getters
 * copy interface properties into a new plain info object, casting raw bytes to enums. Setters
 * first write every field through a private ...Data helper that keeps going past individual
 * failures, then commit with Flush or, for UpdateOption.set, with Set, and report a field failure
 * only after the commit. Dispose releases the held COM wrappers other than the Minoza one and
 * nulls their fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;

namespace DSS.DeviceOperation
{
	public class ClassicSystemInformation
	{
		#region private member
		/// <summary>
		/// Marker compared with the back- and forward-skip support values from RecorderInformation.
		/// When a support value equals it, SetVoicePlaybackInfoData writes neither the interval
		/// field nor the mode field for that direction.
		/// </summary>
		private const UInt16 IC_NONE_SETTING = 250;
		/// <summary>
		/// Second marker with two roles. As a skip support value it selects the mode field (RewMode
		/// or SkipIntervalMode) instead of the interval. As a PlayMode value it is read back as
		/// PlayMode.UnSupport, and PlayMode.UnSupport is written back as this value.
		/// </summary>
		private const UInt16 IC_NONE_SETTING2 = 64250;

		/// <summary>
		/// Source of every queried interface below. GetInterface, GetInterfaceFromSDK and the set
		/// branch of each setter all depend on it being non-null. Dispose does not release it.
		/// </summary>
		private olydvmgr.IOLDMMinozaDeviceInfo2 minozaInterface = null;
		/// <summary>
		/// Passed in directly rather than queried. The general-menu methods can therefore work even
		/// when the Minoza interface is null, except through UpdateOption.set, which checks
		/// minozaInterface.
		/// </summary>
		private olydvmgr.IOLDMGeneralMenuInfo3 generalMenuInfoInterface = null;
		/// <summary>
		/// This field and the ones below stay null unless GetInterface obtained the interface. A
		/// null field makes that group's methods return AppErr_AnotherProcess, or false for the
		/// display-mode list builders.
		/// </summary>
		private olydvmgr.IOLDMAlarmPlaybackInfo2 alarmPlaybackInfoInterface = null;
		private olydvmgr.IOLDMVoiceGuidanceInfo2 voiceGuidanceInfoInterface = null;
		private olydvmgr.IOLDMVoicePlaybackInfo2 voicePlaybackInfoInterface = null;
		private olydvmgr.IOLDMVoiceRecordInfo2 voiceRecordInfoInterface = null;
		private olydvmgr.IOLDMVoiceDispInfo2 voiceDispInfoInterface = null;
		private olydvmgr.IOLDMTimerRecordingInfo2 timerRecordingInfoInterface = null;
		private olydvmgr.IOLDMMusicPlaybackInfo2 musicPlaybackInfoInterface = null;
		private olydvmgr.IOLDMMusicDispPlayInfo2 musicDisplayInfoInterface = null;
		private olydvmgr.IOLDMCommentTableInfo2 commentTableInfoInterface = null;
		private olydvmgr.IOLDMFolderTableInfo2 folderTableInfoInterface = null;
		private olydvmgr.IOLDMJobDatabaseInfo2 jobDatabaseInfoInterface = null;
		private olydvmgr.IOLDMAuthorIDTable2 authorIDTableInterface = null;
		private olydvmgr.IOLDMWorktypeIDTable2 worktypeIDTableInterface = null;
		private olydvmgr.IOLDMOptionItemIDTable2 optionItemIDTableInterface = null;
		/// <summary>
		/// Supplies model capabilities: playback skip support for SetVoicePlaybackInfoData, and
		/// display-mode bitmasks for GetEnableDisplayModePlay and GetEnableDisplayModeRec.
		/// </summary>
		private RecorderInformation recorderInformationClass = null;
		#endregion

		#region constructor
		/// <summary>
		/// Stores the given interfaces and immediately queries the rest. With a null minozaInfo,
		/// only the general-menu group has an interface, and every other group reports
		/// AppErr_AnotherProcess.
		/// </summary>
		public ClassicSystemInformation(olydvmgr.IOLDMMinozaDeviceInfo2 minozaInfo, olydvmgr.IOLDMGeneralMenuInfo3 generalMenuInfo, RecorderInformation recorderInformation)
		{
			this.minozaInterface = minozaInfo;
			this.generalMenuInfoInterface = generalMenuInfo;
			this.recorderInformationClass = recorderInformation;

			// Must run after minozaInterface is assigned, because GetInterface returns at once
			// when that field is null.
			this.GetInterface();
		}
		#endregion

		#region private method
		/// <summary>
		/// Queries the fourteen settings interfaces one after another through GetInterfaceFromSDK.
		/// The queries are independent: a missing interface leaves only its own field null and does
		/// not stop the queries after it.
		/// </summary>
		private void GetInterface()
		{
			if (this.minozaInterface == null) return;

			// ptr is reused for every query. GetInterfaceFromSDK always overwrites it and sets it
			// to zero on any failure, so no pointer from an earlier query carries over.
			IntPtr ptr = new IntPtr(0);
			bool ret = false;

			ret = this.GetInterfaceFromSDK(DSS.DeviceOperation.DeviceManagerID.IID_IOLDMAlarmPlaybackInfo2, out ptr);
			// A false result or a zero pointer leaves the field null. Otherwise
			// Marshal.GetObjectForIUnknown wraps the raw IUnknown in a runtime callable wrapper,
			// which is then cast to the typed interface.
			if (ret && ptr != new IntPtr(0))
			{
				this.alarmPlaybackInfoInterface = (olydvmgr.IOLDMAlarmPlaybackInfo2)Marshal.GetObjectForIUnknown(ptr);
			}

			ret = this.GetInterfaceFromSDK(DSS.DeviceOperation.DeviceManagerID.IID_IOLDMVoiceGuidanceInfo2, out ptr);
			if (ret && ptr != new IntPtr(0))
			{
				this.voiceGuidanceInfoInterface = (olydvmgr.IOLDMVoiceGuidanceInfo2)Marshal.GetObjectForIUnknown(ptr);
			}

			ret = this.GetInterfaceFromSDK(DSS.DeviceOperation.DeviceManagerID.IID_IOLDMVoicePlaybackInfo2, out ptr);
			if (ret && ptr != new IntPtr(0))
			{
				this.voicePlaybackInfoInterface = (olydvmgr.IOLDMVoicePlaybackInfo2)Marshal.GetObjectForIUnknown(ptr);
			}

			ret = this.GetInterfaceFromSDK(DSS.DeviceOperation.DeviceManagerID.IID_IOLDMVoiceRecordInfo2, out ptr);
			if (ret && ptr != new IntPtr(0))
			{
				this.voiceRecordInfoInterface = (olydvmgr.IOLDMVoiceRecordInfo2)Marshal.GetObjectForIUnknown(ptr);
			}

			ret = this.GetInterfaceFromSDK(DSS.DeviceOperation.DeviceManagerID.IID_IOLDMVoiceDispInfo2, out ptr);
			if (ret && ptr != new IntPtr(0))
			{
				this.voiceDispInfoInterface = (olydvmgr.IOLDMVoiceDispInfo2)Marshal.GetObjectForIUnknown(ptr);
			}

			ret = this.GetInterfaceFromSDK(DSS.DeviceOperation.DeviceManagerID.IID_IOLDMTimerRecordingInfo2, out ptr);
			if (ret && ptr != new IntPtr(0))
			{
				this.timerRecordingInfoInterface = (olydvmgr.IOLDMTimerRecordingInfo2)Marshal.GetObjectForIUnknown(ptr);
			}

			ret = this.GetInterfaceFromSDK(DSS.DeviceOperation.DeviceManagerID.IID_IOLDMMusicPlaybackInfo2, out ptr);
			if (ret && ptr != new IntPtr(0))
			{
				this.musicPlaybackInfoInterface = (olydvmgr.IOLDMMusicPlaybackInfo2)Marshal.GetObjectForIUnknown(ptr);
			}

			ret = this.GetInterfaceFromSDK(DSS.DeviceOperation.DeviceManagerID.IID_IOLDMMusicDispPlayInfo2, out ptr);
			if (ret && ptr != new IntPtr(0))
			{
				this.musicDisplayInfoInterface = (olydvmgr.IOLDMMusicDispPlayInfo2)Marshal.GetObjectForIUnknown(ptr);
			}

			ret = this.GetInterfaceFromSDK(DSS.DeviceOperation.DeviceManagerID.IID_IOLDMCommentTableInfo2, out ptr);
			if (ret && ptr != new IntPtr(0))
			{
				this.commentTableInfoInterface = (olydvmgr.IOLDMCommentTableInfo2)Marshal.GetObjectForIUnknown(ptr);
			}

			ret = this.GetInterfaceFromSDK(DSS.DeviceOperation.DeviceManagerID.IID_IOLDMFolderTableInfo2, out ptr);
			if (ret && ptr != new IntPtr(0))
			{
				this.folderTableInfoInterface = (olydvmgr.IOLDMFolderTableInfo2)Marshal.GetObjectForIUnknown(ptr);
			}

			ret = this.GetInterfaceFromSDK(DSS.DeviceOperation.DeviceManagerID.IID_IOLDMJobDatabaseInfo2, out ptr);
			if (ret && ptr != new IntPtr(0))
			{
				this.jobDatabaseInfoInterface = (olydvmgr.IOLDMJobDatabaseInfo2)Marshal.GetObjectForIUnknown(ptr);
			}

			ret = this.GetInterfaceFromSDK(DSS.DeviceOperation.DeviceManagerID.IID_IOLDMAuthorIDTable2, out ptr);
			if (ret && ptr != new IntPtr(0))
			{
				this.authorIDTableInterface = (olydvmgr.IOLDMAuthorIDTable2)Marshal.GetObjectForIUnknown(ptr);
			}

			ret = this.GetInterfaceFromSDK(DSS.DeviceOperation.DeviceManagerID.IID_IOLDMWorktypeIDTable2, out ptr);
			if (ret && ptr != new IntPtr(0))
			{
				this.worktypeIDTableInterface = (olydvmgr.IOLDMWorktypeIDTable2)Marshal.GetObjectForIUnknown(ptr);
			}

			ret = this.GetInterfaceFromSDK(DSS.DeviceOperation.DeviceManagerID.IID_IOLDMOptionItemIDTable2, out ptr);
			if (ret && ptr != new IntPtr(0))
			{
				this.optionItemIDTableInterface = (olydvmgr.IOLDMOptionItemIDTable2)Marshal.GetObjectForIUnknown(ptr);
			}
		}

		/// <summary>
		/// Returns true only when the Minoza interface exists, QueryODIInterface completes without
		/// throwing, and it hands back a non-zero pointer. Every other path returns false with ptr
		/// set to zero.
		/// </summary>
		private bool GetInterfaceFromSDK(Guid id, out IntPtr ptr)
		{
			ptr = new IntPtr(0);

			if (this.minozaInterface == null) return false;

			try
			{
				// The IID is passed by ref because the interop signature of QueryODIInterface
				// takes it by reference.
				this.minozaInterface.QueryODIInterface(ref id, out ptr);
				if (ptr == new IntPtr(0))
				{
					return false;
				}
				return true;
			}
			catch (Exception)
			{
				// Ensures callers see a zero pointer on the exception path as well, since
				// GetInterface tests the pointer and the result.
				ptr = new IntPtr(0);
				return false;
			}
		}
		#endregion

		#region event define
		/// <summary>
		/// change active media event
		/// </summary>
		public event DelegateChangeActiveMedia ActiveMediaChangeNotify;

		/// <summary>
		/// authorID change event handler
		/// </summary>
		internal event DelegateAuthorIDChangeNotify AuthorIDChangeNotify;
		#endregion

		#region GeneralMenuInformation
		/// <summary>
		/// Reads the active media byte from the general-menu interface. activeMedia stays UnSupport
		/// on every failure, and interface versions below 300 return UnSupport without reading.
		/// SetActiveMedia can therefore use the out value alone as a capability test.
		/// </summary>
		public ResultCode GetActiveMedia(out MediaSetting activeMedia)
		{
			activeMedia = MediaSetting.UnSupport;

			if (this.generalMenuInfoInterface == null) return ResultCode.AppErr_AnotherProcess;
			// Example: Version 210 returns ResultCode.UnSupport at once, while Version 300 or
			// above goes on to read the property.
			if (this.generalMenuInfoInterface.Version < 300) return ResultCode.UnSupport;

			try
			{
				activeMedia = (MediaSetting)this.generalMenuInfoInterface.ActiveMediaSetting;
			}
			catch (Exception)
			{
				return ResultCode.UnSupport;
			}

			return ResultCode.SUCCESS;
		}

		/// <summary>
		/// Writes and flushes the active media setting, then tells ActiveMediaChangeNotify
		/// subscribers the value read back from the interface.
		/// </summary>
		public ResultCode SetActiveMedia(MediaSetting activeMedia)
		{
			if (this.generalMenuInfoInterface == null) return ResultCode.AppErr_AnotherProcess;
			if (activeMedia == MediaSetting.UnSupport) return ResultCode.InputOutOfRange;

			MediaSetting getVal = MediaSetting.UnSupport;
			// The result code is ignored; only the out value matters. It is UnSupport when the
			// interface version is below 300 or the read throws, and in both cases nothing is
			// written.
			this.GetActiveMedia(out getVal);
			if (getVal == MediaSetting.UnSupport)
			{
				return ResultCode.UnSupport;
			}

			try
			{
				this.generalMenuInfoInterface.ActiveMediaSetting = (Byte)activeMedia;
			}
			catch (Exception)
			{
				// A rejected assignment is reported as out of range, and the flush and the event
				// are skipped.
				return ResultCode.PropertyInputOutOfRange;
			}


			try
			{
				this.generalMenuInfoInterface.Flush();
			}
			catch (Exception)
			{
				return ResultCode.PropertyFlushFailed;
			}

			// Raised only after a successful Flush, so subscribers do not hear about a value whose
			// commit threw.
			if (this.ActiveMediaChangeNotify != null)
			{
				// The property is read again rather than reusing activeMedia, so the event carries
				// what the interface holds after the flush.
				MediaSetting media = (MediaSetting)this.generalMenuInfoInterface.ActiveMediaSetting;
				ActiveMediaChangeEventArgs e = new ActiveMediaChangeEventArgs(media);
				this.ActiveMediaChangeNotify(this, e);
			}

			return ResultCode.SUCCESS;
		}

		/// <summary>
		/// Copies every general-menu property into a new GeneralMenuInfo. Any exception returns
		/// PropertyInputOutOfRange. Because generalMenu is created before the reads, the caller
		/// then receives a partly filled object rather than null.
		/// </summary>
		public ResultCode GetGeneralMenuInfo(out GeneralMenuInfo generalMenu)
		{
			generalMenu = null;
			try
			{
				if (this.generalMenuInfoInterface == null)
				{
					return ResultCode.AppErr_AnotherProcess;
				}

				generalMenu = new GeneralMenuInfo();

				generalMenu.version = this.generalMenuInfoInterface.Version;
				generalMenu.beepSetting = (BeepSoundSetting)this.generalMenuInfoInterface.BeepSetting;
				generalMenu.ledSetting = (OnOffSetting)this.generalMenuInfoInterface.LEDSetting;
				generalMenu.backlightSetting = (OnOffSetting)this.generalMenuInfoInterface.BacklightSetting;
				generalMenu.lcdContrastSetting = this.generalMenuInfoInterface.LcdContrastSettting;
				generalMenu.lcdDispLanguage = (LanguageSetting)this.generalMenuInfoInterface.LcdDispLanguage;
				generalMenu.dateDispMode = (DateFormat)this.generalMenuInfoInterface.DateDispMode;
				generalMenu.timeDispMode = (TimeFormat)this.generalMenuInfoInterface.TimeDispMode;
				generalMenu.volume = this.generalMenuInfoInterface.Volume;
				generalMenu.clockData = this.generalMenuInfoInterface.ClockData;
				generalMenu.usbClassSetting = (SetModeKind)this.generalMenuInfoInterface.UsbClassSetting;
				generalMenu.autoDownloadEnable = (OnOffSetting)this.generalMenuInfoInterface.AutoDownloadEnable;
				generalMenu.usbChargeEnable = (OnOffSetting)this.generalMenuInfoInterface.UsbChargeEnable;
				generalMenu.powerSaveTime = (PowerSaveTimer)this.generalMenuInfoInterface.PowerSaveTimerSetting;
				generalMenu.externalMic = (ExternalMicrophone)this.generalMenuInfoInterface.ExternalMic;
				generalMenu.authorIDSize = this.generalMenuInfoInterface.AuthorIDSize;
				// A null author ID becomes an empty string, and a non-null one loses trailing
				// white space (TrimEnd with null trims white-space characters). Callers therefore
				// never see null in authorID.
				if (this.generalMenuInfoInterface.AuthorID != null)
				{
					generalMenu.authorID = this.generalMenuInfoInterface.AuthorID;
					if (generalMenu.authorID != null)
					{
						generalMenu.authorID = generalMenu.authorID.TrimEnd(null);

					}
					else
					{
						generalMenu.authorID = "";
					}
				}
				else
				{
					generalMenu.authorID = "";
				}

				// ActiveMediaSetting is read only for version 300 and above, the same threshold
				// GetActiveMedia uses; older versions report UnSupport.
				if (generalMenu.version >= 300)
				{
					generalMenu.activeMediaSetting = (MediaSetting)this.generalMenuInfoInterface.ActiveMediaSetting;
				}
				else
				{
					generalMenu.activeMediaSetting = MediaSetting.UnSupport;
				}

				return ResultCode.SUCCESS;
			}
			catch (Exception)
			{
				return ResultCode.PropertyInputOutOfRange;
			}
		}

		/// <summary>
		/// Default overload; commits through Flush, so the author ID event is raised on success.
		/// </summary>
		public ResultCode SetGeneralMenuInfo(GeneralMenuInfo generalMenu)
		{
			return this.SetGeneralMenuInfo(generalMenu, UpdateOption.flush);
		}

		/// <summary>
		/// Returns CommandInvalid for null input and AppErr_AnotherProcess for a missing interface
		/// before touching the device. Otherwise all fields are written first and then committed. A
		/// commit failure is reported ahead of any field failure.
		/// </summary>
		public ResultCode SetGeneralMenuInfo(GeneralMenuInfo generalMenu, UpdateOption option)
		{
			if (generalMenu == null)
			{
				return ResultCode.CommandInvalid;
			}

			if (this.generalMenuInfoInterface == null)
			{
				return ResultCode.AppErr_AnotherProcess;
			}

			// Runs before the commit so that the commit includes every field the interface
			// accepted. The result is held back until after the commit.
			bool retSetData = this.SetGeneralMenuInfoData(generalMenu);

			// With UpdateOption.set, Set() replaces Flush(). Per-field errors are reported after
			// it as after Flush, but no author ID event is raised.
			if (option == UpdateOption.set)
			{
				// The field values have already been assigned to the interface by this point; only
				// the Set call is skipped.
				if (this.minozaInterface == null)
				{
					return ResultCode.AppErr_AnotherProcess;
				}

				try
				{
					this.generalMenuInfoInterface.Set();
				}
				catch (Exception)
				{
					return ResultCode.PropertySetFailed;
				}

				if (!retSetData)
				{
					return ResultCode.PropertySetFailed;
				}

				return ResultCode.SUCCESS;
			}
			else
			{
				try
				{
					this.generalMenuInfoInterface.Flush();
				}
				catch (Exception)
				{
					return ResultCode.PropertyFlushFailed;
				}

				// Raised after every successful Flush with an empty string. This happens whether
				// or not the author ID was among the changed fields and whether or not some field
				// failed.
				if (this.AuthorIDChangeNotify != null)
				{
					AuthorIDChangeEventArgs e = new AuthorIDChangeEventArgs("");
					this.AuthorIDChangeNotify(this, e);
				}

				if (!retSetData)
				{
					return ResultCode.PropertySetFailed;
				}

				return ResultCode.SUCCESS;
			}
		}

		/// <summary>
		/// Assigns each GeneralMenuInfo field in its own try, so one rejected value marks the
		/// result false but does not stop the later fields. Returns true only when every assignment
		/// and the author ID check succeed.
		/// </summary>
		private bool SetGeneralMenuInfoData(GeneralMenuInfo generalMenu)
		{
			bool retError = false;

			try
			{
				this.generalMenuInfoInterface.BeepSetting = (Byte)generalMenu.beepSetting;
			}
			catch (Exception)
			{
				retError = true;
			}

			try
			{
				this.generalMenuInfoInterface.LEDSetting = (Byte)generalMenu.ledSetting;
			}
			catch (Exception)
			{
				retError = true;
			}

			try
			{
				this.generalMenuInfoInterface.BacklightSetting = (Byte)generalMenu.backlightSetting;
			}
			catch (Exception)
			{
				retError = true;
			}

			try
			{
				this.generalMenuInfoInterface.LcdContrastSettting = (Byte)generalMenu.lcdContrastSetting;
			}
			catch (Exception)
			{
				retError = true;
			}

			try
			{
				this.generalMenuInfoInterface.LcdDispLanguage = (Byte)generalMenu.lcdDispLanguage;
			}
			catch (Exception)
			{
				retError = true;
			}

			try
			{
				this.generalMenuInfoInterface.DateDispMode = (Byte)generalMenu.dateDispMode;
			}
			catch (Exception)
			{
				retError = true;
			}

			try
			{
				this.generalMenuInfoInterface.TimeDispMode = (Byte)generalMenu.timeDispMode;
			}
			catch (Exception)
			{
				retError = true;
			}

			try
			{
				// Volume and ClockData are passed through as they are; the other fields are enums
				// or numbers narrowed to Byte.
				this.generalMenuInfoInterface.Volume = generalMenu.volume;
			}
			catch (Exception)
			{
				retError = true;
			}

			try
			{
				this.generalMenuInfoInterface.ClockData = generalMenu.clockData;
			}
			catch (Exception)
			{
				retError = true;
			}

			try
			{
				this.generalMenuInfoInterface.UsbClassSetting = (Byte)generalMenu.usbClassSetting;
			}
			catch (Exception)
			{
				retError = true;
			}

			try
			{
				this.generalMenuInfoInterface.AutoDownloadEnable = (Byte)generalMenu.autoDownloadEnable;
			}
			catch (Exception)
			{
				retError = true;
			}

			try
			{
				this.generalMenuInfoInterface.UsbChargeEnable = (Byte)generalMenu.usbChargeEnable;
			}
			catch (Exception)
			{
				retError = true;
			}

			try
			{
				this.generalMenuInfoInterface.PowerSaveTimerSetting = (Byte)generalMenu.powerSaveTime;
			}
			catch (Exception)
			{
				retError = true;
			}

			try
			{
				this.generalMenuInfoInterface.ExternalMic = (Byte)generalMenu.externalMic;
			}
			catch (Exception)
			{
				retError = true;
			}

			// Device.CheckAuthorID is given the device's AuthorIDSize. When it returns false, the
			// author ID is not written at all and the failure is only recorded.
			bool checkAuthorID = Device.CheckAuthorID(generalMenu.authorID, this.generalMenuInfoInterface.AuthorIDSize);
			if (!checkAuthorID)
			{
				retError = true;
			}
			else
			{
				try
				{
					this.generalMenuInfoInterface.AuthorID = generalMenu.authorID;
				}
				catch (Exception)
				{
					retError = true;
				}
			}

			// ActiveMediaSetting is written only for interface version 300 and above, the same
			// threshold used when reading it. Below that, the requested value is ignored without
			// counting as an error.
			if (this.generalMenuInfoInterface.Version >= 300)
			{
				try
				{
					this.generalMenuInfoInterface.ActiveMediaSetting = (Byte)generalMenu.activeMediaSetting;
				}
				catch (Exception)
				{
					retError = true;
				}
			}

			if (retError)
			{
				return false;
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// Calls Reset on the general-menu interface and maps a thrown exception to
		/// PropertyInputOutOfRange. On success it raises AuthorIDChangeNotify with an empty string,
		/// as the flush path of SetGeneralMenuInfo does.
		/// </summary>
		public ResultCode ResetGeneralMenuInfo()
		{
			if (this.generalMenuInfoInterface == null)
			{
				return ResultCode.AppErr_AnotherProcess;
			}

			try
			{
				this.generalMenuInfoInterface.Reset();
			}
			catch (Exception)
			{
				return ResultCode.PropertyInputOutOfRange;
			}

			if (this.AuthorIDChangeNotify != null)
			{
				AuthorIDChangeEventArgs e = new AuthorIDChangeEventArgs("");
				this.AuthorIDChangeNotify(this, e);
			}

			return ResultCode.SUCCESS;
		}
		#endregion

		#region AlarmPlaybackInformation
		/// <summary>
		/// Reads NumOfMaxAlarmSetup slots of alarm data into parallel arrays, one pass per
		/// property. Each pass has its own try and a finally that stores what was read. A failure
		/// in one property leaves that array short but still lets the others load, and the method
		/// then returns GetPropertyFailed.
		/// </summary>
		public ResultCode GetAlarmPlaybackInfo(out AlarmPlaybackInfo alarmInfo)
		{
			alarmInfo = null;

			if (this.alarmPlaybackInfoInterface == null)
			{
				return ResultCode.AppErr_AnotherProcess;
			}

			alarmInfo = new AlarmPlaybackInfo();

			// データ取得エラーフラグ
			bool errorFlag = false;

			// Version and the slot count are read outside any try, so an exception here reaches
			// the caller with alarmInfo already created.
			alarmInfo.version = this.alarmPlaybackInfoInterface.Version;
			alarmInfo.numOfAlarmSetup = this.alarmPlaybackInfoInterface.NumOfMaxAlarmSetup;
			// i is shared by all passes and reset to 0 at the start of each loop.
			UInt16 i = 0;

			// alarm setting
			List<OnOffSetting> enbList = new List<OnOffSetting>();
			try
			{
				for (i = 0; i < alarmInfo.numOfAlarmSetup; i++)
				{
					OnOffSetting enb = (OnOffSetting)this.alarmPlaybackInfoInterface.get_AlarmEnable(i);
					enbList.Add(enb);
				}
			}
			catch (Exception)
			{
				errorFlag = true;
			}
			finally
			{
				// Runs on success and failure alike, so enableList is never null after this point.
				// With numOfAlarmSetup 3 and a throw at index 2, it holds 2 entries while the
				// later arrays may still hold 3.
				alarmInfo.enableList = enbList.ToArray();
			}

			// schedule
			List<Schedule> schduleList = new List<Schedule>();
			try
			{
				for (i = 0; i < alarmInfo.numOfAlarmSetup; i++)
				{
					Schedule sched = (Schedule)this.alarmPlaybackInfoInterface.get_AlarmSchedule(i);
					schduleList.Add(sched);
				}
			}
			catch (Exception)
			{
				errorFlag = true;
			}
			finally
			{
				alarmInfo.scheduleList = schduleList.ToArray();
			}
			
			// setup date
			List<DateTime> dateList = new List<DateTime>();
			try
			{
				for (i = 0; i < alarmInfo.numOfAlarmSetup; i++)
				{
					DateTime date = this.alarmPlaybackInfoInterface.get_AlarmSetupDate(i);
					dateList.Add(date);
				}
			}
			catch (Exception)
			{
				errorFlag = true;
			}
			finally
			{
				alarmInfo.setupDateList = dateList.ToArray();
			}

			// volume
			List<Byte> volList = new List<Byte>();
			try
			{
				for (i = 0; i < alarmInfo.numOfAlarmSetup; i++)
				{
					Byte vol = this.alarmPlaybackInfoInterface.get_AlarmVolume(i);
					volList.Add(vol);
				}
			}
			catch (Exception)
			{
				errorFlag = true;
			}
			finally
			{
				alarmInfo.volumeList = volList.ToArray();
			}

			// alarm kind of sound
			List<AlarmSoundKind> kindList = new List<AlarmSoundKind>();
			try
			{
				for (i = 0; i < alarmInfo.numOfAlarmSetup; i++)
				{
					AlarmSoundKind kind = (AlarmSoundKind)this.alarmPlaybackInfoInterface.get_AlarmKindOfSound(i);
					kindList.Add(kind);
				}
			}
			catch (Exception)
			{
				errorFlag = true;
			}
			finally
			{
				alarmInfo.kindList = kindList.ToArray();
			}

			// play folder no
			List<DeviceVoiceFolderNo> folderNoList = new List<DeviceVoiceFolderNo>();
			try
			{
				for (i = 0; i < alarmInfo.numOfAlarmSetup; i++)
				{
					// The raw folder number is cast to DeviceVoiceFolderNo without a range check.
					DeviceVoiceFolderNo folderNo = (DeviceVoiceFolderNo)this.alarmPlaybackInfoInterface.get_AlarmPlayFolderNo(i);
					folderNoList.Add(folderNo);
				}
			}
			catch (Exception)
			{
				errorFlag = true;
			}
			finally
			{
				alarmInfo.playFolderList = folderNoList.ToArray();
			}

			// play file name
			List<string> playFileNameList = new List<string>();
			try
			{
				for (i = 0; i < alarmInfo.numOfAlarmSetup; i++)
				{
					// Name and extension are trimmed and joined with a dot only when both are
					// non-empty. For example, "ABC" and "XYZ" give "ABC.XYZ", while "ABC" with an
					// empty extension gives an empty string. A null name or extension throws in
					// Trim and ends this pass.
					string name = this.alarmPlaybackInfoInterface.get_AlarmPlayFileName(i);
					name = name.Trim();
					string ext = this.alarmPlaybackInfoInterface.get_AlarmPlayFileExtension(i);
					ext = ext.Trim();
					string fullName = String.Empty;
					if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(ext))
					{
						fullName = name + "." + ext;
					}
					playFileNameList.Add(fullName);
				}
			}
			catch (Exception)
			{
				errorFlag = true;
			}
			finally
			{
				alarmInfo.playFileNameList = playFileNameList.ToArray();
			}

			if (errorFlag)
			{
				return ResultCode.GetPropertyFailed;
			}

			return ResultCode.SUCCESS;
		}

		/// <summary>
		/// Default overload; commits with Flush.
		/// </summary>
		public ResultCode SetAlarmPlaybackInfo(AlarmPlaybackInfo alarmInfo)
		{
			return this.SetAlarmPlaybackInfo(alarmInfo, UpdateOption.flush);
		}

		/// <summary>
		/// Same write-then-commit sequence as SetGeneralMenuInfo, but no event is raised on either
		/// path.
		/// </summary>
		public ResultCode SetAlarmPlaybackInfo(AlarmPlaybackInfo alarmInfo, UpdateOption option)
		{
			if (alarmInfo == null)
			{
				return ResultCode.CommandInvalid;
			}

			if (this.alarmPlaybackInfoInterface == null)
			{
				return ResultCode.AppErr_AnotherProcess;
			}

			bool retSetData = this.SetAlarmPlaybackInfoData(alarmInfo);

			// UpdateOption.set commits with Set. Any other option value, not only flush, takes the
			// Flush path.
			if (option == UpdateOption.set)
			{
				if (this.minozaInterface == null)
				{
					return ResultCode.AppErr_AnotherProcess;
				}

				try
				{
					this.alarmPlaybackInfoInterface.Set();
				}
				catch (Exception)
				{
					return ResultCode.PropertySetFailed;
				}

				if (!retSetData)
				{
					return ResultCode.PropertySetFailed;
				}

				return ResultCode.SUCCESS;
			}
			else
			{
				try
				{
					this.alarmPlaybackInfoInterface.Flush();
				}
				catch (Exception)
				{
					return ResultCode.PropertyFlushFailed;
				}

				if (!retSetData)
				{
					return ResultCode.PropertySetFailed;
				}

				return ResultCode.SUCCESS;
			}
		}

		/// <summary>
		/// Writes each alarm property array slot by slot, up to the device's NumOfMaxAlarmSetup. An
		/// array longer than that limit is flagged as an error, but its first setupMax entries are
		/// still written. A shorter array updates only its own slots and leaves the rest as they
		/// were.
		/// </summary>
		private bool SetAlarmPlaybackInfoData(AlarmPlaybackInfo alarmInfo)
		{
			// データセットエラーフラグ
			bool errorFlag = false;

			// setup max count
			UInt16 setupMax = 0;
			setupMax = this.alarmPlaybackInfoInterface.NumOfMaxAlarmSetup;

			if (alarmInfo.enableList.Length > setupMax)
			{
				errorFlag = true;
			}

			UInt16 i = 0;

			// alarm setting
			try
			{
				// Example: setupMax 4 with a 6-entry enableList writes slots 0 to 3 and sets
				// errorFlag. With a 2-entry list, it writes slots 0 and 1 and raises no error.
				for (i = 0; i < setupMax && i < alarmInfo.enableList.Length; i++)
				{
					this.alarmPlaybackInfoInterface.set_AlarmEnable(i, (Byte)alarmInfo.enableList[i]);
				}
			}
			catch (Exception)
			{
				// A throw inside a loop skips the remaining slots of that property only; the next
				// property is still written.
				errorFlag = true;
			}

			// schedule
			if (alarmInfo.scheduleList.Length > setupMax)
			{
				errorFlag = true;
			}
			try
			{
				for (i = 0; i < setupMax && i < alarmInfo.scheduleList.Length; i++)
				{
					this.alarmPlaybackInfoInterface.set_AlarmSchedule(i, (Byte)alarmInfo.scheduleList[i]);
				}
			}
			catch (Exception)
			{
				errorFlag = true;
			}

			// setup date
			if (alarmInfo.setupDateList.Length > setupMax)
			{
				errorFlag = true;
			}
			try
			{
				for (i = 0; i < setupMax && i < alarmInfo.setupDateList.Length; i++)
				{
					this.alarmPlaybackInfoInterface.set_AlarmSetupDate(i, alarmInfo.setupDateList[i]);
				}
			}
			catch (Exception)
			{
				errorFlag = true;
			}

			// volume
			if (alarmInfo.volumeList.Length > setupMax)
			{
				errorFlag = true;
			}
			try
			{
				for (i = 0; i < setupMax && i < alarmInfo.volumeList.Length; i++)
				{
					this.alarmPlaybackInfoInterface.set_AlarmVolume(i, alarmInfo.volumeList[i]);
				}
			}
			catch (Exception)
			{
				errorFlag = true;
			}

			// kind of sound
			if (alarmInfo.kindList.Length > setupMax)
			{
				errorFlag = true;
			}
			try
			{
				for (i = 0; i < setupMax && i < alarmInfo.kindList.Length; i++)
				{
					this.alarmPlaybackInfoInterface.set_AlarmKindOfSound(i, (Byte)alarmInfo.kindList[i]);
				}
			}
			catch (Exception)
			{
				errorFlag = true;
			}

			// フォルダ番号
			if (alarmInfo.playFolderList.Length > setupMax)
			{
				errorFlag = true;
			}
			try
			{
				for (i = 0; i < setupMax && i < alarmInfo.playFolderList.Length; i++)
				{
					// Folder numbers are written as UInt16, unlike the enum values above, which
					// are narrowed to Byte.
					this.alarmPlaybackInfoInterface.set_AlarmPlayFolderNo(i, (UInt16)alarmInfo.playFolderList[i]);
				}
			}
			catch (Exception)
			{
				errorFlag = true;
			}

			// file name, extension
			if (alarmInfo.playFileNameList.Length > setupMax)
			{
				errorFlag = true;
			}
			try
			{
				for (i = 0; i < setupMax && i < alarmInfo.playFileNameList.Length; i++)
				{
					// Splits the file name at its last dot. Example: "A.B.WAV" gives targetName
					// "A.B" and ext "WAV". A name without a dot keeps the whole string as
					// targetName and an empty extension.
					string fullName = alarmInfo.playFileNameList[i];
					int lastDotIdx = -1;
					int dotIdx = -1;
					// Walks every dot in turn, so lastDotIdx ends at the index of the final dot,
					// or -1 if there is none.
					while ((dotIdx = fullName.IndexOf('.', dotIdx + 1)) != -1)
					{
						lastDotIdx = dotIdx;
					}
					string targetName = fullName;
					if (lastDotIdx != -1)
					{
						targetName = fullName.Substring(0, lastDotIdx);
					}
					// The name is limited to 8 bytes and the extension to 3. A part that had to be
					// cut sets errorFlag, but the cut text is still written to the slot.
					string name = this.GetSpecifyLengthString(targetName, 8);
					if (name.CompareTo(targetName) != 0)
					{
						errorFlag = true;
					}
					string ext = "";
					if (lastDotIdx != -1)
					{
						ext = fullName.Substring(lastDotIdx + 1);
					}
					string exName = this.GetSpecifyLengthString(ext, 3);
					// A non-empty name with an empty extension is also an error. An empty input
					// string gives an empty name and an empty extension with no error, and those
					// empty strings are written.
					if (exName.CompareTo(ext) != 0 || (name.Length > 0 && exName.Length == 0))
					{
						errorFlag = true;
					}
					this.alarmPlaybackInfoInterface.set_AlarmPlayFileName(i, name);
					this.alarmPlaybackInfoInterface.set_AlarmPlayFileExtension(i, exName);
				}
			}
			catch (Exception)
			{
				errorFlag = true;
			}
			
			if (errorFlag)
			{
				return false;
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// Cuts targetString to at most maxByteCount bytes under Encoding.Default without splitting
		/// a character. It adds each character's byte count and stops before the first character
		/// that would pass the limit. Example: "ABCDEFGHIJ" with limit 8 and one byte per character
		/// returns "ABCDEFGH"; a string already within the limit is returned unchanged.
		/// </summary>
		private string GetSpecifyLengthString(string targetString, UInt32 maxByteCount)
		{
			string retString = targetString;
			byte[] data = Encoding.Default.GetBytes(retString);
			if (data.Length > maxByteCount)
			{
				int numOfByte = 0;
				for (int i = 0; i < retString.Length; i++)
				{
					// Counts one character at a time, so a two-byte character is kept only when
					// both bytes fit. With 7 bytes used and a limit of 8, that character is
					// dropped and the result holds 7 bytes.
					int ret = Encoding.Default.GetByteCount(retString.ToCharArray(), i, 1);
					if ((numOfByte + ret) > maxByteCount)
					{
						retString = retString.Substring(0, i);
						break;
					}
					numOfByte += ret;
				}
			}
			return retString;
		}

		/// <summary>
		/// A Reset failure is reported as PropertyInputOutOfRange, as in every Reset method here;
		/// no event is raised for this group.
		/// </summary>
		public ResultCode ResetAlarmPlaybackInfo()
		{
			if (this.alarmPlaybackInfoInterface == null)
			{
				return ResultCode.AppErr_AnotherProcess;
			}

			try
			{
				this.alarmPlaybackInfoInterface.Reset();
			}
			catch (Exception)
			{
				return ResultCode.PropertyInputOutOfRange;
			}

			return ResultCode.SUCCESS;
		}
		#endregion

		#region VoiceGuidanceInformation
		/// <summary>
		/// Copies the five guidance properties as enums. The reads are not inside a try, so an
		/// exception from the interface reaches the caller, and voiceGuidance is already non-null
		/// by then.
		/// </summary>
		public ResultCode GetVoiceGuidanceInfo(out VoiceGuidanceInfo voiceGuidance)
		{
			voiceGuidance = null;

			if (this.voiceGuidanceInfoInterface == null)
			{
				return ResultCode.AppErr_AnotherProcess;
			}

			voiceGuidance = new VoiceGuidanceInfo();

			voiceGuidance.version = this.voiceGuidanceInfoInterface.Version;
			voiceGuidance.enable = (OnOffSetting)this.voiceGuidanceInfoInterface.VoiceGuidanceEnable;
			voiceGuidance.playMode = (PlaySpeedMode)this.voiceGuidanceInfoInterface.VoiceGuidancePlayMode;
			voiceGuidance.slowPlaySpeed = (PlaySpeed)this.voiceGuidanceInfoInterface.VoiceGuidSlowPlaySpeed;
			voiceGuidance.fastPlaySpeed = (PlaySpeed)this.voiceGuidanceInfoInterface.VoiceGuidFastPlaySpeed;
			voiceGuidance.volumeLevel = (VoiceGuidVolume)this.voiceGuidanceInfoInterface.VoiceGuidVolumeLevel;

			return ResultCode.SUCCESS;
		}

		public ResultCode SetVoiceGuidanceInfo(VoiceGuidanceInfo voiceGuidance)
		{
			return this.SetVoiceGuidanceInfo(voiceGuidance, UpdateOption.flush);
		}

		/// <summary>
		/// Same write-then-commit sequence as the other setters; no event is raised.
		/// </summary>
		public ResultCode SetVoiceGuidanceInfo(VoiceGuidanceInfo voiceGuidance, UpdateOption option)
		{
			if (voiceGuidance == null)
			{
				return ResultCode.CommandInvalid;
			}

			if (this.voiceGuidanceInfoInterface == null)
			{
				return ResultCode.AppErr_AnotherProcess;
			}

			bool retSetData = this.SetVoiceGuidanceInfoData(voiceGuidance);

			if (option == UpdateOption.set)
			{
				if (this.minozaInterface == null)
				{
					return ResultCode.AppErr_AnotherProcess;
				}

				try
				{
					this.voiceGuidanceInfoInterface.Set();
				}
				catch (Exception)
				{
					return ResultCode.PropertySetFailed;
				}

				if (!retSetData)
				{
					return ResultCode.PropertySetFailed;
				}

				return ResultCode.SUCCESS;
			}
			else
			{
				try
				{
					this.voiceGuidanceInfoInterface.Flush();
				}
				catch (Exception)
				{
					return ResultCode.PropertyFlushFailed;
				}

				if (!retSetData)
				{
					return ResultCode.PropertySetFailed;
				}

				return ResultCode.SUCCESS;
			}
		}

		/// <summary>
		/// Writes the five guidance values independently; the result is false if any assignment
		/// threw.
		/// </summary>
		private bool SetVoiceGuidanceInfoData(VoiceGuidanceInfo voiceGuidance)
		{
			bool retError = false;

			try
			{
				this.voiceGuidanceInfoInterface.VoiceGuidanceEnable = (Byte)voiceGuidance.enable;
			}
			catch (Exception)
			{
				retError = true;
			}

			try
			{
				this.voiceGuidanceInfoInterface.VoiceGuidancePlayMode = (Byte)voiceGuidance.playMode;
			}
			catch (Exception)
			{
				retError = true;
			}

			try
			{
				this.voiceGuidanceInfoInterface.VoiceGuidSlowPlaySpeed = (Byte)voiceGuidance.slowPlaySpeed;
			}
			catch (Exception)
			{
				retError = true;
			}

			try
			{
				this.voiceGuidanceInfoInterface.VoiceGuidFastPlaySpeed = (Byte)voiceGuidance.fastPlaySpeed;
			}
			catch (Exception)
			{
				retError = true;
			}

			try
			{
				this.voiceGuidanceInfoInterface.VoiceGuidVolumeLevel = (Byte)voiceGuidance.volumeLevel;
			}
			catch (Exception)
			{
				retError = true;
			}

			if (retError)
			{
				return false;
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// Resets only the guidance interface. A caller holding a VoiceGuidanceInfo must read it
		/// again to see the reset values.
		/// </summary>
		public ResultCode ResetVoiceGuidanceInfo()
		{
			if (this.voiceGuidanceInfoInterface == null)
			{
				return ResultCode.AppErr_AnotherProcess;
			}

			try
			{
				this.voiceGuidanceInfoInterface.Reset();
			}
			catch (Exception)
			{
				return ResultCode.PropertyInputOutOfRange;
			}

			return ResultCode.SUCCESS;
		}
		#endregion

		#region VoicePlaybackInformation
		/// <summary>
		/// Reads the voice playback settings. PlayMode is a 16-bit value: the IC_NONE_SETTING2
		/// marker becomes PlayMode.UnSupport, and other values are cast directly. Skip intervals
		/// are copied as raw numbers.
		/// </summary>
		public ResultCode GetVoicePlaybackInfo(out VoicePlaybackInfo voicePlayback)
		{
			voicePlayback = null;

			if (this.voicePlaybackInfoInterface == null)
			{
				return ResultCode.AppErr_AnotherProcess;
			}

			voicePlayback = new VoicePlaybackInfo();

			voicePlayback.version = this.voicePlaybackInfoInterface.Version;
			if (this.voicePlaybackInfoInterface.PlayMode == IC_NONE_SETTING2)
			{
				voicePlayback.voicePlayMode = PlayMode.UnSupport;
			}
			else
			{
				voicePlayback.voicePlayMode = (PlayMode)this.voicePlaybackInfoInterface.PlayMode;
			}
			voicePlayback.playSpeedMode = (PlaySpeedMode)this.voicePlaybackInfoInterface.PlaySpeedMode;
			voicePlayback.slowPlayMode = (PlaySpeed)this.voicePlaybackInfoInterface.SlowPlayMode;
			voicePlayback.fastPlayMode = (PlaySpeed)this.voicePlaybackInfoInterface.FastPlayMode;
			voicePlayback.backSkipInterval = this.voicePlaybackInfoInterface.BackSkipInterval;
			voicePlayback.setRewMode = (RewMode)this.voicePlaybackInfoInterface.RewMode;
			voicePlayback.forwardSkipInterval = this.voicePlaybackInfoInterface.ForwardSkipInterval;
			// MaxSkipInterval is returned to the caller, but SetVoicePlaybackInfoData never writes
			// it back.
			voicePlayback.maxSkipInterval = this.voicePlaybackInfoInterface.MaxSkipInterval;
			voicePlayback.skipIntervalMode = (SkipInterval)this.voicePlaybackInfoInterface.SkipIntervalMode;
			voicePlayback.noiseCancel = (NoiseCancelMode)this.voicePlaybackInfoInterface.NoiseCancelMode;
			voicePlayback.voiceFilter = (OnOffSetting)this.voicePlaybackInfoInterface.VoiceFilter;

			return ResultCode.SUCCESS;
		}

		public ResultCode SetVoicePlaybackInfo(VoicePlaybackInfo voicePlayback)
		{
			return this.SetVoicePlaybackInfo(voicePlayback, UpdateOption.flush);
		}

		public ResultCode SetVoicePlaybackInfo(VoicePlaybackInfo voicePlayback, UpdateOption option)
		{
			if (voicePlayback == null)
			{
				return ResultCode.CommandInvalid;
			}

			if (this.voicePlaybackInfoInterface == null)
			{
				return ResultCode.AppErr_AnotherProcess;
			}

			bool retSetData = this.SetVoicePlaybackInfoData(voicePlayback);

			if (option == UpdateOption.set)
			{
				if (this.minozaInterface == null)
				{
					return ResultCode.AppErr_AnotherProcess;
				}

				try
				{
					this.voicePlaybackInfoInterface.Set();
				}
				catch (Exception)
				{
					return ResultCode.PropertySetFailed;
				}

				if (!retSetData)
				{
					return ResultCode.PropertySetFailed;
				}

				return ResultCode.SUCCESS;
			}
			else
			{
				try
				{
					this.voicePlaybackInfoInterface.Flush();
				}
				catch (Exception)
				{
					return ResultCode.PropertyFlushFailed;
				}

				if (!retSetData)
				{
					return ResultCode.PropertySetFailed;
				}

				return ResultCode.SUCCESS;
			}
		}

		/// <summary>
		/// Writes voice playback fields in a fixed order that depends on the requested values and
		/// on the model's skip support. Noise cancel and voice filter are written near the start
		/// when they are Off, and at the very end when they have any other value.
		/// </summary>
		private bool SetVoicePlaybackInfoData(VoicePlaybackInfo voicePlayback)
		{
			bool retError = false;

			// 機種情報取得
			PlaybackSupportInfo supportInfo = null;
			// supportInfo from RecorderInformation decides below whether back and forward skipping
			// are written as a mode, as an interval, or not at all.
			this.recorderInformationClass.GetPlaybackSupportInfo(out supportInfo);

			// Off is applied first, before the play mode and skip fields. The non-Off case is
			// handled by the matching block at the end, so only one of the two blocks runs for a
			// given value.
			if (voicePlayback.noiseCancel == NoiseCancelMode.Off)
			{
				try
				{
					this.voicePlaybackInfoInterface.NoiseCancelMode = (Byte)voicePlayback.noiseCancel;
				}
				catch (Exception)
				{
					retError = true;
				}
			}

			if (voicePlayback.voiceFilter == OnOffSetting.Off)
			{
				try
				{
					this.voicePlaybackInfoInterface.VoiceFilter = (Byte)voicePlayback.voiceFilter;
				}
				catch (Exception)
				{
					retError = true;
				}
			}

			try
			{
				// Mirror of the getter: PlayMode.UnSupport is stored as IC_NONE_SETTING2 rather
				// than as its enum value.
				if (voicePlayback.voicePlayMode == PlayMode.UnSupport)
				{
					this.voicePlaybackInfoInterface.PlayMode = IC_NONE_SETTING2;
				}
				else
				{
					this.voicePlaybackInfoInterface.PlayMode = (UInt16)voicePlayback.voicePlayMode;
				}
			}
			catch (Exception)
			{
				retError = true;
			}

			try
			{
				this.voicePlaybackInfoInterface.PlaySpeedMode = (Byte)voicePlayback.playSpeedMode;
			}
			catch (Exception)
			{
				retError = true;
			}

			try
			{
				this.voicePlaybackInfoInterface.SlowPlayMode = (Byte)voicePlayback.slowPlayMode;
			}
			catch (Exception)
			{
				retError = true;
			}

			try
			{
				this.voicePlaybackInfoInterface.FastPlayMode = (Byte)voicePlayback.fastPlayMode;
			}
			catch (Exception)
			{
				retError = true;
			}
			
			// There are three cases. Support equal to IC_NONE_SETTING2 writes RewMode, support
			// equal to IC_NONE_SETTING writes nothing, and any other support value writes
			// BackSkipInterval. The forward direction below follows the same pattern with
			// SkipIntervalMode and ForwardSkipInterval.
			if (supportInfo.backSkipSetting == IC_NONE_SETTING2)
			{
				try
				{
					this.voicePlaybackInfoInterface.RewMode = (Byte)voicePlayback.setRewMode;
				}
				catch (Exception)
				{
					retError = true;
				}
			}
			else if (supportInfo.backSkipSetting != IC_NONE_SETTING)
			{
				try
				{
					this.voicePlaybackInfoInterface.BackSkipInterval = voicePlayback.backSkipInterval;
				}
				catch (Exception)
				{
					retError = true;
				}
			}

			if (supportInfo.forwardSkipSetting == IC_NONE_SETTING2)
			{
				try
				{
					this.voicePlaybackInfoInterface.SkipIntervalMode = (Byte)voicePlayback.skipIntervalMode;
				}
				catch (Exception)
				{
					retError = true;
				}
			}
			else if (supportInfo.forwardSkipSetting != IC_NONE_SETTING)
			{
				try
				{
					this.voicePlaybackInfoInterface.ForwardSkipInterval = voicePlayback.forwardSkipInterval;
				}
				catch (Exception)
				{
					retError = true;
				}
			}

			// Second half of the split write: non-Off noise cancel and voice filter values go out
			// after every other playback field.
			if (voicePlayback.noiseCancel != NoiseCancelMode.Off)
			{
				try
				{
					this.voicePlaybackInfoInterface.NoiseCancelMode = (Byte)voicePlayback.noiseCancel;
				}
				catch (Exception)
				{
					retError = true;
				}
			}

			if (voicePlayback.voiceFilter != OnOffSetting.Off)
			{
				try
				{
					this.voicePlaybackInfoInterface.VoiceFilter = (Byte)voicePlayback.voiceFilter;
				}
				catch (Exception)
				{
					retError = true;
				}
			}

			if (retError)
			{
				return false;
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// Reset does not consult RecorderInformation; the interface chooses the reset values.
		/// </summary>
		public ResultCode ResetVoicePlaybackInfo()
		{
			if (this.voicePlaybackInfoInterface == null)
			{
				return ResultCode.AppErr_AnotherProcess;
			}

			try
			{
				this.voicePlaybackInfoInterface.Reset();
			}
			catch (Exception)
			{
				return ResultCode.PropertyInputOutOfRange;
			}

			return ResultCode.SUCCESS;
		}
		#endregion

		#region VoiceRecordInformation
		/// <summary>
		/// Copies recording settings as enums. DvmSetting is read at every interface version, while
		/// SetVoiceRecordInfoData writes it only at version 210 and above.
		/// </summary>
		public ResultCode GetVoiceRecordInfo(out VoiceRecordInfo voiceRecord)
		{
			voiceRecord = null;

			if (this.voiceRecordInfoInterface == null)
			{
				return ResultCode.AppErr_AnotherProcess;
			}

			voiceRecord = new VoiceRecordInfo();

			voiceRecord.version = this.voiceRecordInfoInterface.Version;
			voiceRecord.voiceRecMode = (RecMode)this.voiceRecordInfoInterface.RecMode;
			voiceRecord.recSensitivity = (RecSensitivity)this.voiceRecordInfoInterface.RecSensitivity;
			voiceRecord.vcvaMode = (OnOffSetting)this.voiceRecordInfoInterface.VcvaMode;
			voiceRecord.windFilter = (OnOffSetting)this.voiceRecordInfoInterface.WindFilter;
			voiceRecord.dvm = (DVMSetting)this.voiceRecordInfoInterface.DvmSetting;

			return ResultCode.SUCCESS;
		}

		public ResultCode SetVoiceRecordInfo(VoiceRecordInfo voiceRecord)
		{
			return this.SetVoiceRecordInfo(voiceRecord, UpdateOption.flush);
		}

		public ResultCode SetVoiceRecordInfo(VoiceRecordInfo voiceRecord, UpdateOption option)
		{
			if (voiceRecord == null)
			{
				return ResultCode.CommandInvalid;
			}

			if (this.voiceRecordInfoInterface == null)
			{
				return ResultCode.AppErr_AnotherProcess;
			}

			bool retSetData = this.SetVoiceRecordInfoData(voiceRecord);

			if (option == UpdateOption.set)
			{
				if (this.minozaInterface == null)
				{
					return ResultCode.AppErr_AnotherProcess;
				}

				try
				{
					this.voiceRecordInfoInterface.Set();
				}
				catch (Exception)
				{
					return ResultCode.PropertySetFailed;
				}

				if (!retSetData)
				{
					return ResultCode.PropertySetFailed;
				}

				return ResultCode.SUCCESS;
			}
			else
			{
				try
				{
					this.voiceRecordInfoInterface.Flush();
				}
				catch (Exception)
				{
					return ResultCode.PropertyFlushFailed;
				}

				if (!retSetData)
				{
					return ResultCode.PropertySetFailed;
				}

				return ResultCode.SUCCESS;
			}
		}

		/// <summary>
		/// Writes the four recording fields that every version takes, then DvmSetting when the
		/// version allows it. Each write is independent of the others.
		/// </summary>
		private bool SetVoiceRecordInfoData(VoiceRecordInfo voiceRecord)
		{
			bool retError = false;

			try
			{
				this.voiceRecordInfoInterface.RecMode = (Byte)voiceRecord.voiceRecMode;
			}
			catch (Exception)
			{
				retError = true;
			}

			try
			{
				this.voiceRecordInfoInterface.RecSensitivity = (Byte)voiceRecord.recSensitivity;
			}
			catch (Exception)
			{
				retError = true;
			}

			try
			{
				this.voiceRecordInfoInterface.VcvaMode = (Byte)voiceRecord.vcvaMode;
			}
			catch (Exception)
			{
				retError = true;
			}

			try
			{
				this.voiceRecordInfoInterface.WindFilter = (Byte)voiceRecord.windFilter;
			}
			catch (Exception)
			{
				retError = true;
			}

			// Below version 210, the requested dvm value is ignored and does not count as an
			// error.
			if (this.voiceRecordInfoInterface.Version >= 210)
			{
				try
				{
					this.voiceRecordInfoInterface.DvmSetting = (Byte)voiceRecord.dvm;
				}
				catch (Exception)
				{
					retError = true;
				}
			}

			if (retError)
			{
				return false;
			}
			else
			{
				return true;
			}
		}

		public ResultCode ResetVoiceRecordInfo()
		{
			if (this.voiceRecordInfoInterface == null)
			{
				return ResultCode.AppErr_AnotherProcess;
			}

			try
			{
				this.voiceRecordInfoInterface.Reset();
			}
			catch (Exception)
			{
				return ResultCode.PropertyInputOutOfRange;
			}

			return ResultCode.SUCCESS;
		}
		#endregion

		#region VoiceDispInformation
		/// <summary>
		/// Casts DispModePlay and DispModeRec bytes to enums without checking them against the
		/// model's supported-mode lists.
		/// </summary>
		public ResultCode GetVoiceDisplayInfo(out VoiceDisplayInfo voiceDisplay)
		{
			voiceDisplay = null;

			if (this.voiceDispInfoInterface == null)
			{
				return ResultCode.AppErr_AnotherProcess;
			}

			voiceDisplay = new VoiceDisplayInfo();

			voiceDisplay.version = this.voiceDispInfoInterface.Version;
			voiceDisplay.modePlay = (DispModePlay)this.voiceDispInfoInterface.DispModePlay;
			voiceDisplay.modeRec = (DispModeRec)this.voiceDispInfoInterface.DispModeRec;

			return ResultCode.SUCCESS;
		}

		public ResultCode SetVoiceDisplayInfo(VoiceDisplayInfo voiceDisplay)
		{
			return this.SetVoiceDisplayInfo(voiceDisplay, UpdateOption.flush);
		}

		public ResultCode SetVoiceDisplayInfo(VoiceDisplayInfo voiceDisplay, UpdateOption option)
		{
			if (voiceDisplay == null)
			{
				return ResultCode.CommandInvalid;
			}

			if (this.voiceDispInfoInterface == null)
			{
				return ResultCode.AppErr_AnotherProcess;
			}

			bool retSetData = this.SetVoiceDisplayInfoData(voiceDisplay);

			if (option == UpdateOption.set)
			{
				if (this.minozaInterface == null)
				{
					return ResultCode.AppErr_AnotherProcess;
				}

				try
				{
					this.voiceDispInfoInterface.Set();
				}
				catch (Exception)
				{
					return ResultCode.PropertySetFailed;
				}

				if (!retSetData)
				{
					return ResultCode.PropertySetFailed;
				}

				return ResultCode.SUCCESS;
			}
			else
			{
				try
				{
					this.voiceDispInfoInterface.Flush();
				}
				catch (Exception)
				{
					return ResultCode.PropertyFlushFailed;
				}

				if (!retSetData)
				{
					return ResultCode.PropertySetFailed;
				}

				return ResultCode.SUCCESS;
			}
		}

		/// <summary>
		/// Writes the play and record display modes only when they appear in the lists built from
		/// RecorderInformation. When a list cannot be built, the value is written without
		/// validation. When the list exists and lacks the value, the write is skipped and the
		/// result is false.
		/// </summary>
		private bool SetVoiceDisplayInfoData(VoiceDisplayInfo voiceDisplay)
		{
			bool retError = false;

			// make valid value list and confirm set value.
			DispModePlay[] playList = null;
			bool ret = this.GetEnableDisplayModePlay(out playList);
			if (ret == true)
			{
				ret = this.FindDisplayModePlay(playList, voiceDisplay.modePlay);
			}
			else
			{
				// No list is available when the display interface or RecorderInformation is
				// missing or the support query fails, and the value is then accepted.
				ret = true;
			}
			if (ret == true)
			{
				try
				{
					this.voiceDispInfoInterface.DispModePlay = (Byte)voiceDisplay.modePlay;
				}
				catch (Exception)
				{
					retError = true;
				}
			}
			else
			{
				retError = true;
			}

			// make valid value list and confirm set value.
			DispModeRec[] recList = null;
			ret = this.GetEnableDisplayModeRec(out recList);
			if (ret == true)
			{
				ret = this.FindDisplayModeRec(recList, voiceDisplay.modeRec);
			}
			else
			{
				ret = true;
			}
			if (ret == true)
			{
				try
				{
					this.voiceDispInfoInterface.DispModeRec = (Byte)voiceDisplay.modeRec;
				}
				catch (Exception)
				{
					retError = true;
				}
			}
			else
			{
				retError = true;
			}
			
			if (retError)
			{
				return false;
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// Linear search; both a null list and an empty list return false.
		/// </summary>
		private bool FindDisplayModePlay(DispModePlay[] displayModePlayList, DispModePlay modePlay)
		{
			if (displayModePlayList == null)
			{
				return false;
			}

			bool retResult = false;
			for (int i = 0; i < displayModePlayList.Length; i++)
			{
				if (displayModePlayList[i] == modePlay)
				{
					retResult = true;
					break;
				}
			}
			return retResult;
		}

		/// <summary>
		/// Same search for record display modes, with the same null and empty results.
		/// </summary>
		private bool FindDisplayModeRec(DispModeRec[] displayModeRecList, DispModeRec modeRec)
		{
			if (displayModeRecList == null)
			{
				return false;
			}

			bool retResult = false;
			for (int i = 0; i < displayModeRecList.Length; i++)
			{
				if (displayModeRecList[i] == modeRec)
				{
					retResult = true;
					break;
				}
			}
			return retResult;
		}

		/// <summary>
		/// Builds the play display modes the model supports from the voicePlay bitmask of
		/// DisplaySupportInfo. Returns false with a null list when the display interface,
		/// RecorderInformation or the support query is unavailable. If voicePlay is 0, the list
		/// holds only UnSupport.
		/// </summary>
		public bool GetEnableDisplayModePlay(out DispModePlay[] displayModePlayList)
		{
			displayModePlayList = null;

			if (this.voiceDispInfoInterface == null)
			{
				return false;
			}

			if (this.recorderInformationClass == null)
			{
				return false;
			}

			DisplaySupportInfo supportInfo;
			ResultCode ret = this.recorderInformationClass.GetDisplaySupportInfo(out supportInfo);
			if (ret != ResultCode.SUCCESS)
			{
				return false;
			}

			List<DispModePlay> dataList = new List<DispModePlay>();
			if (supportInfo.voicePlay == 0)
			{
				dataList.Add(DispModePlay.UnSupport);
			}
			else
			{
				// Bits 12 to 14 are never tested, so a mask with only those bits set gives an
				// empty list.
				bool downFlag = false;
				// Bit 15 adds no mode of its own; it adds the Down variant right after each
				// supported mode.
				if ((supportInfo.voicePlay & (1 << 15)) > 0) downFlag = true;

				// The list order follows these checks, not bit order: bit 8 first, then bits 2, 3,
				// 0, 5, 7, 6, 9, 1, 4, 11 and 10. Example: voicePlay with bits 15, 2 and 0 set
				// gives FileLength, DownFileLength, PlaybackTime, DownPlaybackTime.
				if ((supportInfo.voicePlay & (1 << 8)) > 0)
				{
					dataList.Add(DispModePlay.Comment);
					if (downFlag) dataList.Add(DispModePlay.DownComment);
				}
				if ((supportInfo.voicePlay & (1 << 2)) > 0)
				{
					dataList.Add(DispModePlay.FileLength);
					if (downFlag) dataList.Add(DispModePlay.DownFileLength);
				}
				if ((supportInfo.voicePlay & (1 << 3)) > 0)
				{
					dataList.Add(DispModePlay.FileName);
					if (downFlag) dataList.Add(DispModePlay.DownFileName);
				}
				if ((supportInfo.voicePlay & (1 << 0)) > 0)
				{
					dataList.Add(DispModePlay.PlaybackTime);
					if (downFlag) dataList.Add(DispModePlay.DownPlaybackTime);
				}
				if ((supportInfo.voicePlay & (1 << 5)) > 0)
				{
					dataList.Add(DispModePlay.RecDate);
					if (downFlag) dataList.Add(DispModePlay.DownRecDate);
				}
				if ((supportInfo.voicePlay & (1 << 7)) > 0)
				{
					dataList.Add(DispModePlay.RecDateTime);
					if (downFlag) dataList.Add(DispModePlay.DownRecDateTime);
				}
				if ((supportInfo.voicePlay & (1 << 6)) > 0)
				{
					dataList.Add(DispModePlay.RecTime);
					if (downFlag) dataList.Add(DispModePlay.DownRecTime);
				}
				if ((supportInfo.voicePlay & (1 << 9)) > 0)
				{
					dataList.Add(DispModePlay.RemainingRecordingTime);
					if (downFlag) dataList.Add(DispModePlay.DownRemainingRecordingTime);
				}
				if ((supportInfo.voicePlay & (1 << 1)) > 0)
				{
					dataList.Add(DispModePlay.SeekBar);
					if (downFlag) dataList.Add(DispModePlay.DownSeekBar);
				}
				if ((supportInfo.voicePlay & (1 << 4)) > 0)
				{
					dataList.Add(DispModePlay.TagInfo);
					if (downFlag) dataList.Add(DispModePlay.DownTagInfo);
				}
				if ((supportInfo.voicePlay & (1 << 11)) > 0)
				{
					dataList.Add(DispModePlay.TIME);
					if (downFlag) dataList.Add(DispModePlay.DownTIME);
				}
				if ((supportInfo.voicePlay & (1 << 10)) > 0)
				{
					dataList.Add(DispModePlay.Worktype);
					if (downFlag) dataList.Add(DispModePlay.DownWorktype);
				}
			}


			displayModePlayList = dataList.ToArray();
			return true;
		}

		/// <summary>
		/// Same approach for record display modes, using bits 0 to 3 of voiceRec in bit order and
		/// with no Down variants. Example: voiceRec 5 (bits 0 and 2) gives LevelMeter and
		/// RecordingTime, and 0 gives a list holding only UnSupport.
		/// </summary>
		public bool GetEnableDisplayModeRec(out DispModeRec[] displayModeRecList)
		{
			displayModeRecList = null;

			if (this.voiceDispInfoInterface == null)
			{
				return false;
			}

			if (this.recorderInformationClass == null)
			{
				return false;
			}

			DisplaySupportInfo supportInfo;
			ResultCode ret = this.recorderInformationClass.GetDisplaySupportInfo(out supportInfo);
			if (ret != ResultCode.SUCCESS)
			{
				return false;
			}

			List<DispModeRec> dataList = new List<DispModeRec>();
			if (supportInfo.voiceRec == 0)
			{
				dataList.Add(DispModeRec.UnSupport);
			}
			else
			{
				if ((supportInfo.voiceRec & (1 << 0)) > 0)
				{
					dataList.Add(DispModeRec.LevelMeter);
				}
				if ((supportInfo.voiceRec & (1 << 1)) > 0)
				{
					dataList.Add(DispModeRec.MemoryBar);
				}
				if ((supportInfo.voiceRec & (1 << 2)) > 0)
				{
					dataList.Add(DispModeRec.RecordingTime);
				}
				if ((supportInfo.voiceRec & (1 << 3)) > 0)
				{
					dataList.Add(DispModeRec.RemainingRecordingTime);
				}
			}

			displayModeRecList = dataList.ToArray();
			return true;
		}

		public ResultCode ResetVoiceDisplayInfo()
		{
			if (this.voiceDispInfoInterface == null)
			{
				return ResultCode.AppErr_AnotherProcess;
			}

			try
			{
				this.voiceDispInfoInterface.Reset();
			}
			catch (Exception)
			{
				return ResultCode.PropertyInputOutOfRange;
			}

			return ResultCode.SUCCESS;
		}
		#endregion

		#region TimerRecordingInformation
		/// <summary>
		/// Reads NumOfMaxTimerRecSetup timer slots into seven parallel arrays, using the same
		/// per-property try/finally pattern as GetAlarmPlaybackInfo. A short array together with
		/// GetPropertyFailed marks a failed read.
		/// </summary>
		public ResultCode GetTimerRecordingInfo(out TimerRecordingInfo timerRecord)
		{
			timerRecord = null;

			if (this.timerRecordingInfoInterface == null)
			{
				return ResultCode.AppErr_AnotherProcess;
			}

			timerRecord = new TimerRecordingInfo();

			// データ取得エラーフラグ
			bool errorFlag = false;

			timerRecord.version = this.timerRecordingInfoInterface.Version;
			timerRecord.maxTimer = this.timerRecordingInfoInterface.NumOfMaxTimerRecSetup;
			UInt16 i = 0;

			// enable
			List<OnOffSetting> enbList = new List<OnOffSetting>();
			try
			{
				for (i = 0; i < timerRecord.maxTimer; i++)
				{
					OnOffSetting enb = (OnOffSetting)this.timerRecordingInfoInterface.get_TimerEnable(i);
					enbList.Add(enb);
				}
			}
			catch (Exception)
			{
				errorFlag = true;
			}
			finally
			{
				timerRecord.enableList = enbList.ToArray();
			}

			// schedule
			List<Schedule> schedList = new List<Schedule>();
			try
			{
				for (i = 0; i < timerRecord.maxTimer; i++)
				{
					Schedule sched = (Schedule)this.timerRecordingInfoInterface.get_TimerSchedule(i);
					schedList.Add(sched);
				}
			}
			catch (Exception)
			{
				errorFlag = true;
			}
			finally
			{
				timerRecord.timerScheduleList = schedList.ToArray();
			}

			//start time
			List<DateTime> startList = new List<DateTime>();
			try
			{
				for (i = 0; i < timerRecord.maxTimer; i++)
				{
					// Start and stop times come back from the interface as DateTime values and are
					// stored as they are.
					DateTime start = this.timerRecordingInfoInterface.get_RecordStartTime(i);
					startList.Add(start);
				}
			}
			catch (Exception)
			{
				errorFlag = true;
			}
			finally
			{
				timerRecord.startTimeList = startList.ToArray();
			}

			//stop time
			List<DateTime> stopList = new List<DateTime>();
			try
			{
				for (i = 0; i < timerRecord.maxTimer; i++)
				{
					DateTime stop = this.timerRecordingInfoInterface.get_RecordStopTime(i);
					stopList.Add(stop);
				}
			}
			catch (Exception)
			{
				errorFlag = true;
			}
			finally
			{
				timerRecord.stopTimeList = stopList.ToArray();
			}

			//mode
			List<RecMode> modeList = new List<RecMode>();
			try
			{
				for (i = 0; i < timerRecord.maxTimer; i++)
				{
					RecMode mode = (RecMode)this.timerRecordingInfoInterface.get_RecordMode(i);
					modeList.Add(mode);
				}
			}
			catch (Exception)
			{
				errorFlag = true;
			}
			finally
			{
				timerRecord.recordModeList = modeList.ToArray();
			}

			// sensitivity
			List<RecSensitivity> sensitivityList = new List<RecSensitivity>();
			try
			{
				for (i = 0; i < timerRecord.maxTimer; i++)
				{
					RecSensitivity sensitivity = (RecSensitivity)this.timerRecordingInfoInterface.get_RecordSensitivity(i);
					sensitivityList.Add(sensitivity);
				}
			}
			catch (Exception)
			{
				errorFlag = true;
			}
			finally
			{
				timerRecord.recSensitivityList = sensitivityList.ToArray();
			}

			// rec folder no
			List<DeviceVoiceFolderNo> folderNoList = new List<DeviceVoiceFolderNo>();
			try
			{
				for (i = 0; i < timerRecord.maxTimer; i++)
				{
					DeviceVoiceFolderNo folderNo = (DeviceVoiceFolderNo)this.timerRecordingInfoInterface.get_TimerRecFolderNo(i);
					folderNoList.Add(folderNo);
				}
			}
			catch (Exception)
			{
				errorFlag = true;
			}
			finally
			{
				timerRecord.folderNoList = folderNoList.ToArray();
			}

			if (errorFlag)
			{
				return ResultCode.GetPropertyFailed;
			}

			return ResultCode.SUCCESS;
		}

		public ResultCode SetTimerRecordingInfo(TimerRecordingInfo timerRecord)
		{
			return this.SetTimerRecordingInfo(timerRecord, UpdateOption.flush);
		}

		/// <summary>
		/// Same write-then-commit sequence as the alarm setter; field errors are reported only
		/// after a successful commit.
		/// </summary>
		public ResultCode SetTimerRecordingInfo(TimerRecordingInfo timerRecord, UpdateOption option)
		{
			if (timerRecord == null)
			{
				return ResultCode.CommandInvalid;
			}

			if (this.timerRecordingInfoInterface == null)
			{
				return ResultCode.AppErr_AnotherProcess;
			}

			bool retSetData = this.SetTimerRecordingInfoData(timerRecord);

			if (option == UpdateOption.set)
			{
				if (this.minozaInterface == null)
				{
					return ResultCode.AppErr_AnotherProcess;
				}

				try
				{
					this.timerRecordingInfoInterface.Set();
				}
				catch (Exception)
				{
					return ResultCode.PropertySetFailed;
				}

				if (!retSetData)
				{
					return ResultCode.PropertySetFailed;
				}

				return ResultCode.SUCCESS;
			}
			else
			{
				try
				{
					this.timerRecordingInfoInterface.Flush();
				}
				catch (Exception)
				{
					return ResultCode.PropertyFlushFailed;
				}

				if (!retSetData)
				{
					return ResultCode.PropertySetFailed;
				}

				return ResultCode.SUCCESS;
			}
		}

		/// <summary>
		/// Writes each timer array up to NumOfMaxTimerRecSetup slots, with the same length rule as
		/// the alarm writer. Extra entries are dropped and flagged, and shorter arrays leave the
		/// remaining slots untouched.
		/// </summary>
		private bool SetTimerRecordingInfoData(TimerRecordingInfo timerRecord)
		{
			// データセットエラーフラグ
			bool errorFlag = false;

			// setup max count
			UInt16 setupMax = 0;
			setupMax = this.timerRecordingInfoInterface.NumOfMaxTimerRecSetup;

			if (timerRecord.enableList.Length > setupMax)
			{
				errorFlag = true;
			}

			UInt16 i = 0;

			// enable
			try
			{
				for (i = 0; i < setupMax && i < timerRecord.enableList.Length; i++)
				{
					this.timerRecordingInfoInterface.set_TimerEnable(i, (Byte)timerRecord.enableList[i]);
				}
			}
			catch (Exception)
			{
				errorFlag = true;
			}

			// schedule
			if (timerRecord.timerScheduleList.Length > setupMax)
			{
				errorFlag = true;
			}
			try
			{
				for (i = 0; i < setupMax && i < timerRecord.timerScheduleList.Length; i++)
				{
					this.timerRecordingInfoInterface.set_TimerSchedule(i, (Byte)timerRecord.timerScheduleList[i]);
				}
			}
			catch (Exception)
			{
				errorFlag = true;
			}

			// start time
			if (timerRecord.startTimeList.Length > setupMax)
			{
				errorFlag = true;
			}
			try
			{
				for (i = 0; i < setupMax && i < timerRecord.startTimeList.Length; i++)
				{
					this.timerRecordingInfoInterface.set_RecordStartTime(i, timerRecord.startTimeList[i]);
				}
			}
			catch (Exception)
			{
				errorFlag = true;
			}

			//stop time
			if (timerRecord.stopTimeList.Length > setupMax)
			{
				errorFlag = true;
			}
			try
			{
				for (i = 0; i < setupMax && i < timerRecord.stopTimeList.Length; i++)
				{
					this.timerRecordingInfoInterface.set_RecordStopTime(i, timerRecord.stopTimeList[i]);
				}
			}
			catch (Exception)
			{
				errorFlag = true;
			}

			//mode
			if (timerRecord.recordModeList.Length > setupMax)
			{
				errorFlag = true;
			}
			try
			{
				for (i = 0; i < setupMax && i < timerRecord.recordModeList.Length; i++)
				{
					this.timerRecordingInfoInterface.set_RecordMode(i, (Byte)timerRecord.recordModeList[i]);
				}
			}
			catch (Exception)
			{
				errorFlag = true;
			}

			// sensitivity
			if (timerRecord.recSensitivityList.Length > setupMax)
			{
				errorFlag = true;
			}
			try
			{
				for (i = 0; i < setupMax && i < timerRecord.recSensitivityList.Length; i++)
				{
					this.timerRecordingInfoInterface.set_RecordSensitivity(i, (Byte)timerRecord.recSensitivityList[i]);
				}
			}
			catch (Exception)
			{
				errorFlag = true;
			}

			// rec folder no
			if (timerRecord.folderNoList.Length > setupMax)
			{
				errorFlag = true;
			}
			try
			{
				for (i = 0; i < setupMax && i < timerRecord.folderNoList.Length; i++)
				{
					// Folder numbers go out as UInt16; the other per-slot values go out as Byte or
					// DateTime.
					this.timerRecordingInfoInterface.set_TimerRecFolderNo(i, (UInt16)timerRecord.folderNoList[i]);
				}
			}
			catch (Exception)
			{
				errorFlag = true;
			}

			if (errorFlag)
			{
				return false;
			}
			else
			{
				return true;
			}
		}

		public ResultCode ResetTimerRecordingInfo()
		{
			if (this.timerRecordingInfoInterface == null)
			{
				return ResultCode.AppErr_AnotherProcess;
			}

			try
			{
				this.timerRecordingInfoInterface.Reset();
			}
			catch (Exception)
			{
				return ResultCode.PropertyInputOutOfRange;
			}

			return ResultCode.SUCCESS;
		}
		#endregion

		#region MusicPlaybackInformation
		/// <summary>
		/// Reads music playback settings, using the same IC_NONE_SETTING2 mapping for PlayMode as
		/// voice playback. The equalizer and wow loops read as many entries as the arrays of the
		/// new MusicPlaybackInfo hold, so that type sets how many values are fetched.
		/// </summary>
		public ResultCode GetMusicPlaybackInfo(out MusicPlaybackInfo musicPlayback)
		{
			musicPlayback = null;

			if (this.musicPlaybackInfoInterface == null)
			{
				return ResultCode.AppErr_AnotherProcess;
			}

			musicPlayback = new MusicPlaybackInfo();

			musicPlayback.version = this.musicPlaybackInfoInterface.Version;
			if (this.musicPlaybackInfoInterface.PlayMode == IC_NONE_SETTING2)
			{
				musicPlayback.musicPlayMode = PlayMode.UnSupport;
			}
			else
			{
				musicPlayback.musicPlayMode = (PlayMode)this.musicPlaybackInfoInterface.PlayMode;
			}
			musicPlayback.randomMode = (OnOffSetting)this.musicPlaybackInfoInterface.RandomMode;
			musicPlayback.equalizerMode = (EqualizerMode)this.musicPlaybackInfoInterface.EqualizerMode;
			
			int i;
			for (i = 0; i < musicPlayback.equalizerSettingList.Length; i++)
			{
				// Indices are passed as uint to match the interop parameter type.
				Byte eqSet = this.musicPlaybackInfoInterface.get_EqualizerSetting((uint)i);
				musicPlayback.equalizerSettingList[i] = (Byte)eqSet;
			}
			for (i = 0; i < musicPlayback.wowParamList.Length; i++)
			{
				WowParameter param = (WowParameter)this.musicPlaybackInfoInterface.get_WowParameter((uint)i);
				musicPlayback.wowParamList[i] = param;
			}
			musicPlayback.euphony = (EuphonySetting)this.musicPlaybackInfoInterface.EuphonySetting;

			return ResultCode.SUCCESS;
		}

		public ResultCode SetMusicPlaybackInfo(MusicPlaybackInfo musicPlayback)
		{
			return this.SetMusicPlaybackInfo(musicPlayback, UpdateOption.flush);
		}
		
		public ResultCode SetMusicPlaybackInfo(MusicPlaybackInfo musicPlayback, UpdateOption option)
		{
			if (musicPlayback == null)
			{
				return ResultCode.CommandInvalid;
			}

			if (this.musicPlaybackInfoInterface == null)
			{
				return ResultCode.AppErr_AnotherProcess;
			}

			bool retSetData = this.SetMusicPlaybackInfoData(musicPlayback);

			if (option == UpdateOption.set)
			{
				if (this.minozaInterface == null)
				{
					return ResultCode.AppErr_AnotherProcess;
				}

				try
				{
					this.musicPlaybackInfoInterface.Set();
				}
				catch (Exception)
				{
					return ResultCode.PropertySetFailed;
				}

				if (!retSetData)
				{
					return ResultCode.PropertySetFailed;
				}

				return ResultCode.SUCCESS;
			}
			else
			{
				try
				{
					this.musicPlaybackInfoInterface.Flush();
				}
				catch (Exception)
				{
					return ResultCode.PropertyFlushFailed;
				}

				if (!retSetData)
				{
					return ResultCode.PropertySetFailed;
				}

				return ResultCode.SUCCESS;
			}
		}

		/// <summary>
		/// Writes music settings in a value-dependent order. First come play mode and random mode,
		/// then euphony and equalizer mode if they are Off, then the wow parameters, then euphony
		/// and equalizer mode if they are not Off, and last the equalizer band values.
		/// </summary>
		private bool SetMusicPlaybackInfoData(MusicPlaybackInfo musicPlayback)
		{
			bool retError = false;

			try
			{
				if (musicPlayback.musicPlayMode == PlayMode.UnSupport)
				{
					this.musicPlaybackInfoInterface.PlayMode = IC_NONE_SETTING2;
				}
				else
				{
					this.musicPlaybackInfoInterface.PlayMode = (UInt16)musicPlayback.musicPlayMode;
				}
			}
			catch (Exception)
			{
				retError = true;
			}

			try
			{
				this.musicPlaybackInfoInterface.RandomMode = (Byte)musicPlayback.randomMode;
			}
			catch (Exception)
			{
				retError = true;
			}

			// Euphony is written only for interface version 210 and above; below that, the
			// requested value is ignored without counting as an error.
			if ((this.musicPlaybackInfoInterface.Version >= 210) && (musicPlayback.euphony == EuphonySetting.Off))
			{
				try
				{
					this.musicPlaybackInfoInterface.EuphonySetting = (Byte)musicPlayback.euphony;
				}
				catch (Exception)
				{
					retError = true;
				}
			}

			if (musicPlayback.equalizerMode == EqualizerMode.Off)
			{
				try
				{
					this.musicPlaybackInfoInterface.EqualizerMode = (Byte)musicPlayback.equalizerMode;
				}
				catch (Exception)
				{
					retError = true;
				}
			}

			int i;
			try
			{
				// Every wow entry is written from index 0. A throw stops the remaining entries but
				// not the steps after this loop.
				for (i = 0; i < musicPlayback.wowParamList.Length; i++)
				{
					this.musicPlaybackInfoInterface.set_WowParameter((uint)i, (Byte)musicPlayback.wowParamList[i]);
				}
			}
			catch (Exception)
			{
				retError = true;
			}

			if ((this.musicPlaybackInfoInterface.Version >= 210) && (musicPlayback.euphony != EuphonySetting.Off))
			{
				try
				{
					this.musicPlaybackInfoInterface.EuphonySetting = (Byte)musicPlayback.euphony;
				}
				catch (Exception)
				{
					retError = true;
				}
			}

			if (musicPlayback.equalizerMode != EqualizerMode.Off)
			{
				try
				{
					this.musicPlaybackInfoInterface.EqualizerMode = (Byte)musicPlayback.equalizerMode;
				}
				catch (Exception)
				{
					retError = true;
				}
			}

			try
			{
				// Band values are written after the equalizer mode has been set, so the mode is
				// already in place when its bands arrive.
				for (i = 0; i < musicPlayback.equalizerSettingList.Length; i++)
				{
					this.musicPlaybackInfoInterface.set_EqualizerSetting((uint)i, musicPlayback.equalizerSettingList[i]);
				}
			}
			catch (Exception)
			{
				retError = true;
			}

			if (retError)
			{
				return false;
			}
			else
			{
				return true;
			}
		}
		
		public ResultCode ResetMusicPlaybackInfo()
		{
			if (this.musicPlaybackInfoInterface == null)
			{
				return ResultCode.AppErr_AnotherProcess;
			}

			try
			{
				this.musicPlaybackInfoInterface.Reset();
			}
			catch (Exception)
			{
				return ResultCode.PropertyInputOutOfRange;
			}

			return ResultCode.SUCCESS;
		}
		#endregion

		#region MusicDisplayInformation
		/// <summary>
		/// Copies the music play display mode as an enum; there is no record mode for music.
		/// </summary>
		public ResultCode GetMusicDisplayInfo(out MusicDisplayInfo musicDisplay)
		{
			musicDisplay = null;

			if (this.musicDisplayInfoInterface == null)
			{
				return ResultCode.AppErr_AnotherProcess;
			}

			musicDisplay = new MusicDisplayInfo();

			musicDisplay.version = this.musicDisplayInfoInterface.Version;
			musicDisplay.modePlay = (DispModePlay)this.musicDisplayInfoInterface.DispModePlay;

			return ResultCode.SUCCESS;
		}

		public ResultCode SetMusicDisplayInfo(MusicDisplayInfo musicDisplay)
		{
			return this.SetMusicDisplayInfo(musicDisplay, UpdateOption.flush);
		}

		public ResultCode SetMusicDisplayInfo(MusicDisplayInfo musicDisplay, UpdateOption option)
		{
			if (musicDisplay == null)
			{
				return ResultCode.CommandInvalid;
			}

			if (this.musicDisplayInfoInterface == null)
			{
				return ResultCode.AppErr_AnotherProcess;
			}

			bool retSetData = this.SetMusicDisplayInfoData(musicDisplay);

			if (option == UpdateOption.set)
			{
				if (this.minozaInterface == null)
				{
					return ResultCode.AppErr_AnotherProcess;
				}

				try
				{
					this.musicDisplayInfoInterface.Set();
				}
				catch (Exception)
				{
					return ResultCode.PropertySetFailed;
				}

				if (!retSetData)
				{
					return ResultCode.PropertySetFailed;
				}

				return ResultCode.SUCCESS;
			}
			else
			{
				try
				{
					this.musicDisplayInfoInterface.Flush();
				}
				catch (Exception)
				{
					return ResultCode.PropertyFlushFailed;
				}

				if (!retSetData)
				{
					return ResultCode.PropertySetFailed;
				}

				return ResultCode.SUCCESS;
			}
		}

		/// <summary>
		/// Unlike the voice display writer, this writes the music play mode without checking it
		/// against a supported-mode list.
		/// </summary>
		private bool SetMusicDisplayInfoData(MusicDisplayInfo musicDisplay)
		{
			bool retError = false;

			try
			{
				this.musicDisplayInfoInterface.DispModePlay = (Byte)musicDisplay.modePlay;
			}
			catch (Exception)
			{
				retError = true;
			}

			if (retError)
			{
				return false;
			}
			else
			{
				return true;
			}
		}

		public ResultCode ResetMusicDisplayInfo()
		{
			if (this.musicDisplayInfoInterface == null)
			{
				return ResultCode.AppErr_AnotherProcess;
			}

			try
			{
				this.musicDisplayInfoInterface.Reset();
			}
			catch (Exception)
			{
				return ResultCode.PropertyInputOutOfRange;
			}

			return ResultCode.SUCCESS;
		}
		#endregion

		#region CommentTableInformation
		/// <summary>
		/// Reads the comment table limits and entries. Only the smaller of NumOfMaxCommentList and
		/// NumOfCommentEntry comments are fetched. Each null comment becomes an empty string, and
		/// trailing white space is removed.
		/// </summary>
		public ResultCode GetCommentTableInfo(out CommentTableInfo commentTable)
		{
			commentTable = null;

			if (this.commentTableInfoInterface == null)
			{
				return ResultCode.AppErr_AnotherProcess;
			}

			// データ取得エラーフラグ
			bool errorFlag = false;

			commentTable = new CommentTableInfo();

			commentTable.version = this.commentTableInfoInterface.Version;
			commentTable.maxComment = this.commentTableInfoInterface.NumOfMaxCommentList;
			commentTable.size = this.commentTableInfoInterface.CommentSize;
			commentTable.commentEntry = this.commentTableInfoInterface.NumOfCommentEntry;

			List<string> commentList = new List<string>();
			try
			{
				// Example: maxComment 10 with commentEntry 12 reads 10 comments, while
				// commentEntry 3 reads 3.
				for (ushort i = 0; i < commentTable.maxComment && i < commentTable.commentEntry; i++)
				{
					string name = this.commentTableInfoInterface.get_CommentList(i);
					if (name == null) name = "";
					name = name.TrimEnd(null);
					commentList.Add(name);
				}
			}
			catch (Exception)
			{
				errorFlag = true;
			}
			finally
			{
				commentTable.commentList = commentList.ToArray();
			}

			if (errorFlag)
			{
				return ResultCode.GetPropertyFailed;
			}

			return ResultCode.SUCCESS;
		}

		public ResultCode SetCommentTableInfo(CommentTableInfo commentTable)
		{
			return this.SetCommentTableInfo(commentTable, UpdateOption.flush);
		}

		public ResultCode SetCommentTableInfo(CommentTableInfo commentTable, UpdateOption option)
		{
			if (commentTable == null)
			{
				return ResultCode.CommandInvalid;
			}

			if (this.commentTableInfoInterface == null)
			{
				return ResultCode.AppErr_AnotherProcess;
			}

			bool retSetData = this.SetCommentTableInfoData(commentTable);

			if (option == UpdateOption.set)
			{
				if (this.minozaInterface == null)
				{
					return ResultCode.AppErr_AnotherProcess;
				}

				try
				{
					this.commentTableInfoInterface.Set();
				}
				catch (Exception)
				{
					return ResultCode.PropertySetFailed;
				}

				if (!retSetData)
				{
					return ResultCode.PropertySetFailed;
				}

				return ResultCode.SUCCESS;
			}
			else
			{
				try
				{
					this.commentTableInfoInterface.Flush();
				}
				catch (Exception)
				{
					return ResultCode.PropertyFlushFailed;
				}

				if (!retSetData)
				{
					return ResultCode.PropertySetFailed;
				}

				return ResultCode.SUCCESS;
			}
		}

		/// <summary>
		/// Writes the entry count first, then the comment strings. An entry count above
		/// NumOfMaxCommentList is flagged and clamped to the maximum, and the clamped value is also
		/// stored back into the caller's CommentTableInfo.
		/// </summary>
		private bool SetCommentTableInfoData(CommentTableInfo commentTable)
		{
			// データセットエラーフラグ
			bool errorFlag = false;

			UInt16 commentMaxCount = 0;
			UInt16 commentSize = 0;

			commentMaxCount = this.commentTableInfoInterface.NumOfMaxCommentList;
			commentSize = this.commentTableInfoInterface.CommentSize;

			if (commentTable.commentEntry > commentMaxCount)
			{
				errorFlag = true;
				commentTable.commentEntry = commentMaxCount;
			}

			try
			{
				this.commentTableInfoInterface.NumOfCommentEntry = commentTable.commentEntry;
			}
			catch (Exception)
			{
				errorFlag = true;
			}

			if (commentTable.commentList.Length > commentMaxCount)
			{
				errorFlag = true;
			}
			try
			{
				// Slots are written up to the list length or the maximum, whichever is smaller,
				// even past the entry count. A comment over CommentSize bytes under
				// Encoding.Default is skipped and flagged, leaving that slot's existing text. For
				// example, with CommentSize 20, a 25-byte comment is skipped and the next one is
				// still written.
				for (ushort i = 0; i < commentMaxCount && i < commentTable.commentList.Length; i++)
				{
					byte[] byteComment = System.Text.Encoding.Default.GetBytes(commentTable.commentList[i]);
					if (byteComment.Length > (int)commentSize)
					{
						errorFlag = true;
						continue;
					}
					this.commentTableInfoInterface.set_CommentList(i, commentTable.commentList[i]);
				}
			}
			catch (Exception)
			{
				errorFlag = true;
			}

			if (errorFlag)
			{
				return false;
			}
			else
			{
				return true;
			}
		}

		public ResultCode ResetCommentTableInfo()
		{
			if (this.commentTableInfoInterface == null)
			{
				return ResultCode.AppErr_AnotherProcess;
			}

			try
			{
				this.commentTableInfoInterface.Reset();
			}
			catch (Exception)
			{
				return ResultCode.PropertyInputOutOfRange;
			}

			return ResultCode.SUCCESS;
		}
		#endregion

		#region FolderTableInformation
		/// <summary>
		/// Reads the folder template limits and NumOfFolderTemplateEntry templates, replacing null
		/// with an empty string and trimming trailing white space. The loop has no try, so an
		/// exception from the interface reaches the caller.
		/// </summary>
		public ResultCode GetFolderTableInfo(out FolderTableInfo folderTable)
		{
			folderTable = null;

			if (this.folderTableInfoInterface == null)
			{
				return ResultCode.AppErr_AnotherProcess;
			}
						
			folderTable = new FolderTableInfo();

			folderTable.version = this.folderTableInfoInterface.Version;
			folderTable.maxFolderNameTemplate = this.folderTableInfoInterface.NumOfMaxFolderNameTemplate;
			folderTable.folderNameSize = this.folderTableInfoInterface.FolderNameSize;
			folderTable.folderTemplateEntry = this.folderTableInfoInterface.NumOfFolderTemplateEntry;

			List<string> folderTempList = new List<string>();
			for (ushort i = 0; i < folderTable.folderTemplateEntry; i++)
			{
				string name = this.folderTableInfoInterface.get_FolderTemplate(i);
				if (name == null) name = "";
				name = name.TrimEnd(null);
				folderTempList.Add(name);
			}
			folderTable.folderTemplateList = folderTempList.ToArray();

			return ResultCode.SUCCESS;
		}

		public ResultCode SetFolderTableInfo(FolderTableInfo folderTable)
		{
			return this.SetFolderTableInfo(folderTable, UpdateOption.flush);
		}

		public ResultCode SetFolderTableInfo(FolderTableInfo folderTable, UpdateOption option)
		{
			if (folderTable == null)
			{
				return ResultCode.CommandInvalid;
			}

			if (this.folderTableInfoInterface == null)
			{
				return ResultCode.AppErr_AnotherProcess;
			}

			bool retSetData = this.SetFolderTableInfoData(folderTable);

			if (option == UpdateOption.set)
			{
				if (this.minozaInterface == null)
				{
					return ResultCode.AppErr_AnotherProcess;
				}

				try
				{
					this.folderTableInfoInterface.Set();
				}
				catch (Exception)
				{
					return ResultCode.PropertySetFailed;
				}

				if (!retSetData)
				{
					return ResultCode.PropertySetFailed;
				}

				return ResultCode.SUCCESS;
			}
			else
			{
				try
				{
					this.folderTableInfoInterface.Flush();
				}
				catch (Exception)
				{
					return ResultCode.PropertyFlushFailed;
				}

				if (!retSetData)
				{
					return ResultCode.PropertySetFailed;
				}

				return ResultCode.SUCCESS;
			}
		}

		/// <summary>
		/// Clamps the entry count to NumOfMaxFolderNameTemplate, also in the caller's object, and
		/// writes it. It then writes templates for that many slots. Templates over FolderNameSize
		/// bytes are skipped and flagged.
		/// </summary>
		private bool SetFolderTableInfoData(FolderTableInfo folderTable)
		{
			// データセットエラーフラグ
			bool errorFlag = false;

			UInt16 folderMaxCount = 0;
			UInt16 folderMaxLen = 0;

			folderMaxCount = this.folderTableInfoInterface.NumOfMaxFolderNameTemplate;
			folderMaxLen = this.folderTableInfoInterface.FolderNameSize;

			if (folderTable.folderTemplateEntry > folderMaxCount)
			{
				errorFlag = true;
				folderTable.folderTemplateEntry = folderMaxCount;
			}

			try
			{
				this.folderTableInfoInterface.NumOfFolderTemplateEntry = folderTable.folderTemplateEntry;
			}
			catch (Exception)
			{
				errorFlag = true;
			}

			try
			{
				// The loop is bounded by the entry count alone, so folderTemplateList must hold at
				// least that many entries. An index past its end throws, which is caught and
				// flagged and ends the loop.
				for (ushort i = 0; i < folderTable.folderTemplateEntry; i++)
				{
					byte[] byteFolderName = System.Text.Encoding.Default.GetBytes(folderTable.folderTemplateList[i]);
					if (byteFolderName.Length > (int)folderMaxLen)
					{
						errorFlag = true;
						continue;
					}
					this.folderTableInfoInterface.set_FolderTemplate(i, folderTable.folderTemplateList[i]);
				}
			}
			catch (Exception)
			{
				errorFlag = true;
			}

			if (errorFlag)
			{
				return false;
			}
			else
			{
				return true;
			}
		}

		public ResultCode ResetFolderTableInfo()
		{
			if (this.folderTableInfoInterface == null)
			{
				return ResultCode.AppErr_AnotherProcess;
			}

			try
			{
				this.folderTableInfoInterface.Reset();
			}
			catch (Exception)
			{
				return ResultCode.PropertyInputOutOfRange;
			}

			return ResultCode.SUCCESS;
		}
		#endregion

		#region JobDatabaseInformation
		/// <summary>
		/// Copies the job database fields; workTypeID gets the same null-to-empty and trailing-trim
		/// treatment as the general-menu author ID.
		/// </summary>
		public ResultCode GetJobDatabaseInfo(out JobDatabaseInfo jobDataInfo)
		{
			jobDataInfo = null;

			if (this.jobDatabaseInfoInterface == null)
			{
				return ResultCode.AppErr_AnotherProcess;
			}

			jobDataInfo = new JobDatabaseInfo();

			jobDataInfo.version = this.jobDatabaseInfoInterface.Version;
			jobDataInfo.priorityLevel = this.jobDatabaseInfoInterface.PriorityLevel;
			jobDataInfo.authorIDNumber = this.jobDatabaseInfoInterface.AuthorIDNumber;
			jobDataInfo.workTypeIDNumber = this.jobDatabaseInfoInterface.WorkTypeIDNumber;
			jobDataInfo.workTypeIDSize = this.jobDatabaseInfoInterface.WorkTypeIDSize;
			if (this.jobDatabaseInfoInterface.WorkTypeID != null)
			{
				jobDataInfo.workTypeID = this.jobDatabaseInfoInterface.WorkTypeID;
				if (jobDataInfo.workTypeID != null)
				{
					jobDataInfo.workTypeID = jobDataInfo.workTypeID.TrimEnd(null);
				}
				else
				{
					jobDataInfo.workTypeID = "";
				}
			}
			else
			{
				jobDataInfo.workTypeID = "";
			}
		
			return ResultCode.SUCCESS;
		}
		
		public ResultCode SetJobDatabaseInfo(JobDatabaseInfo jobDataInfo)
		{
			return this.SetJobDatabaseInfo(jobDataInfo, UpdateOption.flush);
		}

		public ResultCode SetJobDatabaseInfo(JobDatabaseInfo jobDataInfo, UpdateOption option)
		{
			if (jobDataInfo == null)
			{
				return ResultCode.CommandInvalid;
			}

			if (this.jobDatabaseInfoInterface == null)
			{
				return ResultCode.AppErr_AnotherProcess;
			}

			bool retSetData = this.SetJobDatabaseInfoData(jobDataInfo);

			if (option == UpdateOption.set)
			{
				if (this.minozaInterface == null)
				{
					return ResultCode.AppErr_AnotherProcess;
				}

				try
				{
					this.jobDatabaseInfoInterface.Set();
				}
				catch (Exception)
				{
					return ResultCode.PropertySetFailed;
				}

				if (!retSetData)
				{
					return ResultCode.PropertySetFailed;
				}

				return ResultCode.SUCCESS;
			}
			else
			{
				try
				{
					this.jobDatabaseInfoInterface.Flush();
				}
				catch (Exception)
				{
					return ResultCode.PropertyFlushFailed;
				}

				// The job database commit also raises AuthorIDChangeNotify after a successful
				// Flush, as the general-menu and author table setters do.
				if (this.AuthorIDChangeNotify != null)
				{
					AuthorIDChangeEventArgs e = new AuthorIDChangeEventArgs("");
					this.AuthorIDChangeNotify(this, e);
				}

				if (!retSetData)
				{
					return ResultCode.PropertySetFailed;
				}

				return ResultCode.SUCCESS;
			}
		}

		/// <summary>
		/// Writes the three numeric fields, then the work type ID only if its byte count under
		/// Encoding.Default fits WorkTypeIDSize. An oversize ID is not cut down; it is left
		/// unwritten and flagged.
		/// </summary>
		private bool SetJobDatabaseInfoData(JobDatabaseInfo jobDataInfo)
		{
			// データセットエラーフラグ
			bool errorFlag = false;

			UInt16 size = 0;

			try
			{
				this.jobDatabaseInfoInterface.PriorityLevel = jobDataInfo.priorityLevel;
			}
			catch (Exception)
			{
				errorFlag = true;
			}

			try
			{
				this.jobDatabaseInfoInterface.AuthorIDNumber = jobDataInfo.authorIDNumber;
			}
			catch (Exception)
			{
				errorFlag = true;
			}

			try
			{
				this.jobDatabaseInfoInterface.WorkTypeIDNumber = jobDataInfo.workTypeIDNumber;
			}
			catch (Exception)
			{
				errorFlag = true;
			}

			size = this.jobDatabaseInfoInterface.WorkTypeIDSize;
			byte[] workID = System.Text.Encoding.Default.GetBytes(jobDataInfo.workTypeID);
			if (workID.Length > (int)size)
			{
				errorFlag = true;
			}
			else
			{
				try
				{
					this.jobDatabaseInfoInterface.WorkTypeID = jobDataInfo.workTypeID;
				}
				catch (Exception)
				{
					errorFlag = true;
				}
			}

			if (errorFlag)
			{
				return false;
			}
			else
			{
				return true;
			}
		}
		
		/// <summary>
		/// Resets the job database and then raises AuthorIDChangeNotify with an empty string, like
		/// the other author-related resets.
		/// </summary>
		public ResultCode ResetJobDatabaseInfo()
		{
			if (this.jobDatabaseInfoInterface == null)
			{
				return ResultCode.AppErr_AnotherProcess;
			}

			try
			{
				this.jobDatabaseInfoInterface.Reset();
			}
			catch (Exception)
			{
				return ResultCode.PropertyInputOutOfRange;
			}

			if (this.AuthorIDChangeNotify != null)
			{
				AuthorIDChangeEventArgs e = new AuthorIDChangeEventArgs("");
				this.AuthorIDChangeNotify(this, e);
			}

			return ResultCode.SUCCESS;
		}
		#endregion

		#region AuthorIDTable
		/// <summary>
		/// Reads NumOfAuthorEntry author IDs, replacing null with an empty string and trimming
		/// trailing white space. A throw leaves a shorter list and returns GetPropertyFailed.
		/// </summary>
		public ResultCode GetAuthorIDTable(out AuthorIDTable authorIDInfo)
		{
			authorIDInfo = null;

			if (this.authorIDTableInterface == null)
			{
				return ResultCode.AppErr_AnotherProcess;
			}

			// データ取得エラーフラグ
			bool errorFlag = false;

			authorIDInfo = new AuthorIDTable();

			authorIDInfo.version = this.authorIDTableInterface.Version;
			authorIDInfo.maxAuthorID = this.authorIDTableInterface.NumOfMaxAuthorID;
			authorIDInfo.authorIDSize = this.authorIDTableInterface.AuthorIDSize;
			authorIDInfo.authorIDEntry = this.authorIDTableInterface.NumOfAuthorEntry;

			List<string> idList = new List<string>();
			try
			{
				for (ushort i = 0; i < authorIDInfo.authorIDEntry; i++)
				{
					string id = this.authorIDTableInterface.get_AuthorID(i);
					if (id == null) id = "";
					id = id.TrimEnd(null);
					idList.Add(id);
				}
			}
			catch (Exception)
			{
				errorFlag = true;
			}
			finally
			{
				authorIDInfo.authorIDList = idList.ToArray();
			}

			if (errorFlag)
			{
				return ResultCode.GetPropertyFailed;
			}

			return ResultCode.SUCCESS;
		}

		public ResultCode SetAuthorIDTable(AuthorIDTable authorIDInfo)
		{
			return this.SetAuthorIDTable(authorIDInfo, UpdateOption.flush);
		}

		/// <summary>
		/// Same commit sequence as the other setters. The Flush path also raises
		/// AuthorIDChangeNotify before any field error is reported.
		/// </summary>
		public ResultCode SetAuthorIDTable(AuthorIDTable authorIDInfo, UpdateOption option)
		{
			if (authorIDInfo == null)
			{
				return ResultCode.CommandInvalid;
			}

			if (this.authorIDTableInterface == null)
			{
				return ResultCode.AppErr_AnotherProcess;
			}

			bool retSetData = this.SetAuthorIDTableData(authorIDInfo);

			if (option == UpdateOption.set)
			{
				if (this.minozaInterface == null)
				{
					return ResultCode.AppErr_AnotherProcess;
				}

				try
				{
					this.authorIDTableInterface.Set();
				}
				catch (Exception)
				{
					return ResultCode.PropertySetFailed;
				}

				if (!retSetData)
				{
					return ResultCode.PropertySetFailed;
				}

				return ResultCode.SUCCESS;
			}
			else
			{
				try
				{
					this.authorIDTableInterface.Flush();
				}
				catch (Exception)
				{
					return ResultCode.PropertyFlushFailed;
				}

				if (this.AuthorIDChangeNotify != null)
				{
					AuthorIDChangeEventArgs e = new AuthorIDChangeEventArgs("");
					this.AuthorIDChangeNotify(this, e);
				}

				if (!retSetData)
				{
					return ResultCode.PropertySetFailed;
				}

				return ResultCode.SUCCESS;
			}
		}

		/// <summary>
		/// Writes the author IDs first and the entry count last, the reverse of the comment and
		/// option tables. Each ID must pass Device.CheckAuthorID against AuthorIDSize; a failing ID
		/// is skipped and flagged.
		/// </summary>
		private bool SetAuthorIDTableData(AuthorIDTable authorIDInfo)
		{
			// データセットエラーフラグ
			bool errorFlag = false;

			UInt16 maxAuthorID = 0;
			UInt16 authorIDSize = 0;

			maxAuthorID = this.authorIDTableInterface.NumOfMaxAuthorID;
			authorIDSize = this.authorIDTableInterface.AuthorIDSize;

			if (authorIDInfo.authorIDList.Length > maxAuthorID)
			{
				errorFlag = true;
			}

			try
			{
				// The loop runs up to the smaller of the requested entry count and the list
				// length. The clamp to NumOfMaxAuthorID below happens afterwards and changes only
				// the count that is stored.
				for (ushort i = 0; i < authorIDInfo.authorIDEntry && i < authorIDInfo.authorIDList.Length; i++)
				{
					bool checkAuthorID = Device.CheckAuthorID(authorIDInfo.authorIDList[i], authorIDSize);
					if (!checkAuthorID)
					{
						errorFlag = true;
						continue;
					}

					this.authorIDTableInterface.set_AuthorID(i, authorIDInfo.authorIDList[i]);
				}
			}
			catch (Exception)
			{
				errorFlag = true;
			}

			// Example: with NumOfMaxAuthorID 5 and authorIDEntry 7, the count written is 5, the
			// caller's authorIDEntry becomes 5, and the result is false.
			if (authorIDInfo.authorIDEntry > maxAuthorID)
			{
				errorFlag = true;
				authorIDInfo.authorIDEntry = maxAuthorID;
			}
			try
			{
				this.authorIDTableInterface.NumOfAuthorEntry = authorIDInfo.authorIDEntry;
			}
			catch (Exception)
			{
				errorFlag = true;
			}

			if (errorFlag)
			{
				return false;
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// Resets the author ID table and notifies AuthorIDChangeNotify subscribers with an empty
		/// string.
		/// </summary>
		public ResultCode ResetAuthorIDTable()
		{
			if (this.authorIDTableInterface == null)
			{
				return ResultCode.AppErr_AnotherProcess;
			}

			try
			{
				this.authorIDTableInterface.Reset();
			}
			catch (Exception)
			{
				return ResultCode.PropertyInputOutOfRange;
			}

			if (this.AuthorIDChangeNotify != null)
			{
				AuthorIDChangeEventArgs e = new AuthorIDChangeEventArgs("");
				this.AuthorIDChangeNotify(this, e);
			}

			return ResultCode.SUCCESS;
		}
		#endregion

		#region WorkTypeIDTable
		/// <summary>
		/// Mirrors GetAuthorIDTable for work type IDs; NumOfWorktypeIDEntry sets how many are read.
		/// </summary>
		public ResultCode GetWorkTypeIDTable(out WorkTypeIDTable workTypeIDInfo)
		{
			workTypeIDInfo = null;

			if (this.worktypeIDTableInterface == null)
			{
				return ResultCode.AppErr_AnotherProcess;
			}

			// データ取得エラーフラグ
			bool errorFlag = false;

			workTypeIDInfo = new WorkTypeIDTable();

			workTypeIDInfo.version = this.worktypeIDTableInterface.Version;
			workTypeIDInfo.maxWorkTypeID = this.worktypeIDTableInterface.NumOfMaxWorktypeID;
			workTypeIDInfo.workTypeIDSize = this.worktypeIDTableInterface.WorkTypeIDSize;
			workTypeIDInfo.workTypeIDEntry = this.worktypeIDTableInterface.NumOfWorktypeIDEntry;

			List<string> idList = new List<string>();
			try
			{
				for (ushort i = 0; i < workTypeIDInfo.workTypeIDEntry; i++)
				{
					string id = this.worktypeIDTableInterface.get_WorkTypeID(i);
					if (id == null) id = "";
					id = id.TrimEnd(null);
					idList.Add(id);
				}
			}
			catch (Exception)
			{
				errorFlag = true;
			}
			finally
			{
				workTypeIDInfo.workTypeIDList = idList.ToArray();
			}

			if (errorFlag)
			{
				return ResultCode.GetPropertyFailed;
			}

			return ResultCode.SUCCESS;
		}

		public ResultCode SetWorkTypeIDTable(WorkTypeIDTable workTypeIDInfo)
		{
			return this.SetWorkTypeIDTable(workTypeIDInfo, UpdateOption.flush);
		}

		/// <summary>
		/// Unlike the author table setter, this raises no AuthorIDChangeNotify after Flush.
		/// </summary>
		public ResultCode SetWorkTypeIDTable(WorkTypeIDTable workTypeIDInfo, UpdateOption option)
		{
			if (workTypeIDInfo == null)
			{
				return ResultCode.CommandInvalid;
			}

			if (this.worktypeIDTableInterface == null)
			{
				return ResultCode.AppErr_AnotherProcess;
			}

			bool retSetData = this.SetWorkTypeIDTableData(workTypeIDInfo);

			if (option == UpdateOption.set)
			{
				if (this.minozaInterface == null)
				{
					return ResultCode.AppErr_AnotherProcess;
				}

				try
				{
					this.worktypeIDTableInterface.Set();
				}
				catch (Exception)
				{
					return ResultCode.PropertySetFailed;
				}

				if (!retSetData)
				{
					return ResultCode.PropertySetFailed;
				}

				return ResultCode.SUCCESS;
			}
			else
			{
				try
				{
					this.worktypeIDTableInterface.Flush();
				}
				catch (Exception)
				{
					return ResultCode.PropertyFlushFailed;
				}

				if (!retSetData)
				{
					return ResultCode.PropertySetFailed;
				}

				return ResultCode.SUCCESS;
			}
		}

		/// <summary>
		/// Uses the same order as the author table: IDs first, then the clamped count. IDs are
		/// checked only by byte length under Encoding.Default against WorkTypeIDSize, not by
		/// Device.CheckAuthorID.
		/// </summary>
		private bool SetWorkTypeIDTableData(WorkTypeIDTable workTypeIDInfo)
		{
			// データセットエラーフラグ
			bool errorFlag = false;

			UInt16 maxWorkTypeID = 0;
			UInt16 workTypeIDSize = 0;

			maxWorkTypeID = this.worktypeIDTableInterface.NumOfMaxWorktypeID;
			workTypeIDSize = this.worktypeIDTableInterface.WorkTypeIDSize;

			if (workTypeIDInfo.workTypeIDList.Length > maxWorkTypeID)
			{
				errorFlag = true;
			}

			try
			{
				for (ushort i = 0; i < workTypeIDInfo.workTypeIDEntry && i < workTypeIDInfo.workTypeIDList.Length; i++)
				{
					byte[] byteWorkTypeID = System.Text.Encoding.Default.GetBytes(workTypeIDInfo.workTypeIDList[i]);
					if (byteWorkTypeID.Length > (int)workTypeIDSize)
					{
						errorFlag = true;
						continue;
					}

					this.worktypeIDTableInterface.set_WorkTypeID(i, workTypeIDInfo.workTypeIDList[i]);
				}
			}
			catch (Exception)
			{
				errorFlag = true;
			}

			if (workTypeIDInfo.workTypeIDEntry > maxWorkTypeID)
			{
				errorFlag = true;
				workTypeIDInfo.workTypeIDEntry = maxWorkTypeID;
			}

			try
			{
				this.worktypeIDTableInterface.NumOfWorktypeIDEntry = workTypeIDInfo.workTypeIDEntry;
			}
			catch (Exception)
			{
				errorFlag = true;
			}

			if (errorFlag)
			{
				return false;
			}
			else
			{
				return true;
			}
		}

		public ResultCode ResetWorkTypeIDTable()
		{
			if (this.worktypeIDTableInterface == null)
			{
				return ResultCode.AppErr_AnotherProcess;
			}

			try
			{
				this.worktypeIDTableInterface.Reset();
			}
			catch (Exception)
			{
				return ResultCode.PropertyInputOutOfRange;
			}

			return ResultCode.SUCCESS;
		}
		#endregion

		#region OptionItemIDTable
		/// <summary>
		/// Mirrors the other ID table getters for option item IDs, reading NumOfOptionItemEntry
		/// entries with the same trimming.
		/// </summary>
		public ResultCode GetOptionItemIDTable(out OptionItemIDTable optionItemInfo)
		{
			optionItemInfo = null;

			if (this.optionItemIDTableInterface == null)
			{
				return ResultCode.AppErr_AnotherProcess;
			}

			// データ取得エラーフラグ
			bool errorFlag = false;

			optionItemInfo = new OptionItemIDTable();

			optionItemInfo.version = this.optionItemIDTableInterface.Version;
			optionItemInfo.maxOptionItem = this.optionItemIDTableInterface.NumOfMaxOptionItemID;
			optionItemInfo.optionItemSize = this.optionItemIDTableInterface.OptionItemIDSize;
			optionItemInfo.optionItemEntry = this.optionItemIDTableInterface.NumOfOptionItemEntry;

			List<string> idList = new List<string>();
			try
			{
				for (ushort i = 0; i < optionItemInfo.optionItemEntry; i++)
				{
					string id = this.optionItemIDTableInterface.get_OptionItemID(i);
					if (id == null) id = "";
					id = id.TrimEnd(null);
					idList.Add(id);
				}
			}
			catch (Exception)
			{
				errorFlag = true;
			}
			finally
			{
				optionItemInfo.optionItemIDList = idList.ToArray();
			}

			if (errorFlag)
			{
				return ResultCode.GetPropertyFailed;
			}

			return ResultCode.SUCCESS;
		}

		public ResultCode SetOptionItemIDTable(OptionItemIDTable optionItemInfo)
		{
			return this.SetOptionItemIDTable(optionItemInfo, UpdateOption.flush);
		}

		public ResultCode SetOptionItemIDTable(OptionItemIDTable optionItemInfo, UpdateOption option)
		{
			if (optionItemInfo == null)
			{
				return ResultCode.CommandInvalid;
			}

			if (this.optionItemIDTableInterface == null)
			{
				return ResultCode.AppErr_AnotherProcess;
			}

			bool retSetData = this.SetOptionItemIDTableData(optionItemInfo);

			if (option == UpdateOption.set)
			{
				if (this.minozaInterface == null)
				{
					return ResultCode.AppErr_AnotherProcess;
				}

				try
				{
					this.optionItemIDTableInterface.Set();
				}
				catch (Exception)
				{
					return ResultCode.PropertySetFailed;
				}

				if (!retSetData)
				{
					return ResultCode.PropertySetFailed;
				}

				return ResultCode.SUCCESS;
			}
			else
			{
				try
				{
					this.optionItemIDTableInterface.Flush();
				}
				catch (Exception)
				{
					return ResultCode.PropertyFlushFailed;
				}

				if (!retSetData)
				{
					return ResultCode.PropertySetFailed;
				}

				return ResultCode.SUCCESS;
			}
		}

		/// <summary>
		/// Follows the comment table order: the clamped entry count first, then up to
		/// NumOfMaxOptionItemID IDs. Each ID is skipped and flagged when its byte count exceeds
		/// OptionItemIDSize.
		/// </summary>
		private bool SetOptionItemIDTableData(OptionItemIDTable optionItemInfo)
		{
			// データセットエラーフラグ
			bool errorFlag = false;

			UInt16 maxOptionItem = 0;
			UInt16 optionItemSize = 0;

			maxOptionItem = this.optionItemIDTableInterface.NumOfMaxOptionItemID;
			optionItemSize = this.optionItemIDTableInterface.OptionItemIDSize;

			if (optionItemInfo.optionItemEntry > maxOptionItem)
			{
				errorFlag = true;
				optionItemInfo.optionItemEntry = maxOptionItem;
			}

			try
			{
				this.optionItemIDTableInterface.NumOfOptionItemEntry = optionItemInfo.optionItemEntry;
			}
			catch (Exception)
			{
				errorFlag = true;
			}

			if (optionItemInfo.optionItemIDList.Length > maxOptionItem)
			{
				errorFlag = true;
			}
			try
			{
				for (ushort i = 0; i < maxOptionItem && i < optionItemInfo.optionItemIDList.Length; i++)
				{
					byte[] byteOptionItemID = System.Text.Encoding.Default.GetBytes(optionItemInfo.optionItemIDList[i]);
					if (byteOptionItemID.Length > (int)optionItemSize)
					{
						errorFlag = true;
						continue;
					}

					this.optionItemIDTableInterface.set_OptionItemID(i, optionItemInfo.optionItemIDList[i]);
				}
			}
			catch (Exception)
			{
				errorFlag = true;
			}

			if (errorFlag)
			{
				return false;
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// Resets the option item table; unlike the author table reset, no event follows.
		/// </summary>
		public ResultCode ResetOptionItemIDTable()
		{
			if (this.optionItemIDTableInterface == null)
			{
				return ResultCode.AppErr_AnotherProcess;
			}

			try
			{
				this.optionItemIDTableInterface.Reset();
			}
			catch (Exception)
			{
				return ResultCode.PropertyInputOutOfRange;
			}

			return ResultCode.SUCCESS;
		}
		#endregion

		/// <summary>
		/// Releases every held COM wrapper except minozaInterface and nulls each field, so later
		/// Get, Set and Reset calls return AppErr_AnotherProcess. One try covers all releases, so
		/// an exception stops the remaining ones and only a trace line is written.
		/// </summary>
		internal void Dispose()
		{
			try
			{
				if (this.generalMenuInfoInterface != null)
				{
					// ReleaseComObject decrements the runtime callable wrapper's reference count.
					// Nulling the field makes a second Dispose skip it.
					Marshal.ReleaseComObject(this.generalMenuInfoInterface);
					this.generalMenuInfoInterface = null;
				}

				if (this.alarmPlaybackInfoInterface != null)
				{
					Marshal.ReleaseComObject(this.alarmPlaybackInfoInterface);
					this.alarmPlaybackInfoInterface = null;
				}

				if (this.voiceGuidanceInfoInterface != null)
				{
					Marshal.ReleaseComObject(this.voiceGuidanceInfoInterface);
					this.voiceGuidanceInfoInterface = null;
				}

				if (this.voicePlaybackInfoInterface != null)
				{
					Marshal.ReleaseComObject(this.voicePlaybackInfoInterface);
					this.voicePlaybackInfoInterface = null;
				}

				if (this.voiceRecordInfoInterface != null)
				{
					Marshal.ReleaseComObject(this.voiceRecordInfoInterface);
					this.voiceRecordInfoInterface = null;
				}

				if (this.voiceDispInfoInterface != null)
				{
					Marshal.ReleaseComObject(this.voiceDispInfoInterface);
					this.voiceDispInfoInterface = null;
				}

				if (this.timerRecordingInfoInterface != null)
				{
					Marshal.ReleaseComObject(this.timerRecordingInfoInterface);
					this.timerRecordingInfoInterface = null;
				}

				if (this.musicPlaybackInfoInterface != null)
				{
					Marshal.ReleaseComObject(this.musicPlaybackInfoInterface);
					this.musicPlaybackInfoInterface = null;
				}

				if (this.musicDisplayInfoInterface != null)
				{
					Marshal.ReleaseComObject(this.musicDisplayInfoInterface);
					this.musicDisplayInfoInterface = null;
				}

				if (this.commentTableInfoInterface != null)
				{
					Marshal.ReleaseComObject(this.commentTableInfoInterface);
					this.commentTableInfoInterface = null;
				}

				if (this.folderTableInfoInterface != null)
				{
					Marshal.ReleaseComObject(this.folderTableInfoInterface);
					this.folderTableInfoInterface = null;
				}

				if (this.jobDatabaseInfoInterface != null)
				{
					Marshal.ReleaseComObject(this.jobDatabaseInfoInterface);
					this.jobDatabaseInfoInterface = null;
				}

				if (this.authorIDTableInterface != null)
				{
					Marshal.ReleaseComObject(this.authorIDTableInterface);
					this.authorIDTableInterface = null;
				}

				if (this.worktypeIDTableInterface != null)
				{
					Marshal.ReleaseComObject(this.worktypeIDTableInterface);
					this.worktypeIDTableInterface = null;
				}

				if (this.optionItemIDTableInterface != null)
				{
					Marshal.ReleaseComObject(this.optionItemIDTableInterface);
					this.optionItemIDTableInterface = null;
				}
			}
			catch (Exception)
			{
				System.Diagnostics.Trace.WriteLine("ERR : Release Classic");
			}
		}

		/// <summary>
		/// Signature for AuthorIDChangeNotify; every raise in this class passes an empty string in
		/// the event args.
		/// </summary>
		public delegate void DelegateAuthorIDChangeNotify(object sender, AuthorIDChangeEventArgs e);

		/// <summary>
		/// Signature for ActiveMediaChangeNotify, raised only by SetActiveMedia after a successful
		/// flush.
		/// </summary>
		public delegate void DelegateChangeActiveMedia(object sender, ActiveMediaChangeEventArgs e);

	}
}
