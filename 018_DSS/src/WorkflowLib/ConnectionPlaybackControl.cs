/*
 * Lets two processes exchange window commands and short text through a named shared memory block
 * with two slots. Each instance creates a hidden popup window and writes its handle into a free
 * slot. A sender writes a command and text into the other instance's slot and then sends that
 * window a custom message. On that message the receiver reads its own slot in WndProc, raises the
 * matching event and caches any text for the Text property. Dispose clears this instance's slot
 * and closes the mapping, so the slot can be taken again.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using DSS.FileOperationLib.Log;
using DSS.UtilityLib;

namespace DSS.WorkflowLib
{
	/// <summary>
	/// 編集デバイス連結・再生コントロールクラス
	/// </summary>
    sealed public class ConnectionPlaybackControl : NativeWindow, IDisposable
	{
		/// <summary>
		/// 編集デバイス連結・再生コントロール要求
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct CONNECTPLAYCTRLINFO
		{
			internal IntPtr	hWnd;		// コントロールのウィンドウハンドル
			internal ReqCommand	Command;	// コマンド
			/// <summary>
			/// Text is marshaled inline as a fixed 1016-character buffer, so the struct has a fixed
			/// size and two copies fill the mapping exactly.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1016)]
			internal string	Text;		// テキスト
		}
		/// <summary>
		/// コマンド
		/// </summary>
		enum ReqCommand : uint
		{
			Show	= 1u,	// ウィンドウ表示
			Hide	= 2u,	// ウィンドウ非表示
			Close	= 3u,	// ウィンドウ閉じる
			Text	= 4u,	// テキスト
			Restore	= 5u,	// ウィンドウを元のサイズに戻す
		}
		/// <summary>
		/// Private message number sent to the peer window to signal that a command is waiting in
		/// its slot.
		/// </summary>
		const uint WM_DSS_CONTACT = 0x00002502;	// ウィンドウメッセージ

        /// <summary>
        /// The same name is used for the shared mapping and the window caption, so every instance
        /// opens the same block.
        /// </summary>
        const string MappingName = "DSS_ConnectionPlaybackControl";	// ファイルマッピングオブジェクト名
		/// <summary>
		/// This instance's own slot data: hWnd identifies its slot in the mapping, and Text holds
		/// the last text received.
		/// </summary>
		CONNECTPLAYCTRLINFO myInfo;

        /// <summary>
        /// Slot i starts at i * OneDataSize bytes into the view.
        /// </summary>
        UInt32 OneDataSize = (UInt32)(Marshal.SizeOf(typeof(CONNECTPLAYCTRLINFO)));		// 1体のサイズ
		UInt32 MappingSize = (UInt32)(Marshal.SizeOf(typeof(CONNECTPLAYCTRLINFO))*2);	// ファイルマッピングオブジェクトのサイズ
		IntPtr hMapping = IntPtr.Zero;									// マッピングオブジェクト

		/// <summary>
		/// Creates the hidden window, then opens the mapping, or creates it if none exists yet; a
		/// new mapping has both slots zeroed before use. The first slot with a zero handle receives
		/// this window's handle. If both slots are taken, nothing is written, and incoming commands
		/// are then not found by GetCommand. Exceptions are swallowed; without a mapping handle
		/// every request returns COMMON_FAILURE.
		/// </summary>
		public ConnectionPlaybackControl()
		{
			try
			{
				uint dwStyle = (uint)(WS.WS_POPUP);
				CreateParams p = new CreateParams();
				p.Caption = MappingName;
				p.ClassStyle = 0;
				p.Style = (int)dwStyle;
				CreateHandle(p);

				myInfo.hWnd = this.Handle;

				bool bNewMap = false;

				// ファイルマッピングを開く
				hMapping = Win32.OpenFileMapping(FILEMAPPING_ACCESS.ALL_ACCESS, false, MappingName);
				if( hMapping == IntPtr.Zero )
				{
					// ファイルマッピングを作る
					hMapping = Win32.CreateFileMapping(new IntPtr(-1), null, FILEMAPPING_PROTECT.PAGE_READWRITE, 0, MappingSize, MappingName);
					bNewMap = true;
				}
				if( hMapping != IntPtr.Zero )
				{
					// ファイルマッピングをビューに貼り付ける
					IntPtr pView = Win32.MapViewOfFile(hMapping, FILEMAPPING_ACCESS.ALL_ACCESS, 0, 0, MappingSize);
					if( pView != IntPtr.Zero )
					{
						if( bNewMap )
						{
							CONNECTPLAYCTRLINFO EmpInfo = new CONNECTPLAYCTRLINFO();
							Marshal.StructureToPtr(EmpInfo, pView, false);
							Marshal.StructureToPtr(EmpInfo, pView + (int)OneDataSize, false);
						}
						// 構造体にマーシャル
						CONNECTPLAYCTRLINFO[] Info = new CONNECTPLAYCTRLINFO[2];
						Info[0] = (CONNECTPLAYCTRLINFO)Marshal.PtrToStructure(pView, typeof(CONNECTPLAYCTRLINFO));
						Info[1] = (CONNECTPLAYCTRLINFO)Marshal.PtrToStructure(pView + (int)OneDataSize, typeof(CONNECTPLAYCTRLINFO));

						// ファイルマッピング内を走査して、自アプリ以外でファイルマッピング上にハンドルが無い場所を探す
						for (int i = 0; i < 2; i++)
						{
							if( Info[i].hWnd == IntPtr.Zero )
							{
								Info[i].hWnd = myInfo.hWnd;
								Marshal.StructureToPtr(Info[i], pView + (int)(i * OneDataSize), false);
								break;
							}
						}

						Win32.UnmapViewOfFile(pView);
					}
				}
			}
			catch(Exception)
			{
			}
		}
		/// <summary>
		/// Dispose zeroes hMapping on its first run, so a later call only retries DestroyHandle.
		/// </summary>
		~ConnectionPlaybackControl()
		{
			Dispose();
		}
		public void Dispose()
		{
			// The slot is cleared before the handle is closed, because RemoveMyInfo maps its view
			// through hMapping.
			if( hMapping != IntPtr.Zero )
			{
				RemoveMyInfo();
				Win32.CloseHandle(hMapping);
				hMapping = IntPtr.Zero;
			}

			try
			{
				DestroyHandle();
			}
			catch(Exception)
			{
			}
		}

		[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name="FullTrust")]
		protected override void WndProc(ref Message m)
		{
			// Only the custom message is interpreted, and its payload is read from this instance's
			// slot, since the message parameters are sent as zero. Every message, this one
			// included, is passed on to the base handler.
			if( m.Msg == WM_DSS_CONTACT )
			{
				CONNECTPLAYCTRLINFO info;
				if( GetCommand(out info) == ResultCode.SUCCESS )
				{
					switch(info.Command)
					{
						case ReqCommand.Show:
							if( DemandedShowWindow != null )
							{
								DemandedShowWindow(this, new EventArgs());
							}
							break;
						case ReqCommand.Hide:
							if( DemandedHideWindow != null )
							{
								DemandedHideWindow(this, new EventArgs());
							}
							break;
						case ReqCommand.Close:
							if( DemandedCloseWindow != null )
							{
								DemandedCloseWindow(this, new EventArgs());
							}
							break;
						case ReqCommand.Text:
							// The text is stored before ReceiveText is raised, so handlers can
							// read it through the Text property.
							myInfo.Text = info.Text;
							if( ReceiveText != null )
							{
								ReceiveText(this, new EventArgs());
							}
							break;
						case ReqCommand.Restore:
							if( DemandedRestoreWindow != null )
							{
								DemandedRestoreWindow(this, new EventArgs());
							}
							break;
					}
				}
			}
			base.WndProc(ref m);
		}

		public ResultCode RequestShowWindow()
		{
			return SendCommand(ReqCommand.Show, "");
		}
		public ResultCode RequestHideWindow()
		{
			return SendCommand(ReqCommand.Hide, "");
		}
		public ResultCode RequestCloseWindow()
		{
			return SendCommand(ReqCommand.Close, "");
		}
		public ResultCode SendText(string text)
		{
			return SendCommand(ReqCommand.Text, text);
		}
		public ResultCode RequestRestoreWindow()
		{
			return SendCommand(ReqCommand.Restore, "");
		}
		public string Text
		{
			get
			{
				return myInfo.Text;
			}
		}

		/// <summary>
		/// 送信
		/// </summary>
		/// <param name="command">要求</param>
		/// <returns>処理結果コード</returns>
		ResultCode SendCommand(ReqCommand command, string txet)
		{
			// Writes to the first slot holding a handle other than this window's, so with two
			// slots the only possible target is the other instance. Text is cleared for commands
			// other than Text. SUCCESS is returned only when that handle is still a live window.
			// SendMessage waits until the receiver has processed the message, so the receiver
			// reads its slot while the data is in place.
			ResultCode result = ResultCode.COMMON_FAILURE;
			try
			{
				if( hMapping != IntPtr.Zero )
				{
					// ファイルマッピングをビューに貼り付ける
					IntPtr pView = Win32.MapViewOfFile(hMapping, FILEMAPPING_ACCESS.ALL_ACCESS, 0, 0, MappingSize);
					if( pView != IntPtr.Zero )
					{
						// 構造体にマーシャル
						CONNECTPLAYCTRLINFO[] Info = new CONNECTPLAYCTRLINFO[2];
						Info[0] = (CONNECTPLAYCTRLINFO)Marshal.PtrToStructure(pView, typeof(CONNECTPLAYCTRLINFO));
						Info[1] = (CONNECTPLAYCTRLINFO)Marshal.PtrToStructure(pView + (int)OneDataSize, typeof(CONNECTPLAYCTRLINFO));

						// ファイルマッピング内を走査して、自アプリの情報以外を探す
						for( int i=0; i<2; i++ )
						{
							if( Info[i].hWnd != IntPtr.Zero && (IntPtr)Info[i].hWnd != myInfo.hWnd )
							{
								Info[i].Command = command;
								Info[i].Text = "";
								if( command == ReqCommand.Text )
								{
									Info[i].Text = txet;
								}
								Marshal.StructureToPtr(Info[i], pView + (int)(i * OneDataSize), false);

								// ウィンドウが生きているかチェック
								if( Win32.IsWindow(Info[i].hWnd) )
								{
									Win32.SendMessage(Info[i].hWnd, WM_DSS_CONTACT, 0, 0);
									result = ResultCode.SUCCESS;
								}

								break;
							}
						}

						Win32.UnmapViewOfFile(pView);
					}
				}
			}
			catch(Exception)
			{
			}
			return result;
		}
		ResultCode GetCommand(out CONNECTPLAYCTRLINFO info)
		{
			// Copies out this window's slot, whose command and text were written by the sender;
			// fails when this window holds no slot.
			ResultCode result = ResultCode.COMMON_FAILURE;
			info = new CONNECTPLAYCTRLINFO();
			try
			{
				if( hMapping != IntPtr.Zero )
				{
					// ファイルマッピングをビューに貼り付ける
					IntPtr pView = Win32.MapViewOfFile(hMapping, FILEMAPPING_ACCESS.ALL_ACCESS, 0, 0, MappingSize);
					if( pView != IntPtr.Zero )
					{
						// 構造体にマーシャル
						CONNECTPLAYCTRLINFO[] Info = new CONNECTPLAYCTRLINFO[2];
						Info[0] = (CONNECTPLAYCTRLINFO)Marshal.PtrToStructure(pView, typeof(CONNECTPLAYCTRLINFO));
						Info[1] = (CONNECTPLAYCTRLINFO)Marshal.PtrToStructure(pView + (int)OneDataSize, typeof(CONNECTPLAYCTRLINFO));

						// ファイルマッピング内を走査して、自アプリのウィンドウハンドルペアを探す
						for (int i = 0; i < 2; i++)
						{
							if( (IntPtr)Info[i].hWnd == myInfo.hWnd )
							{
								info = Info[i];
								result = ResultCode.SUCCESS;
								break;
							}
						}

						Win32.UnmapViewOfFile(pView);
					}
				}
			}
			catch(Exception)
			{
			}
			return result;
		}
		ResultCode RemoveMyInfo()
		{
			// Zeroes the handle, command and text in this window's slot, so another instance can
			// register there and senders no longer target this window.
			ResultCode result = ResultCode.COMMON_FAILURE;
			try
			{
				if( hMapping != IntPtr.Zero )
				{
					// ファイルマッピングをビューに貼り付ける
					IntPtr pView = Win32.MapViewOfFile(hMapping, FILEMAPPING_ACCESS.ALL_ACCESS, 0, 0, MappingSize);
					if( pView != IntPtr.Zero )
					{
						// 構造体にマーシャル
						CONNECTPLAYCTRLINFO[] Info = new CONNECTPLAYCTRLINFO[2];
						Info[0] = (CONNECTPLAYCTRLINFO)Marshal.PtrToStructure(pView, typeof(CONNECTPLAYCTRLINFO));
						Info[1] = (CONNECTPLAYCTRLINFO)Marshal.PtrToStructure(pView + (int)OneDataSize, typeof(CONNECTPLAYCTRLINFO));

						// ファイルマッピング内を走査して、自アプリのウィンドウハンドルペアを探す
						for(int i=0; i<2; i++)
						{
							if( (IntPtr)Info[i].hWnd == myInfo.hWnd )
							{
								Info[i].hWnd = IntPtr.Zero;
								Info[i].Command = (ReqCommand)0;
								Info[i].Text = "";
								Marshal.StructureToPtr(Info[i], pView + (int)(i * OneDataSize), false);

								result = ResultCode.SUCCESS;

								break;
							}
						}

						Win32.UnmapViewOfFile(pView);
					}
				}
			}
			catch(Exception)
			{
			}
			return result;
		}

		public event EventHandler DemandedShowWindow;
		public event EventHandler DemandedHideWindow;
		public event EventHandler DemandedCloseWindow;
		public event EventHandler DemandedRestoreWindow;
        public event EventHandler ReceiveText;
    }
}
