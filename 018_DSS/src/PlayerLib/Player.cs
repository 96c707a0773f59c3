/*
 * Holds the player's limits, settings and per-dictation state, the predicates that decide whether
 * each command can run, the opening and releasing of the native play and record controls, and
 * microphone LED handling. The command predicates read the same two fields, openMode and
 * playerState, together with device counts, erase and verbal-comment positions, and the history
 * counts. Opening runs OpenProcess, then OpenPlayControl for the main file and any comment file.
 * In sync mode OpenEndProcess follows at once: it pushes the stored speaker and microphone
 * settings into the controls, moves to Stop and raises the update events. PlayStateChangedProcess
 * turns each state change into an LED condition and a speaker swap.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using DSS.DeviceOperation;
using DSS.DictationLib;
using DSS.DssFormat;
using DSS.FileOperationLib;
using DSS.WorkflowLib;
using OptionManagement;

namespace DSS.PlayerLib
{
	public sealed partial class Player : IDisposable
	{
		#region constant

		public const int MaxVolume = 100;

		public const double MinSpeedControlValue = 0.5;
		public const double MaxSpeedControlValue = 2.0;

		/// <summary>
		/// Passed as the range argument with toneControlValue when OpenEndProcess configures both
		/// controls, so the tone value is read on a 0 to MaxToneRange scale.
		/// </summary>
		public const int MaxToneRange = 100;

		public const int MinVcvaLevel = 0;
		public const int MaxVcvaLevel = 9;

		public const int MaxAutoBackSpace = 10000;

		/// <summary>
		/// IsExecuteRec allows recording only while Duration is strictly below this value, in the
		/// same units as Duration.
		/// </summary>
		public const int MaxRecordingTime = 359999000;

		internal const int MaxHistory = 10;
		internal const int IndexMarkInterval = 1050;
		internal const int IndexMarkRemoveThreshold = 200;
		internal const int IndexMarkActiveThreshold = 250;
		internal const int VerbalCommentRemoveThreshold = 100;
		internal const int VerbalCommentActiveThreshold = 250;
		internal const int OpenWaitTime = 3000;
		internal const long DelayOpenThreshold = 7000000; // 700 msec
		internal const string NewRecordFileName = "NewFile";

		#endregion

		#region field

		private bool disposed = false;

		private IAudioProcManager objAudioProcMgr = null;

		/// <summary>
		/// objMainPlayControl plays the dictation and objInstructionPlayControl the instruction
		/// comment file; objCurrentPlayControl is pointed at the main control on open and cleared
		/// by ReleaseControl, and the undo and redo checks cast it to IRecControl.
		/// </summary>
		private IPlayControl objMainPlayControl = null;
		private IPlayControl objInstructionPlayControl = null;
		private IPlayControl objCurrentPlayControl = null;
		/// <summary>
		/// Set only inside OpenPlayControl while a record control is being opened, and cleared
		/// again before that method returns.
		/// </summary>
		private IRecControl objProcessRecControl = null;
		private PlayerNotification objPlayerNotification = null;
		private AudioProcNotification objApNotification = null;

		private bool enableVcva = false;
		private int vcvaLevel = 0;
		private bool loopMovePosition = false;
		private int autoBackSpace = 0;
		private string speakerName = "";
		private bool speakerMute = false;
		private string microphoneName = "";
		private bool speakerSync = false;
		private int toneControlValue = 0;
		private NCParam noiseCancelerValue = NCParam.Off;
		private CSParam channelSeparaterValue = CSParam.Off;
		private bool insertRecording = false;

		/// <summary>
		/// openMode and playerState are the gate for almost every IsExecute predicate below;
		/// NotOpen in either means no dictation is usable.
		/// </summary>
		private OpenMode openMode = DSS.PlayerLib.OpenMode.NotOpen;
		private PlayerState playerState = PlayerState.NotOpen;
		/// <summary>
		/// Position to restore once an open completes; OpenEndProcess clamps it to the new
		/// duration.
		/// </summary>
		private int tempPotision = 0;
		private int tempDuration = 0;

		private bool verbalCommentOnlyRecording = false;

		private int speakerDeviceCount = 0;
		private int microphoneDeviceCount = 0;
		private AudioRecSense recSens = AudioRecSense.Auto;

		private OptionManagement.AudioFormat audioFormat = OptionManagement.AudioFormat.DSS_SP;

		private DateTime recStartTime = new DateTime();
		private DateTime recEndTime = new DateTime();

		private FileType fileType = FileType.DssSp;

		private DictationReference objOpenDictation = null;

		private JobData jobData;
		private JobData writeJobData;
		private string pcSpeaker;
		private string backupStandardSpeaker;

		/// <summary>
		/// Cache for IsEnableMicrophoneSensitive: checkSensitiveMicrophone remembers which
		/// microphone was last probed, and the two flags hold that probe's result until
		/// MicrophoneDevice changes.
		/// </summary>
		private bool isEnableMicrophoneSensitive = false;
		private bool isSupportCloseTalk = false;
		private string checkSensitiveMicrophone = null;

		private System.ComponentModel.Container components;
		private System.Windows.Forms.Timer timerPlay;
		private System.Windows.Forms.Timer timerOpen;
		private System.Windows.Forms.Control invokeControl;

		private bool bMutexError;
		private int nPositionAtMutexE;
		private DictationReference mutexEDictation;
		#endregion

		#region state method

        /// <summary>
        /// Opening another dictation is allowed when nothing is open, or when something is open but
        /// not recording.
        /// </summary>
        public bool IsExecuteOpenDictation()
		{
            bool canExecute = false;

            if (((openMode == DSS.PlayerLib.OpenMode.NotOpen) ||
                (playerState != PlayerState.Rec)))
            {
                canExecute = true;
            }

            return canExecute;
		}

        public bool IsExecuteNewDictation()
		{
            bool canExecute = false;

            // Besides the open and state check, the pending new-recording format must be non-zero
            // and must not be DCVS_PCM_LP or the value 17; any of those disables New.
            if( (openMode == DSS.PlayerLib.OpenMode.NotOpen || 
                (playerState != PlayerState.Rec && !IsStartPartialErase))&& this.newRecordingAudioFormat != 0 &&
				this.newRecordingAudioFormat != OptionManagement.AudioFormat.DCVS_PCM_LP && this.newRecordingAudioFormat != (OptionManagement.AudioFormat)17 )
            {
                canExecute =  true;
            }

            return canExecute;
		}

        public bool IsExecuteSaveDictation()
		{
			bool canExecute = false;

			// Only plain Edit mode qualifies here, not EditDirect, and never while a partial erase
			// is in progress.
			if( openMode == OpenMode.Edit && !IsStartPartialErase )
			{
				// If the duration query throws, the error is logged and timerDur stays 0, so
				// saving is refused rather than failing.
				int timerDur = 0;
				try
				{
					if( objMainPlayControl != null )
					{
						uint dur = 0;
						objMainPlayControl.GetDuration( out dur );
						timerDur = (int)dur;
					}
				}
				catch( Exception ex )
				{
					PlayerLog.Error( MethodBase.GetCurrentMethod(), String.Empty, ex );
				}
				if( timerDur > 0 && playerState == PlayerState.Stop )
				{
					canExecute = true;
				}
			}

			return canExecute;
		}

		public bool IsExecuteDecrypt()
		{
			bool canExecute = false;

			if( openMode != OpenMode.NotOpen && playerState == PlayerState.Encrypted )
			{
				canExecute = true;
			}

			return canExecute;
		}

		public bool IsExecutePlay()
		{
			bool canExecute = false;

			// Play needs at least one speaker device and a non-zero Duration, so an empty new file
			// cannot be played.
			if( openMode != OpenMode.NotOpen && playerState != PlayerState.NotOpen &&
				playerState != PlayerState.Encrypted && playerState != PlayerState.Rec &&
				speakerDeviceCount > 0 && this.Duration > 0)
			{
				canExecute = true;
			}

			return canExecute;
		}

		public bool IsExecuteRec()
		{
			bool canExecute = false;

			if( openMode == DSS.PlayerLib.OpenMode.Edit || openMode == DSS.PlayerLib.OpenMode.EditDirect )
			{
				// erasePosition below 0 means no partial erase has been started; recording is
				// blocked while one is pending or when no microphone is present.
				if( IsSupportRecording && this.Duration < MaxRecordingTime &&
                    playerState != PlayerState.NotOpen && 
                    playerState != PlayerState.Encrypted && 
                    playerState != PlayerState.Rec && 
                    erasePosition < 0 && 
                    microphoneDeviceCount > 0 )
				{
					canExecute = true;
				}
			}

			return canExecute;
		}

		public bool IsExecuteStop()
		{
			bool canExecute = false;

			if( openMode != OpenMode.NotOpen && playerState != PlayerState.NotOpen && playerState != PlayerState.Encrypted  )
			{
				canExecute = true;
			}

			return canExecute;
		}

        public bool IsExecutePause()
        {
            bool canExecute = false;

            if( openMode != OpenMode.NotOpen && playerState == PlayerState.Play )
            {
                canExecute = true;
            }

            return canExecute;
        }

		public bool IsExecuteFastForward()
		{
			return IsExecuteFastForward( FastForwardAction.Auto );
		}

		public bool IsExecuteFastForward( FastForwardAction action )
		{
			bool canExecute = false;

			if( openMode != OpenMode.NotOpen && playerState != PlayerState.NotOpen && playerState != PlayerState.Encrypted &&
				playerState != PlayerState.Rec)
			{
				// Only Cue plays audio while moving, so only that action requires a speaker
				// device; the plain and Auto actions need just an open, non-recording dictation.
				if( action == FastForwardAction.Cue )
				{
					if( speakerDeviceCount > 0 )
					{
						canExecute = true;
					}
				}
				else
				{
					canExecute = true;
				}
			}

			return canExecute;
		}

		public bool IsExecuteRewind()
		{
			return IsExecuteRewind( RewindAction.Auto );
		}

		public bool IsExecuteRewind( RewindAction action )
		{
			bool canExecute = false;

			if( openMode != OpenMode.NotOpen && playerState != PlayerState.NotOpen && playerState != PlayerState.Encrypted &&
				playerState != PlayerState.Rec)
			{
				// Same rule as fast forward: Review needs a speaker device, other rewind actions
				// do not.
				if( action == RewindAction.Review )
				{
					if( speakerDeviceCount > 0 )
					{
						canExecute = true;
					}
				}
				else
				{
					canExecute = true;
				}
			}

			return canExecute;
		}

		public bool IsExecuteStartPartialErase()
		{
			bool canExecute = false;

			if( openMode == DSS.PlayerLib.OpenMode.Edit || openMode == DSS.PlayerLib.OpenMode.EditDirect )
			{
				// Loading is excluded here as well as NotOpen, Encrypted and Rec, so an erase
				// cannot start before the open has finished.
				if( this.Duration > 0 && playerState != PlayerState.NotOpen && playerState != PlayerState.Loading && playerState != PlayerState.Encrypted &&
					playerState != PlayerState.Rec && erasePosition < 0 )
				{
					canExecute = true;
				}
			}
			return canExecute;
		}

		public bool IsExecuteEndPartialErase()
		{
			bool canExecute = false;

			if( openMode == DSS.PlayerLib.OpenMode.Edit || openMode == DSS.PlayerLib.OpenMode.EditDirect )
			{
				// Ending an erase needs a start mark (erasePosition >= 0) and is allowed in any
				// state except Rec.
				if( erasePosition >= 0 && playerState != PlayerState.Rec )
				{
					canExecute = true;
				}
			}
			return canExecute;
		}

		public bool IsExecuteStartVerbalComment()
		{
			bool canExecute = false;

			if( !IsInstructionCommentPlay() )
			{
				if( openMode == DSS.PlayerLib.OpenMode.Edit || openMode == DSS.PlayerLib.OpenMode.EditDirect )
				{
					if( !IsStartPartialErase && verbalCommentPosition < 0 )
					{
						if( playerState == PlayerState.Rec || IsExecuteRec())
						{
							canExecute = true;
							// While recording, the limit is checked against the comments made in
							// this recording session; while stopped, against the comments already
							// stored in the dictation.
							if( playerState == PlayerState.Rec )
							{
								if( recordingInfo.CurrentVerbalComments.Count >= VerbalCommentCapacity )
								{
									canExecute = false;
								}
							}
							else
							{
								if( VerbalComments.Length >= VerbalCommentCapacity )
								{
									canExecute = false;
								}
								else
								{
									// When the position falls inside an existing comment, one more
									// slot of headroom is required. With a capacity of 10 and 9
									// comments, 9 + 1 < 10 fails, so starting there is refused,
									// while starting outside any comment is still allowed.
									int position = this.Position;
									foreach( DssVerbalComment verbalComment in mainHistory.VerbalComment.ItemArray )
									{
										if( position >= verbalComment.StartTime && position <= verbalComment.EndTime )
										{
											if( VerbalComments.Length + 1 < VerbalCommentCapacity )
											{
												break;
											}
											canExecute = false;
											break;
										}
									}
								}
							}
						}
					}
				}
			}

			return canExecute;
		}

		public bool IsExecuteEndVerbalComment()
		{
			bool canExecute = false;

			if( !IsInstructionCommentPlay() )
			{
				if( openMode == DSS.PlayerLib.OpenMode.Edit || openMode == DSS.PlayerLib.OpenMode.EditDirect )
				{
					// A verbal comment can only be ended while recording and after one was started
					// (verbalCommentPosition >= 0).
					if( playerState == PlayerState.Rec && verbalCommentPosition >= 0 )
					{
						canExecute = true;
					}
				}
			}

			return canExecute;
		}

		public bool IsExecuteMovePosition()
		{
			bool canExecute = false;

			if( openMode != OpenMode.NotOpen )
			{
				// Every state not listed here, including NotOpen, Encrypted and Rec, leaves
				// canExecute false.
				switch( playerState )
				{
					case PlayerState.Loading:
					case PlayerState.Stop:
					case PlayerState.Play:
					case PlayerState.Pause:
					case PlayerState.FF:
					case PlayerState.CUE:
					case PlayerState.REW:
					case PlayerState.REV:
						canExecute = true;
						break;
				}
			}

			return canExecute;
		}

		bool IsExecuteMoveIndexMark()
		{
			bool canExecute = false;

			if( IsExecuteMovePosition() && !IsInstructionCommentPlay() )
			{
				if( mainHistory.IndexMark.Count > 0 )
				{
					canExecute = true;
				}
			}

			return canExecute;
		}

		public bool IsExecuteMoveNextIndexMark()
		{
			bool canExecute = false;

			int pos = 0;
		
			// Enabled only when a target mark actually exists; the found position is discarded,
			// and loopMovePosition lets the search wrap past the end.
			if( IsExecuteMoveIndexMark() && this.GetNextIndexMark( out pos, loopMovePosition) == ResultCode.SUCCESS )
			{
				canExecute = true;
			}

			return canExecute;
		}

		public bool IsExecuteMovePreviousIndexMark()
		{
			bool canExecute = false;

			int pos = 0;

            // Mirrors the next-mark check, searching backwards with the same wrap flag.
            if( IsExecuteMoveIndexMark() && this.GetPreviousIndexMark( out pos, loopMovePosition) == ResultCode.SUCCESS )
			{
				canExecute = true;
			}

			return canExecute;
		}

		bool IsExecuteMoveVerbalComment()
		{
			bool canExecute = false;

			if( IsExecuteMovePosition() && !IsInstructionCommentPlay() )
			{
				if( mainHistory.VerbalComment.Count > 0 )
				{
					canExecute = true;
				}
			}

			return canExecute;
		}

		public bool IsExecuteMoveNextVerbalComment()
		{
			bool canExecute = false;

			int pos = 0;

			// Same pattern as the index mark moves, using the verbal comment history and the
			// shared wrap flag.
			if( IsExecuteMoveVerbalComment() && this.GetNextVerbalComment( out pos, loopMovePosition) == ResultCode.SUCCESS )
			{
				canExecute = true;
			}

			return canExecute;
		}

		public bool IsExecuteMovePreviousVerbalComment()
		{
			bool canExecute = false;

			int pos = 0;

			if( IsExecuteMoveVerbalComment() && this.GetPreviousVerbalComment( out pos, loopMovePosition) == ResultCode.SUCCESS )
			{
				canExecute = true;
			}

			return canExecute;
		}

		public bool IsExecuteUndo()
		{
			bool canExecute = false;

            if( openMode == DSS.PlayerLib.OpenMode.Edit || openMode == DSS.PlayerLib.OpenMode.EditDirect )
			{
				if( playerState == PlayerState.Stop && !IsStartPartialErase )
				{
					// Picks the instruction comment history or the main history from what is
					// currently being played, then asks the control as well. Both must agree
					// before Undo is offered.
					bool isIC = IsInstructionCommentPlay();
					if( ( isIC && icHistory.UndoEntry > 0 ) || ( !isIC && mainHistory.UndoEntry > 0 ) )
					{
						try
						{
							// A control opened for Play only is not an IRecControl, so the cast
							// gives null and undo stays disabled.
							IRecControl recControl = objCurrentPlayControl as IRecControl;
							if( recControl != null )
							{
								canExecute = recControl.CanUndo();
							}
						}
						catch( Exception ex )
						{
							PlayerLog.Error( MethodBase.GetCurrentMethod(), String.Empty, ex );
						}
					}
				}
			}

			return canExecute;
		}

		public bool IsExecuteRedo()
		{
			bool canExecute = false;

            if( openMode == DSS.PlayerLib.OpenMode.Edit || openMode == DSS.PlayerLib.OpenMode.EditDirect )
			{
				if( playerState == PlayerState.Stop && !IsStartPartialErase )
				{
					bool isIC = IsInstructionCommentPlay();
					// Same two-level check as undo, using the redo counts and CanRedo.
					if( ( isIC && icHistory.RedoEntry > 0 ) || ( !isIC && mainHistory.RedoEntry > 0 ) )
					{
						try
						{
							IRecControl recControl = objCurrentPlayControl as IRecControl;
							if( recControl != null )
							{
								canExecute = recControl.CanRedo();
							}
						}
						catch( Exception ex )
						{
							PlayerLog.Error( MethodBase.GetCurrentMethod(), String.Empty, ex );
						}
					}
				}
			}

			return canExecute;
		}

		public bool IsExecuteAddIndexMark()
		{
			bool canExecute = false;

			if( openMode != OpenMode.NotOpen && !IsInstructionCommentPlay() )
			{
				// A locked dictation refuses new marks regardless of state.
				if( objOpenDictation != null && objOpenDictation.IsLocked )
				{
					canExecute = false;
				}
				else
				{
					// While recording, a mark can be added even when Duration is still 0;
					// otherwise there must be recorded audio to mark.
					if( playerState != PlayerState.NotOpen && playerState != PlayerState.Encrypted && ( playerState == PlayerState.Rec || this.Duration > 0 ) )
					{
						canExecute = true;
						if( playerState == PlayerState.Rec )
						{
							// Marks are refused while a verbal comment is being recorded, and once
							// this session's mark count reaches IndexMarkCapacity.
							if( verbalCommentPosition >= 0 )
							{
								canExecute = false;
							}
							else if( recordingInfo.CurrentIndexMarks.Count >= IndexMarkCapacity )
							{
								canExecute = false;
							}
						}
						else if( mainHistory.IndexMark.Count >= IndexMarkCapacity )
						{
							canExecute = false;
						}
					}
				}
			}

			return canExecute;
		}

		public bool IsExecuteRemoveIndexMark()
		{
			bool canExecute = false;

			if( openMode != OpenMode.NotOpen && !IsInstructionCommentPlay() )
			{
				if( objOpenDictation != null && objOpenDictation.IsLocked )
				{
					canExecute = false;
				}
				else
				{
					if( playerState != PlayerState.NotOpen && playerState != PlayerState.Encrypted && playerState != PlayerState.Rec )
					{
						if( mainHistory.IndexMark.Count > 0 )
						{
							canExecute = true;
						}
					}
				}
			}

			return canExecute;
		}

		public bool IsExecuteChangeInstructionCommentPlay()
		{
			bool canExecute = false;

			// In Prepare mode the comment file must exist, and the player must be stopped or still
			// encrypted, before switching between comment and main playback.
			if( openMode == DSS.PlayerLib.OpenMode.Prepare )
			{
				if( commentFile != null && playerState == PlayerState.Stop )
				{
					canExecute = true;
				}
                else if (playerState == PlayerState.Encrypted && commentFile != null)
                {
                    canExecute = true;
                }
            }
			else
			{
				// In Play mode a switch also needs an opened instruction control. Edit-style modes
				// need only a settled, non-recording state with no erase pending. An encrypted
				// dictation with a comment file is also allowed.
				if( playerState != PlayerState.NotOpen &&
					playerState != PlayerState.Loading && playerState != PlayerState.Encrypted && playerState != PlayerState.Rec &&
					!IsStartPartialErase && ( openMode != DSS.PlayerLib.OpenMode.Play || ( openMode == DSS.PlayerLib.OpenMode.Play && objInstructionPlayControl != null ) ) )
				{
					canExecute = true;
				}
                else if (playerState == PlayerState.Encrypted && commentFile != null)
                {
                    canExecute = true;
                }
            }

			return canExecute;
		}

		public bool IsExecuteDeleteInstructionComment()
		{
			bool canExecute = false;

            if( openMode == DSS.PlayerLib.OpenMode.Edit || openMode == DSS.PlayerLib.OpenMode.EditDirect )
			{
                // Requires an edit mode, a settled non-recording state, no pending erase and an
                // instruction comment present.
                if( playerState != PlayerState.NotOpen && 
                    playerState != PlayerState.Loading && 
                    playerState != PlayerState.Encrypted && 
                    playerState != PlayerState.Rec  && 
                    !IsStartPartialErase && 
                    this.HasInstructionComment() )
				{
					canExecute = true;
				}
			}

			return canExecute;
		}

        /// <summary>
        /// Is it possible to change the output destination of the device?
        /// </summary>
		public bool IsExecuteSetSpeakerDevice()
		{
			bool canExecute = false;

			// Device changes are only accepted with nothing open or while stopped, never during
			// play or recording.
			if( openMode == DSS.PlayerLib.OpenMode.NotOpen || playerState == PlayerState.Stop )
			{
				canExecute = true;
			}

			return canExecute;
		}

        /// <summary>
        /// Is it possible to change the recording source of the device?
        /// </summary>
		public bool IsExecuteSetMicrophoneDevice()
		{
			bool canExecute = false;

			if( openMode == DSS.PlayerLib.OpenMode.NotOpen || playerState == PlayerState.Stop )
			{
				canExecute = true;
			}

			return canExecute;
		}

		public bool IsExecuteChangeSpeakerDevice()
		{
			bool canExecute = false;

			// Changing devices additionally needs at least two devices to choose between.
			if( speakerDeviceCount >= 2 )
			{
				if( openMode == DSS.PlayerLib.OpenMode.NotOpen ||
					 playerState == PlayerState.Stop )
				{
					canExecute = true;
				}
			}

			return canExecute;
		}

		public bool IsExecuteChangeMicrophoneDevice()
		{
			bool canExecute = false;

			if( microphoneDeviceCount >= 2 )
			{
				if( openMode == DSS.PlayerLib.OpenMode.NotOpen ||
					 playerState == PlayerState.Stop )
				{
					canExecute = true;
				}
			}

			return canExecute;
		}

		public bool IsExecuteChangeRecordingSensitive(out bool isSupportedCloseTalk)
		{
			bool canExecute = false;

			isSupportedCloseTalk = false;
			// Called before the mode check so the out flag is always filled, even when the method
			// returns false.
			bool isEnable = IsEnableMicrophoneSensitive(out isSupportedCloseTalk);

			if( openMode == DSS.PlayerLib.OpenMode.Edit || openMode == DSS.PlayerLib.OpenMode.EditDirect )
			{
				if( playerState != PlayerState.Rec )
				{
					if( isEnable )
					{
						canExecute = true;
					}
				}
			}

			return canExecute;
		}

		public bool IsEnableMicrophoneSensitive()
		{
			bool ret;
			return IsEnableMicrophoneSensitive(out ret);
		}

		public bool IsEnableMicrophoneSensitive(out bool isSupportCloseTalk)
		{
			isSupportCloseTalk = false;
			bool isEnabled = false;

			// Outside the edit modes the method returns false with both flags false and leaves the
			// cache untouched.
			if (openMode == DSS.PlayerLib.OpenMode.Edit || openMode == DSS.PlayerLib.OpenMode.EditDirect)
			{
				// Reprobes only on first use or when the selected microphone name differs from the
				// cached one; otherwise the earlier result is reused without querying the device.
				if (checkSensitiveMicrophone == null || checkSensitiveMicrophone != this.MicrophoneDevice)
				{
					isEnableMicrophoneSensitive = false;
					this.isSupportCloseTalk = false;

					DSS.DeviceOperation.AudioRecSense recsns;
					this.GetMicrophoneSense(out recsns);
					// Default value(=250).
					if (recsns != (AudioRecSense)250)
					{
						isEnableMicrophoneSensitive = true;
						this.isSupportCloseTalk = IsSupportedCloseTalk();
					}

					checkSensitiveMicrophone = this.MicrophoneDevice;
				}
				isEnabled = isEnableMicrophoneSensitive;
				isSupportCloseTalk = this.isSupportCloseTalk;
			}

			return isEnabled;
		}

        public static bool IsRecording()
		{
			bool ret = false;
			// Scans every registered player under playerListLock, so the result covers all
			// instances and not just this one.
			lock( playerListLock )
			{
				foreach( Player player in playerList )
				{
					if( player.State == PlayerState.Rec )
					{
						ret = true;
						break;
					}
				}
			}

			return ret;
		}

		public bool HasMainVoice()
		{
			bool hasMainVoice = false;
			// Reports audio only when the main control exists and gives a non-zero duration; a
			// thrown query is logged and counts as no audio.
			if( objMainPlayControl != null )
			{
				try
				{
					uint dur = 0;
					objMainPlayControl.GetDuration( out dur );
					if( dur > 0 )
					{
						hasMainVoice = true;
					}
				}
				catch( Exception ex )
				{
					PlayerLog.Error( MethodBase.GetCurrentMethod(), String.Empty, ex );
				}
			}
			return hasMainVoice;
		}

		#endregion

		#region control method

		private ResultCode OpenProcess( bool sync )
		{
			PlayerLog.Info( MethodBase.GetCurrentMethod(), PlayerLog.Args( sync ) );

			ResultCode result = ResultCode.SUCCESS;
			try
			{
				IPlayControl playControl = null;
				// The result returned to the caller is the main file's result. The comment file's
				// open result is ignored, and a failed comment open just leaves
				// objInstructionPlayControl null.
				result = OpenPlayControl( out playControl, mainFile.PlayPath, mainFile.OriginalPassword, this.openMode, sync );
				if( playControl != null )
				{
					this.objMainPlayControl = playControl;
					this.objCurrentPlayControl = objMainPlayControl;
					if( commentFile != null )
					{
						IPlayControl commentControl = null;
						OpenPlayControl( out commentControl, commentFile.PlayPath, commentFile.OriginalPassword, this.openMode, sync );
						if( commentControl != null )
						{
							this.objInstructionPlayControl = commentControl;
						}
					}
				}

				if( objMainPlayControl != null )
				{
					// When not sync, OpenEndProcess is not called here and the open stays
					// unfinished in this method.
					if( sync )
					{
						result = this.OpenEndProcess();
					}
				}
				else
				{
					// An encrypted file keeps the dictation open in the Encrypted state; any other
					// failure closes it and returns to NotOpen.
					if( result == ResultCode.E_ENCRYPT )
					{
						this.playerState = PlayerState.Encrypted;
					}
					else
					{
						playerState = PlayerState.NotOpen;
						CloseDictation( false );
					}
					if( sync )
					{
						this.CallOpenProcessEnded();
					}
				}
			}
			catch( Exception ex )
			{
				PlayerLog.Error( MethodBase.GetCurrentMethod(), String.Empty, ex );
				// Keeps an error code already returned by the open; only a result still at SUCCESS
				// is turned into E_FAILURE.
				if( result == ResultCode.SUCCESS )
				{
					result = ResultCode.E_FAILURE;
				}
			}

			PlayerLog.FailedError( result, MethodBase.GetCurrentMethod(), result.ToString() );
			return result;
		}

		private ResultCode OpenEndProcess()
		{
			// Runs only while Loading; any other state returns E_FAILURE without changing
			// anything, so a repeated call after the open has finished has no effect.
			if( playerState != PlayerState.Loading )
			{
				PlayerLog.Error( MethodBase.GetCurrentMethod(), ResultCode.E_FAILURE.ToString() );
				return ResultCode.E_FAILURE;
			}

			PlayerLog.Info( MethodBase.GetCurrentMethod(), PlayerLog.Args() );
			ApOpenState mainState = ApOpenState.NotOpen;
			ApOpenState commentState = ApOpenState.NotOpen;
			ResultCode result = ResultCode.SUCCESS;

			try
			{
				if( this.objMainPlayControl != null )
				{
					this.objMainPlayControl.GetOpenState( out mainState );
				}
				if( this.objInstructionPlayControl != null )
				{
					this.objInstructionPlayControl.GetOpenState( out commentState );
				}
				if( mainState == ApOpenState.Opend )
				{
					// If the comment file is still Opening, nothing is done and SUCCESS is
					// returned with the state left at Loading, so the open completes only on a
					// later call.
					if( this.objInstructionPlayControl == null || ( this.objInstructionPlayControl != null && commentState != ApOpenState.Opening ) )
					{
						this.objMainPlayControl.SetSpeakerDevice( this.speakerName );
						this.objMainPlayControl.SetVolume( this.speakerVolume );
						this.objMainPlayControl.SetMute(this.speakerMute);
						this.objMainPlayControl.SetSpeedControlValue( this.speedControlValue );
						this.objMainPlayControl.SetToneControlValue( this.toneControlValue, Player.MaxToneRange );
						this.objMainPlayControl.SetNoiseCancelValue( (int)this.noiseCancelerValue );
						this.objMainPlayControl.SetChannelSeparatorValue( (int)this.channelSeparaterValue );
						AUDIOFORMAT format;
						this.objMainPlayControl.GetAudioFormat(out format);
						// The format reported by the opened file replaces the stored audioFormat
						// and fileType.
						this.audioFormat = AudioFormatTable.FormatToId(format);
						this.fileType = (FileType)format.FileType;
						if( this.openMode == DSS.PlayerLib.OpenMode.Edit || this.openMode == DSS.PlayerLib.OpenMode.EditDirect )
						{
							((IRecControl)this.objMainPlayControl).SetMicrophoneDevice( this.microphoneName );
							// Microphone setup runs only in edit modes, since only those opened
							// the control as an IRecControl.
							this.SetMicrophoneSense();
							this.SetMicrophoneLEDCtrlMode(this.microphoneName, LEDControlMode.LC_EXT);
						}
						if( this.objInstructionPlayControl != null )
						{
							if( commentState == ApOpenState.Opend )
							{
								this.objInstructionPlayControl.SetSpeakerDevice( this.speakerName );
								this.objInstructionPlayControl.SetVolume( this.speakerVolume );
								this.objInstructionPlayControl.SetMute(this.speakerMute);
								this.objInstructionPlayControl.SetSpeedControlValue( this.speedControlValue );
								this.objInstructionPlayControl.SetToneControlValue( this.toneControlValue, Player.MaxToneRange );
								this.objInstructionPlayControl.SetNoiseCancelValue( (int)this.noiseCancelerValue );
								this.objInstructionPlayControl.SetChannelSeparatorValue( (int)this.channelSeparaterValue );
								if( this.openMode == DSS.PlayerLib.OpenMode.Edit || this.openMode == DSS.PlayerLib.OpenMode.EditDirect )
								{
									((IRecControl)this.objInstructionPlayControl).SetMicrophoneDevice( this.microphoneName );
								}
							}
							else
							{
								// A comment file that did not reach Opend is released and dropped,
								// and the main dictation still opens.
								AudioProcWrapper.Release( this.objInstructionPlayControl );
								this.objInstructionPlayControl = null;
							}
						}
						// Duration is read before and after switching to Stop; a difference raises
						// CallUpdateDuration and, further down, saves the new recording time for
						// the file.
						int oldDur = this.Duration;
						this.playerState = PlayerState.Stop;
						int newDur = this.Duration;
						if( oldDur != newDur )
						{
							this.CallUpdateDuration( newDur );
						}

						// Clamps the saved position to the new length; with tempPotision 5000 and
						// newDur 3000 the playhead lands at 3000.
						this.objMainPlayControl.SetPosition( (uint)Math.Min( tempPotision, newDur ) );
						// For an unencrypted file the stored passwords of both files are cleared.
						if( format.Encrypt == 0 )
						{
							this.mainFile.OriginalPassword = null;
							this.mainFile.CurrentPassword = null;
							if( this.commentFile != null )
							{
								this.commentFile.OriginalPassword = null;
								this.commentFile.CurrentPassword = null;
							}
						}
						this.CallUpdateState();
						this.CallOpenProcessEnded();
						if( oldDur != newDur && mainFile != null && FileOperation.Instance != null && FileOperation.Instance.Processor != null )
						{
							FileOperation.Instance.Processor.SaveDictationRecordingTime( mainFile.CurrentPath, newDur );
						}
					}
				}
				else if( mainState == ApOpenState.NotOpen )
				{
					// A main file that ended NotOpen closes the dictation and returns E_API after
					// notifying listeners.
					this.CloseDictation( true );
					this.playerState = PlayerState.NotOpen;
					result = ResultCode.E_API;
					this.CallUpdateState();
					this.CallOpenProcessEnded();
				}
				else if( mainState == ApOpenState.Encrypt )
				{
					// An encrypted main file releases the controls with delay and stays open in
					// the Encrypted state, returning E_ENCRYPT.
					ReleaseControl( true );
					this.playerState = PlayerState.Encrypted;
					result = ResultCode.E_ENCRYPT;
					this.CallUpdateState();
					this.CallOpenProcessEnded();
				}
			}
			catch( Exception ex )
			{
				PlayerLog.Error( MethodBase.GetCurrentMethod(), String.Empty, ex );
				// Only an exception raised while still Loading closes the dictation; one thrown
				// after the switch to Stop is logged and the state is kept.
				if( this.playerState == PlayerState.Loading )
				{
					result = ResultCode.E_FAILURE;
					this.CloseDictation( true );
					this.playerState = PlayerState.NotOpen;
					this.CallUpdateState();
					this.CallOpenProcessEnded();
				}
			}

			PlayerLog.FailedError( result, MethodBase.GetCurrentMethod(), result.ToString() );
			return result;
		}

        private ResultCode OpenPlayControl(out IPlayControl control, string path, string password,
                                            OpenMode mode, bool sync)
        {
            ResultCode result = ResultCode.E_FAILURE;

            IPlayControl mControl = null;
            control = null;

            try
            {
                // Play mode gets a play-only control; every other mode gets a record control used
                // through its IPlayControl interface.
                if (mode == OpenMode.Play)
                {
                    mControl = AudioProcWrapper.GetPlayControl();
                }
                else
                {
                    objProcessRecControl = AudioProcWrapper.GetRecControl();
                    mControl = (IPlayControl)objProcessRecControl;
                }

                if (mControl != null)
                {
                    mControl.SetNotification(objPlayerNotification);
                    // Do not open files in device folders in VPN mode (WebDav access)
                    if (FileOperation.IsDeviceFolder(path) && RemoteSession.IsVpnMode)
                    {
                        result = ResultCode.SUCCESS;
                        control = mControl;
                    }
                    else
                    {
                        // The native code is mapped through ApError. On failure the control is
                        // released here, so the caller gets either an opened control or null.
                        result = ApError.ToResultCode(mControl.OpenFile(path, password, sync));

                        if (result == ResultCode.SUCCESS)
                        {
                            control = mControl;
                        }
                        else
                        {
                            AudioProcWrapper.Release(mControl);
                            mControl = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), String.Empty, ex);

                if (result == ResultCode.SUCCESS)
                {
                    result = ResultCode.E_FAILURE;
                }
            }

            this.objProcessRecControl = null;

            PlayerLog.FailedError(result, MethodBase.GetCurrentMethod(), result.ToString());

            return result;
        }

		private IRecControl NewRecControl( AUDIOFORMAT format, string path )
		{
			IRecControl mControl = null;

			try
			{
				mControl = AudioProcWrapper.GetRecControl();
				if( mControl != null )
				{
					mControl.SetNotification( objPlayerNotification );
					// A non-zero result from CreateNew releases the control, so callers receive
					// null for every failure, thrown or returned.
					if( mControl.CreateNew( ref format, path ) != 0 )
					{
						AudioProcWrapper.Release( mControl );
						mControl = null;
					}
				}
			}
			catch( Exception ex )
			{
				PlayerLog.Error( MethodBase.GetCurrentMethod(), String.Empty, ex );
			}

			if( mControl == null )
			{
				PlayerLog.Error( MethodBase.GetCurrentMethod(), String.Empty );
			}

			return mControl;
		}

		private ResultCode ReleaseControl( bool delay )
		{
			ResultCode result = ResultCode.E_FAILURE;

			try
			{
				// Controls parked by an earlier delayed release are freed first, before this call
				// handles the current ones.
				foreach( object control in this.delayReleaseList )
				{
					AudioProcWrapper.Release( control );
				}
				this.delayReleaseList.Clear();
			}
			catch( Exception ex )
			{
				PlayerLog.Error( MethodBase.GetCurrentMethod(), "ReleaseControl", ex );
			}

			try
			{
				this.objCurrentPlayControl = null;
				if( delay )
				{
					if( objAudioProcMgr != null )
					{
						objAudioProcMgr.AsyncRelease( this.objMainPlayControl );
						objAudioProcMgr.AsyncRelease( this.objInstructionPlayControl );
					}
					else
					{
						// Without an audio processing manager, the controls are parked in
						// delayReleaseList and their fields cleared. The immediate release below
						// then skips them, and the next ReleaseControl call frees them.
						if( this.objMainPlayControl != null )
						{
							this.delayReleaseList.Add( this.objMainPlayControl );
							this.objMainPlayControl = null;
						}
						if( this.objInstructionPlayControl != null )
						{
							this.delayReleaseList.Add( this.objInstructionPlayControl );
							this.objInstructionPlayControl = null;
						}
					}
				}
				if( this.objMainPlayControl != null )
				{
					AudioProcWrapper.Release( this.objMainPlayControl );
					this.objMainPlayControl = null;
				}
				if( this.objInstructionPlayControl != null )
				{
					AudioProcWrapper.Release( this.objInstructionPlayControl );
					this.objInstructionPlayControl = null;
				}
				result = ResultCode.SUCCESS;
			}
			catch( Exception ex )
			{
				PlayerLog.Error( MethodBase.GetCurrentMethod(), "ReleaseControl", ex );
			}

			return result;
		}

		private ResultCode PlayStateChangedProcess()
		{
			DrLedConditionType condition = DrLedConditionType.InvalidingMethod;

			// Only Stop and Rec map to an LED condition. Other states keep InvalidingMethod, which
			// ChangeLEDCondition rejects without touching the LED.
			switch( playerState )
			{
				case PlayerState.Stop:
					condition = DrLedConditionType.LedConditionStop;
					if( insertRecording )
					{
						condition = DrLedConditionType.LedConditionStopBlink;
					}
					break;
				case PlayerState.Rec:
					condition = DrLedConditionType.LedConditionRecord;
					if( insertRecording )
					{
						condition = DrLedConditionType.LedConditionRecordBlink;
					}
					// A verbal comment recording overrides both the normal and the
					// insert-recording record conditions.
					if( verbalCommentOnlyRecording || verbalCommentPosition > 0 )
					{
						condition = DrLedConditionType.LedConditionVerbalRecord;
					}
					break;
			}
			ChangeLEDCondition( condition );

			// The temporary speaker is switched in on entering Rec and restored on every other
			// state; the result is always SUCCESS whatever the LED call returned.
			if( playerState == PlayerState.Rec )
			{
				ChangeTemporarySpeaker();
			}
			else
			{
				RestoreTemporarySpeaker();
			}

			return ResultCode.SUCCESS;
		}

		private ResultCode SetMicrophoneLEDCtrlMode(string micName, LEDControlMode ledCtrlMode)
		{
			// Microphones that are not Minoza audio devices need no LED mode, so this reports
			// SUCCESS without doing anything.
			if (!DeviceController.IsMinozaAudio(micName))
				return ResultCode.SUCCESS;
			
			ResultCode ret = ResultCode.E_MIC_LEDCTRLMODECAHNGE;
			try
			{
				Device plugDevice = null;
				ret = FindDeviceFromMicrohpne(out plugDevice, micName, true);
				if (ret == ResultCode.SUCCESS)
				{
					// WASAPi non support
					using (AutoCriticalSection acs = new AutoCriticalSection(plugDevice, DeviceObjectKind.Audio))
					{
						// If the critical section is not enabled, ret keeps the SUCCESS from the
						// device lookup and nothing is changed.
						if (acs.IsEnable())
						{
							if (!plugDevice.DeviceDetailType.HasFlag(MinozaDeviceDetailType.OMD_UD_IC_WASAPI))
								return ResultCode.SUCCESS;

							// Switching to LC_NONE first passes through LC_EXT so the LED can be
							// turned off, then sets NONE.
							if (ledCtrlMode == LEDControlMode.LC_NONE)
							{
								//ledCtrlModeEXT to ledCtrlModeNONE=Turn the LED off according to the state.
								plugDevice.audioDev.SetLEDControlMode(LEDControlMode.LC_EXT);
								plugDevice.ChangeLed(DrLedConditionType.LedConditionOff);
							}
							ret = (ResultCode)plugDevice.audioDev.SetLEDControlMode(ledCtrlMode); 
						}
					}
				}
			}
			catch (Exception)
			{
				ret = ResultCode.E_FAILURE;
			}

			return ret;
		}
		#endregion

		#region LED control
		/// <summary>
		/// Changes the LED condition.
		/// </summary>
		/// <param name="condition">The condition.</param>
		/// <returns></returns>
		private ResultCode ChangeLEDCondition(DrLedConditionType condition)
		{
			// Rejecting InvalidingMethod makes states without an LED mapping a no-op.
			if(condition == DrLedConditionType.InvalidingMethod)
				return ResultCode.E_INVALID_ARG;

			this.ledController.ChangeLEDCondition(microphoneName, condition);
			return ResultCode.SUCCESS;
		}

		/// <summary>
		/// Changes the LED condition at add index mark.
		/// </summary>
		/// <returns></returns>
		private ResultCode ChangeLEDConditionAtAddIndexMark()
		{
			// The base condition follows the same Stop/Rec and insert-recording mapping as
			// PlayStateChangedProcess, without the verbal comment case.
			if (playerState == PlayerState.Rec)
			{
				if (insertRecording)
				{
					return ChangeLEDConditionAtAddIndexMark(DrLedConditionType.LedConditionRecordBlink);
				}
				else
				{
					return ChangeLEDConditionAtAddIndexMark(DrLedConditionType.LedConditionRecord);
				}
			}
			if (insertRecording)
			{
				return ChangeLEDConditionAtAddIndexMark(DrLedConditionType.LedConditionStopBlink);
			}
			return ChangeLEDConditionAtAddIndexMark(DrLedConditionType.LedConditionStop);
		}
		/// <summary>
		/// Changes the LED condition at add index mark.
		/// </summary>
		/// <param name="currentCondition">The current condition.</param>
		/// <returns></returns>
		private ResultCode ChangeLEDConditionAtAddIndexMark(DrLedConditionType currentCondition)
		{
			if (currentCondition == DrLedConditionType.InvalidingMethod)
				return ResultCode.E_INVALID_ARG;

			// Passes the coupled condition, the base condition to use after it, and the value 2000
			// to the LED controller.
			return this.ledController.ChangeLEDCondition(microphoneName, DrLedConditionType.LedConditionCoupled, currentCondition, 2000);
		}
		/// <summary>
		/// Changes the LED condition at new recording.
		/// </summary>
		/// <returns></returns>
		private ResultCode ChangeLEDConditionAtNewRecording()
		{
			// Passes the error condition, then Off, with the value 1000 to the LED controller.
			return this.ledController.ChangeLEDCondition(microphoneName, DrLedConditionType.LedConditionError, DrLedConditionType.LedConditionOff, 1000);
		}
		#endregion
    }
}
