/*
 * Tracks started file-operation commands and per-device connection jobs. CommandManager is one
 * shared instance holding the commands that started successfully. It drops entries once their
 * Status leaves Processing, and it can cancel the rest and optionally poll until none remain.
 * DeviceConnect keeps at most one ConnectCommand per device: Connect disposes any earlier one,
 * then starts a new one. That command registers the storage device info with retries, then
 * registers the device's folders, either on a worker thread or synchronously when propChange is
 * set. When it finishes it raises ConnectCompleted, which removes and disposes the entry. Each
 * DeviceConnect operation takes the device's AutoCriticalSection first and the connections lock
 * second.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using DSS.DeviceOperation;
using DSS.FileOperationLib.Log;
using DSS.FolderLib;

namespace DSS.FileOperationLib
{
    //------------------------------------------------------------------------------------
	// コマンドマネージャ
    //------------------------------------------------------------------------------------
    internal class CommandManager : IDisposable
    {
        private const string className = "CommandManager";


        #region インスタンス

        /// <summary>
        /// Created lazily by GetInstance and cleared by ReleaseInstance, so the next GetInstance
        /// after a release builds a fresh manager.
        /// </summary>
        private static CommandManager instance;

		public static CommandManager GetInstance()
		{
            if (instance == null)
            {
                instance = new CommandManager();
            }

            return instance;
		}

		public static void ReleaseInstance()
		{
            if (instance != null)
            {
                // Dispose runs Cancel(true), so ReleaseInstance blocks until every tracked command
                // has left Processing.
                instance.Dispose();
                instance = null;
            }
		}

		#endregion



        // 実行中コマンド
        private List<IFoCommand> commandList = new List<IFoCommand>();
		/// <summary>
		/// Guards commandList; Start, Cancel and ProcessCount each take it before reading or
		/// pruning the list.
		/// </summary>
		private  object lockCommandList = new object();



        //----------------------------------------------
		// コンストラクタ/デストラクタ
		//----------------------------------------------
        private CommandManager() 
        {
        }

        /// <summary>
        /// The finalizer funnels into Dispose; an explicit Dispose calls SuppressFinalize, so this
        /// does not run a second time.
        /// </summary>
        ~CommandManager()
        {
            this.Dispose();
        }


        //----------------------------------------------
		// 解放
		//----------------------------------------------
		public void Dispose()
        {
			// 実行中のコマンドは終了待ち
            this.Cancel(true);
            GC.SuppressFinalize(this);
        }


		//----------------------------------------------
		// コマンド開始
		//----------------------------------------------
		public ResultCode Start(IFoCommand command)
        {
			if (command == null)
			{
				// A null command is reported as ERROR_MEMORY and never added to the list.
				return ResultCode.ERROR_MEMORY;
			}

			ResultCode result = ResultCode.ERROR_FAILURE;

            try
            {
                lock (this.lockCommandList)
                {
                    // コマンド完了分削除
                    for (int index = this.commandList.Count-1; index >= 0; index--)
                    {
                        // The loop walks backwards so RemoveAt does not shift entries that have
                        // not been checked yet.
                        if (this.commandList[index].Status != FoCommandStatus.Processing)
                        {
                            this.commandList.RemoveAt(index);
                        }
                    }

                    // コマンド実行
                    result = command.Start();
                    // Only commands that started successfully are tracked, so Cancel and
                    // ProcessCount never see a command whose Start failed.
                    if (result == ResultCode.SUCCESS)
                    {
                        this.commandList.Add(command);
                    }
                }
            }
            catch (Exception ex)
            {
                // After an exception, result is whatever was last assigned: ERROR_FAILURE if
                // command.Start never returned.
                Logging.Error(className, "Start", string.Empty, ex);
            }

            return result;
		}


        //----------------------------------------------
		// コマンドキャンセル
		//----------------------------------------------
		public ResultCode Cancel(bool wait)
        {
            ResultCode result = ResultCode.SUCCESS;

            try
            {
                // Starting at 1 makes the loop body run at least once, even when wait is false.
                int count = 1;
                while (count > 0)
                {
                    lock (this.lockCommandList)
                    {
                        // 実行中はキャンセル、完了分は削除
                        for (int index = this.commandList.Count-1; index >= 0; index--)
                        {
                            // Each pass asks every Processing command to cancel again; an entry
                            // leaves the list only after its Status has changed.
                            if (this.commandList[index].Status == FoCommandStatus.Processing)
                            {
                                this.commandList[index].Cancel();
                            }
                            else
                            {
                                this.commandList.RemoveAt(index);
                            }
                        }

                        // Only commands still Processing remain at this point, so count is the
                        // number still being waited on.
                        count = this.commandList.Count;
                    }

                    // With wait false there is exactly one pass: cancellation is requested and
                    // SUCCESS returns without waiting.
                    if (wait == false)
                    {
                        break;
                    }

                    if (count > 0)
                    {
                        // Polls every 100 ms with no upper bound; the loop ends only when no
                        // tracked command is Processing.
                        Thread.Sleep(100);
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.Error(className, "Cancel", string.Empty, ex);
                result = ResultCode.ERROR_FAILURE;
            }
            
            return result;
		}



        //----------------------------------------------
		// 処理カウント
		//----------------------------------------------
		public int ProcessCount
        {
			get 
            {
                // Returns 0 if pruning throws.
                int count = 0;
                try
                {
                    lock (this.lockCommandList)
                    {
                        // コマンド完了分削除
                        for (int index = this.commandList.Count-1; index >= 0; index--)
                        {
                            // Reading the count also prunes finished commands, the same way Start
                            // does.
                            if (this.commandList[index].Status != FoCommandStatus.Processing)
                            {
                                this.commandList.RemoveAt(index);
                            }
                        }

                        count = this.commandList.Count;
                    }
                }
                catch (Exception ex)
                {
                    Logging.Error(className, "ProcessCount", string.Empty, ex);
                }

                return count;
			}
		}
	}

    //------------------------------------------------------------------------------------
	// 機器通信
    //------------------------------------------------------------------------------------
    internal class DeviceConnect : IDisposable
    {
		private const string className = "DeviceConnect";


		// コネクト
		private List<ConnectCommand> connections = new List<ConnectCommand>();
		/// <summary>
		/// Guards connections; each method takes it only after the device's AutoCriticalSection is
		/// held.
		/// </summary>
		private object lockConnections = new object();



		//----------------------------------------------
		// コンストラクタ/デストラクタ
		//----------------------------------------------
		internal DeviceConnect() 
		{
		}


		//----------------------------------------------
		// 解放
		//----------------------------------------------
		public void Dispose()
		{
			// Only empties the list; the ConnectCommand entries are not stopped or disposed here.
			this.connections.Clear();
        }


		//----------------------------------------------
		// 機器接続
		//----------------------------------------------
		internal ResultCode Connect(Device device, bool download, bool modeChange, out MediaSetting media)
		{
			Logging.Info(className, "Connect", "Args: [{0}]", Logging.Args(device, download, modeChange));

            ResultCode result = ResultCode.ERROR_FAILURE;
            // media stays Undefined unless the new command starts successfully.
            media = MediaSetting.Undefined;

			using (AutoCriticalSection autoCs = new AutoCriticalSection(device))
			{
				// If the device's critical section is not enabled, the method returns at once
				// without touching connections.
				if (!autoCs.IsEnable())
				{
					return ResultCode.ERROR_CS_INITIALIZED;
				}


				try
				{
					// 機器参照取得
					lock (this.lockConnections)
					{
						// 接続済みなら破棄
						ConnectCommand conn = null;
						foreach (ConnectCommand item in this.connections)
						{
							if (item.Device.Equals(device))
							{
								conn = item;
								// The loop breaks right after Remove, so the foreach never
								// continues over the modified list.
								this.connections.Remove(item);
								break;
							}
						}

						if (conn != null)
						{
							// Disposing the earlier command calls Stop(0), which raises its cancel
							// flag without waiting for its worker thread.
							conn.Dispose();
						}

						// 接続開始
						ConnectCommand connect = new ConnectCommand(device, download, modeChange);
                        // The subscription lets the command's entry be removed and disposed once
                        // its folder registration finishes.
                        connect.ConnectCompleted += new ConnectCompletedProc(this.ConnectCommand_ConnectCompleted);
						result = connect.Start();
						// On success the command is tracked and its Media, filled during Start, is
						// passed out. On failure the device's folder registration is undone.
						if (result == ResultCode.SUCCESS)
						{
							// 接続一覧に登録
							this.connections.Add(connect);
			                media = connect.Media;
                        }
                        else
                        {
                            // 失敗したら登録抹消
                            FileOperation.Instance.Processor.UnRegisterStorageDeviceFolder(device);
                        }
                    }
                }
				catch (Exception ex)
				{
					Logging.Error(className, "Connect", string.Empty, ex);
				}
			}

            return result;
		}


		//----------------------------------------------
		// 機器接続解除
		//----------------------------------------------
		internal ResultCode Disconnect(Device device)
		{
			Logging.Info(className, "Disconnect", "Args: [{0}]", Logging.Args(device));

            ResultCode result = ResultCode.ERROR_FAILURE;

			using (AutoCriticalSection autoCs = new AutoCriticalSection(device))
			{
				if (!autoCs.IsEnable())
				{
					return ResultCode.ERROR_CS_INITIALIZED;
				}

				try
				{
					lock (this.lockConnections)
					{
						// 接続中なら停止して破棄
						ConnectCommand conn = null;
						foreach (ConnectCommand item in this.connections)
						{
							if (item.Device.Equals(device))
							{
								conn = item;
								this.connections.Remove(item);
								break;
							}
						}

						if (conn != null)
						{
							// Raises the cancel flag and waits up to 3*1000 = 3000 ms, checking
							// every 50 ms, for the worker thread to clear itself.
							conn.Stop(3*1000);
							conn.Dispose();
						}


                        // Unregistration runs even when no connection was tracked, and its code
                        // becomes the method's result.
                        result = FileOperation.Instance.Processor.UnRegisterStorageDeviceFolder(device);
					}
				}
				catch (Exception ex)
				{
					Logging.Error(className, "Disconnect", string.Empty, ex);
				}
			}

			return result;
		}


		//----------------------------------------------
		// 機器接続コマンド完了通知
		//----------------------------------------------
		private void ConnectCommand_ConnectCompleted(Device device)
		{
			using (AutoCriticalSection autoCs = new AutoCriticalSection(device))
			{
				if (!autoCs.IsEnable())
				{
					return;
				}


				try
				{
					// 完了した接続を破棄
					lock (this.lockConnections)
					{
						ConnectCommand conn = null;
						foreach (ConnectCommand item in this.connections)
						{
							// Requiring Completed keeps a newer, still-running connection for the
							// same device from being removed by this notification.
							if (item.Device.Equals(device) && item.Completed)
							{
								conn = item;
								this.connections.Remove(item);
								break;
							}
						}

						if (conn != null)
						{
							// Dispose then calls Stop(0), which returns at once because completed
							// is already true.
							conn.Dispose();
						}
					}
				}
				catch (Exception ex)
				{
					Logging.Error(className, "ConnectCommand_ConnectCompleted", string.Empty, ex);
				}
			}
		}

		//----------------------------------------------
		// 機器通信クラス
		//----------------------------------------------
		private class ConnectCommand : IDisposable
		{
            public event ConnectCompletedProc ConnectCompleted;

            public MediaSetting Media
            {
                get{ return this.media;}
            }
			private MediaSetting media = MediaSetting.Undefined;
			/// <summary>
			/// Guards the thread field; Stop polls it to detect that the worker has exited.
			/// </summary>
			private object lockThread = new Object();


			private Device device;
			private Thread thread;
            private FolderReference rootFolder;
            private bool download;
            private bool propChange;

			/// <summary>
			/// cancel is set by Stop and read through IsCancel by the folder registration;
			/// completed makes later Start calls return SUCCESS and Stop calls return at once.
			/// </summary>
			private bool cancel;
			private bool completed;


			internal ConnectCommand(Device device, bool download, bool propChange)
			{
				this.device = device;
				this.download = download;
                this.propChange = propChange;
			}

			~ConnectCommand()
			{
				this.Dispose();
			}

			public void Dispose()
			{
                // Detaching the handler first means a worker that finishes after disposal does not
                // call back into DeviceConnect.
                this.ConnectCompleted = null;
				this.Stop(0);
				// With device null, any later Start or Stop returns ERROR_CONNECT.
				this.device = null;
			}


			// 実行開始
			internal ResultCode Start()
			{
				// 機器情報がnullは処理しない
				if (this.device == null)
				{
					return ResultCode.ERROR_CONNECT;
				}


				if (this.completed)
				{
					return ResultCode.SUCCESS;
				}


				ResultCode result = ResultCode.ERROR_FAILURE;

				// If a worker thread already exists, nothing runs and ERROR_FAILURE is returned.
				lock (this.lockThread)
				{
					// 実行中は終了
					if (this.thread == null)
					{
                        try
                        {
                            // Up to 5 attempts, each failure followed by a 100 ms sleep and a
                            // warning. Example: four failures then success gives four sleeps,
                            // about 400 ms.
                            for (int retry = 0; retry < 5; retry++)
                            {
                                // 成功または機器バージョンエラーはリトライしない
                                result = FileOperation.Instance.Processor.RegisterStorageDeviceInfo(this.device, this.propChange, out this.rootFolder, out this.media);
                                // A device-version error ends the retries early because repeating
                                // the call does not change the answer.
                                if (result == ResultCode.SUCCESS || result == ResultCode.ERROR_DEVICE_VERSION)
                                {
                                    break;
                                }
                                System.Threading.Thread.Sleep(100);
                                Logging.Warn(className, "Start", "RegisterStorageDeviceInfo: retry {0}", retry);
                            }

                            if (result == ResultCode.SUCCESS)
                            {
                                // Without propChange a worker thread is started and Start returns
                                // SUCCESS before the folders are registered.
                                if (!this.propChange)
                                {
                                    this.thread = new Thread(this.ConnectProc);
                                    this.thread.Name = "ConnectCommand - ConnectProc";
                                    this.thread.Start();
                                }
                                else
                                {
                                    // 環境変更の場合は同期通知
                                    result = this.Connecting(false);
                                }
                            }
                        }
                        catch (Exception)
                        {
                            // Resetting thread lets a later Start try again; the exception itself
                            // is swallowed.
                            this.thread = null;
                        }
					}
				}


				return result;
			}


			// 実行終了
			internal ResultCode Stop(int waitTime)
			{
				// 機器情報がnullは処理しない
				if (this.device == null)
				{
					return ResultCode.ERROR_CONNECT;
				}


				// A command that has finished or is already cancelling returns SUCCESS
				// immediately, so a second Stop never waits.
				if (this.completed || this.cancel)
				{
					return ResultCode.SUCCESS;
				}

                this.cancel = true;

				bool stop = true;
				// time counts down 50 ms per sleep. With waitTime 0 the thread is checked once;
				// with 3000 there are at most 60 sleeps.
				int time = waitTime;
				// ERROR_CANCEL is returned when the worker is still running as time runs out.
				ResultCode result = ResultCode.ERROR_CANCEL;

				while (stop)
				{
					lock (this.lockThread)
					{
						if (this.thread == null)
						{
							stop = false;
							result = ResultCode.SUCCESS;
						}
					}


					// 指定時間経過は終了
					if (time <= 0)
					{
						stop = false;
					}


					if (stop)
					{
						// 50ms定期 
						Thread.Sleep(50);
						time -= 50;
					}
				}


				return result;
			}


			internal Device Device
			{
				get { return this.device; }
			}

			internal bool Completed
			{
				get { return this.completed; }
			}


			// 接続
			private void ConnectProc()
			{
                // The worker discards the result; its outcome reaches DeviceConnect only through
                // the completion event.
                this.Connecting(true);
            }

            // 接続
            private ResultCode Connecting(bool syncNotify)
            {
                ResultCode result = ResultCode.ERROR_FAILURE;

                try
                {
                    // Passing IsCancel lets the registration check the cancel flag that Stop
                    // raises.
                    result = FileOperation.Instance.Processor.RegisterStorageDeviceFolder(this.device, this.media, this.rootFolder, this.download,this.propChange, syncNotify, new IsCancelProc(this.IsCancel));
                }
                catch (Exception ex)
                {
                    Logging.Error(className, "ConnectProc", string.Empty, ex);
                }

                // completed is set before thread is cleared and before notification, so the
                // DeviceConnect handler sees Completed as true.
                this.completed = true;

                lock (this.lockThread)
                {
                    // Clearing thread is the signal Stop waits for.
                    this.thread = null;
                }

                // 完了を通知
                try
                {
                    // The handler runs on the worker thread for an async connect, and on the
                    // caller's thread when propChange made it synchronous.
                    if (this.ConnectCompleted != null)
                    {
                        this.ConnectCompleted(this.device);
                    }
                }
                catch (Exception ex)
                {
                    Logging.Error(className, "ConnectProc", string.Empty, ex);
                }

                // 結果を返却
                return result;
            }


			private bool IsCancel()
			{
				return this.cancel;
			}
		}

		// 機器通信イベント
		private delegate void ConnectCompletedProc(Device device);
	}
}
