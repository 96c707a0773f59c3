/*
 * Wraps one SDK IOADevice. The constructor queries the SDK interfaces that fit the device type
 * (DVR, RM, FS or general), builds the storage, HID and audio child objects, fills a KeepDataClass
 * cache (model name, IDs, versions, USB mode, author ID) and works out a detailed device kind from
 * the type and product ID. Most public getters answer from that cache, while setters and USB mode
 * changes go to the device through the SDK interfaces. Bit 0x10 of the cached mode marks a mode
 * switch under way and blocks most calls until CreateDeviceInfo reads the cache again. Child
 * objects are reference-counted through IncrementRef/DecrementRef and released by polling Clear*
 * methods, and SDK callbacks for settings changes, button events and author ID changes are passed
 * on as .NET events. Dispose releases the children first and then every COM interface, through
 * ClearDevice on the thread that owns invokeControl.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections.Concurrent;
using interop.SoltaRel;

namespace DSS.DeviceOperation
{
	/// <summary>
	/// オリンパスデバイスを扱うクラスです。
	/// </summary>
	public class Device : IDisposable
	{
		#region NestedClasses

		/// <summary>
		/// モード変更時通知クラス
		/// </summary>
		public class ModeChangeEventArgs : EventArgs
		{
			/// <summary>
			/// Read-only snapshot handed to ModeChangeNotify subscribers: keepData.deviceMode, plus
			/// either the device type given to CreateDeviceInfo or 0 when DeleteStorageInformation
			/// raises the event.
			/// </summary>
			readonly uint _nowMode = 0;
			readonly uint _nowType = 0;

			/// <summary>
			/// コンストラクタ
			/// </summary>
			/// <param name="mode">現在のモード</param>
			/// <param name="type">現在のデバイスタイプ</param>
			public ModeChangeEventArgs(uint mode, uint type)
			{
				_nowMode = mode;
				_nowType = type;
			}

			/// <summary>
			/// 現在のモード
			/// </summary>
			public uint deviceMode
			{
				get
				{
					return _nowMode;
				}
			}

			/// <summary>
			/// 現在のデバイスモード
			/// </summary>
			public uint deviceType
			{
				get
				{
					return _nowType;
				}
			}
		}

		/// <summary>
		/// デバイスの内部保持データ
		/// </summary>
		private class KeepDataClass
		{
			/// <summary>
			/// Handle as read from ioaDevice.Handle by SetCoreKeepData; GetDeviceHandle returns it
			/// without asking the device again.
			/// </summary>
			public uint deviceHandle;
			/// <summary>
			/// Firmware version packed with the major number in the high 16 bits and
			/// minor*10+suffix in the low 16 bits, as GetVersion unpacks it; 0 when the read
			/// failed.
			/// </summary>
			public uint mailVersion;
			/// <summary>
			/// Same packing as mailVersion. 0 means the device has no sub version, and GetVersion
			/// then leaves the sub version text empty.
			/// </summary>
			public uint subVersion;
			public uint venderID;
			public uint productID;
			/// <summary>
			/// Current mode as SetModeKind bits, plus bit 0x10 (AUTHORID_MAX_LEN) while a mode
			/// change is under way. SetCoreKeepData overwrites the whole value, and that is what
			/// clears the bit again.
			/// </summary>
			public uint deviceMode;
			/// <summary>
			/// Supported target modes as the bit set from ToSupportSetModeKind (0x1, 0x2, 0x4, 0x8
			/// for USB modes 1 to 4). SetMode and Reconnect test these bits before they send
			/// ChangeMode.
			/// </summary>
			public uint supportChangeMode;
			public DeviceTypeKind deviceType;
			public string serialNumber = "";
			public string modelName = "";
			/// <summary>
			/// Last known author ID. Reads that come back empty leave it unchanged in
			/// SetModeKeepData and GetAuthorID(out), but not in OnDeviceSettingsChangeNotify.
			/// </summary>
			public string authorID = "";
			/// <summary>
			/// Name stored by SetMicrophone. While it is empty, GetMicrophone suggests a name from
			/// the controller's unmatched lists instead.
			/// </summary>
			public string microphoneName = "";
			public string speakerName = "";
			/// <summary>
			/// When false, OnButtonEventNotify drops every button event. SetButtonEventControl sets
			/// it.
			/// </summary>
			public bool buttonNotify = true;
			/// <summary>
			/// Default 14 is 0x0E. SetButtonEventControl always stores this value with bit 0x10
			/// cleared.
			/// </summary>
			public uint buttonNotifyMode = 14;
			/// <summary>
			/// False while audio matching is pending; SetCoreKeepData sets it so for HIDAudio and
			/// Composite modes. GetFixMicrophone then answers Busy until SetMicrophone or
			/// CreateDeviceInfo(false) sets it back to true.
			/// </summary>
			public bool micMatchCondition = true;
			public bool speakerMatchCondition = true;
		}
		#endregion //NestedClasses

		#region 定数

		// エンドユーザ向けモデル名
		public const string ModelNameDS3300 = "DS-3300";
		public const string ModelNameDS4000 = "DS-4000";
		public const string ModelNameDS3400 = "DS-3400";
		public const string ModelNameDS5000 = "DS-5000";
		public const string ModelNameDS5000iD = "DS5000ID";
		public const string ModelNameDS5500 = "DS-5500";
		public const string ModelNameDS3500 = "DS-3500";
		public const string ModelNameDS7000 = "DS-7000";
		public const string ModelNameDS9000 = "DS-9000";
		public const string ModelNameDS9100 = "DS-9100";
		public const string ModelNameDS9500 = "DS-9500";
		public const string ModelNameDS9600 = "DS-9600";
		public const string ModelNameDS2600 = "DS-2600";
		public const string ModelNameDS2700 = "DS-2700";
		public const string ModelNameDR1000 = "DR-1000";
		public const string ModelNameDR2000 = "DR-2000";
		public const string ModelNameDR2100 = "DR-2100";
		public const string ModelNameDR1200 = "DR-1200";
		public const string ModelNameDR2200 = "DR-2200";
		public const string ModelNameDR2300 = "DR-2300";
		public const string ModelNameRM4110S = "RM-4110S";
		public const string ModelNameRM4110N = "RM-4110N";
		public const string ModelNameRM4100S = "RM-4100S";
		public const string ModelNameRM4010P = "RM-4010P";
		public const string ModelNameRM4010N = "RM-4010N";
		public const string ModelNameRM4015P = "RM-4015P";
		public const string ModelNameRM4000P = "RM-4000P";

		/// <summary>
		/// IsCommunicationEnable compares the cached model name with this text to recognise a plain
		/// removable drive, which counts as ready at once.
		/// </summary>
		public const string ModelNameRemovableDrive = "Removable Drive";

		public const string ModelNameRS31 = "RS31";
		public const string ModelNameRS32 = "RS32";
		public const string ModelNameRS31H = "RS31H";
		public const string ModelNameRS27H = "RS27H";
		public const string ModelNameRS28H = "RS28H";
		public const string ModelNameRS27_28 = "FootSwitch RS Series";
		public const string ModelNameRS31N = "RS31N";
		public const string ModelNameRS27N = "RS27N";
		public const string ModelNameRS28N = "RS28N";

		// プロダクトID
		public const uint ProductIDDS2400Storage = 554;
		public const uint ProductIDDS2400Composite = 555;
		public const uint ProductIDDS2500Storage = 608;
		public const uint ProductIDDS2500Composite = 609;
		public const uint ProductIDDS3400Storage = 564;
		public const uint ProductIDDS3400Composite = 565;
		/// <summary>
		/// IsRecMic2 treats the range from ProductIDRM4000P to ProductIDRM4000P + 4 (662 to 666) as
		/// one group, and CheckDeviceDetailType and SetDirectrecSupportInfo rely on that test.
		/// </summary>
		public const uint ProductIDRM4000P = 662;
		public const uint ProductIDRM4010P = 663;
		public const uint ProductIDRM4015P = 664;
		public const uint ProductIDRM4100S = 665;
		public const uint ProductIDRM4110S = 666;
		/// <summary>
		/// Foot switch product IDs that CheckDeviceDetailType picks out. A foot switch with any
		/// other ID keeps its previous detailType.
		/// </summary>
		public const uint ProductIDFsThreePedal = 536;
		public const uint ProductIDFsFourPedal = 607;
		public const uint ProductIDHcThreeButtons = 622;


		/// <summary>SDKからのアンサポートコード（Byte型）</summary>
		public const byte SdkUnsupportByte = 250;
		/// <summary>SDKからのアンサポートコード（ushort型）</summary>
		public const ushort SdkUnsupportUshort = 64250;

		/// <summary>排他制御（モード切替中）を表すビット</summary>
		private const uint AUTHORID_MAX_LEN = 16;
		#endregion //定数

		#region メンバ変数
		/// <summary>ディスポーズ済みのフラグ</summary>
		bool disposed;

		/// <summary>AudioデバイスSDKのデバイスオブジェクト</summary>
		IOADevice ioaDevice;
		/// <summary>AudioデバイスSDKのDVRデバイスキャパビリティー2オブジェクト</summary>
		IOADvrCapabilities2 dvrCapabilities;
		/// <summary>AudioデバイスSDKのDVR設定オブジェクト</summary>
		IOADvrSettings3 dvrSettings;
		/// <summary>AudioデバイスSDKのRMキャパビリティー2オブジェクト</summary>
		IOARmCapabilities2 rmCapabilities;
		/// <summary>AudioデバイスSDKのRM設定オブジェクト</summary>
		IOARmSettings2 rmSettings;
		/// <summary>AudioデバイスSDKのFS用キャパビリティースオ</summary>
		IOAFsCapabilities fsCapabilities;
		/// <summary>AudioデバイスSDKのメーカー専用DVRのインターフェース2</summary>
		IOAManufacturerDvrDevice2 manufacturerDvr;
		/// <summary>
		/// Obtained only for DVR devices. The read-only attribute and media-availability calls go
		/// through it, and ClearDevice releases it last.
		/// </summary>
		IOAManufacturerDvrDevice3 _manufacturerDvr3;

		/// <summary>感触メディア操作クラス（IOADevece操作）</summary>
		StorageDevice storageDevClass;
		/// <summary>HIDデバイス操作クラス（IRma操作）</summary>
		HIDDevice hidDevClass;
		/// <summary>オーディオデバイス操作クラス（IOAAudioControl操作）</summary>
		AudioDevice audioDevClass;


		/// <summary>データ保持用クラス</summary>
		KeepDataClass keepData = null;

		/// <summary>Minozaデバイスの詳細な種類</summary>
		MinozaDeviceDetailType detailType = MinozaDeviceDetailType.Unknown;

		/// <summary>切断処理中のフラグ</summary>
		bool disconnectProcess;

		/// <summary>子オブジェクト解放スレッドのリスト</summary>
		List<Thread> childReleaseThreadList = new List<Thread>();

		/// <summary>WCSダウンロード対象のメディア</summary>
		oaMediaType preferentialMedia;

		/// <summary>オブジェクトの使用状況</summary>
		ObjectExclusion objectexclusion;

		/// <summary>メインスレッド呼び出し用コントロール</summary>
		Control invokeControl;

		/// <summary>
		/// One lock per child object. IncrementRef, DecrementRef and the Clear* methods take the
		/// same lock, so a Clear* method cannot null a child while a reference count on it is being
		/// changed.
		/// </summary>
		object lockHidDevice = new object();
		object lockStorageDevice = new object();
		object lockAudioDevice = new object();

		/// <summary>購読中のAuthor ID変更通知</summary>
		DelegateAuthorIDChangeNotify keepAuthorIDChangeNotify;

		/// <summary>
		/// lockDispose2 guards the COM releases in ClearDevice. lockDispose guards the child
		/// teardown in Dispose and the work of DeleteStorageInformation.
		/// </summary>
		object lockDispose2 = new object();
		object lockDispose = new object();

		/// <summary>
		/// Backing flag for AlreadyWCSChecked. This class stores it without acting on it.
		/// </summary>
		bool alreadyWCSChecked;
		#endregion //メンバ変数

		#region プロパティ
		/// <summary>
		/// 感触メディア操作クラス（IOADevece操作）を外部に公開します
		/// </summary>
		public StorageDevice storageDev
		{
			// classの場合nullで返却する
			get { return disconnectProcess ? null : storageDevClass; }
		}

		/// <summary>
		/// HIDデバイス操作クラス（IRma操作）を外部に公開します
		/// </summary>
		public HIDDevice hidDev
		{
			// Once NotifyDisconnectProcess has run, these properties hide the children from
			// callers, although the fields still hold them until the Clear* methods run.
			get { return disconnectProcess ? null : hidDevClass; }
		}

		/// <summary>
		/// オーディオデバイス操作クラス（IOAAudioControl操作）を外部に公開します
		/// </summary>
		public AudioDevice audioDev
		{
			get { return disconnectProcess ? null : audioDevClass; }
		}

		/// <summary>
		/// IsGeneralDevice
		/// </summary>
		public bool IsGeneralDevice
		{
			get
			{
				// Exact comparison rather than HasFlag, so only a detailType of DvrGeneral counts.
				if (detailType == MinozaDeviceDetailType.DvrGeneral)
				{
					return true;
				}

				return false;
			}
		}

		public MinozaDeviceDetailType DeviceDetailType
		{
			get
			{
				return detailType;
			}
		}

		/// <summary>
		/// オブジェクトの使用状況の更新
		/// </summary>
		/// <returns>true: 削除可能 false: 削除不可</returns>
		internal bool CanRemove()
		{
			// Asks the device's own ObjectExclusion counter. Each child has its own counter, which
			// the Clear* methods check.
			return objectexclusion.CanRemove();
		}

		/// <summary>
		/// Routes a reference-count increment either to the device itself or to one child, under
		/// that child's lock. A child that has already been released, or a kind not listed, gives 0
		/// instead of an exception.
		/// </summary>
		internal int IncrementRef(DeviceObjectKind objectkind)
		{
			switch (objectkind)
			{
				case DeviceObjectKind.Device:
					return objectexclusion.IncrementRef();
				case DeviceObjectKind.Hid:
					lock (lockHidDevice)
					{
						if (hidDevClass != null)
						{
							return hidDevClass.IncrementRef();
						}
					}

					break;
				case DeviceObjectKind.Storage:
					lock (lockStorageDevice)
					{
						if (storageDevClass != null)
						{
							return storageDevClass.IncrementRef();
						}
					}

					break;
				case DeviceObjectKind.Audio:
					lock (lockAudioDevice)
					{
						if (audioDevClass != null)
						{
							return audioDevClass.IncrementRef();
						}
					}

					break;
			}

			return 0;
		}

		/// <summary>
		/// Mirror of IncrementRef. Each child branch runs under the same lock its Clear* method
		/// uses, so the count cannot drop while the child is being released.
		/// </summary>
		internal int DecrementRef(DeviceObjectKind objectkind)
		{
			switch (objectkind)
			{
				case DeviceObjectKind.Device:
					return objectexclusion.DecrementRef();
				case DeviceObjectKind.Hid:
					lock (lockHidDevice)
					{
						if (hidDevClass != null)
						{
							return hidDevClass.DecrementRef();
						}
					}

					break;
				case DeviceObjectKind.Storage:
					lock (lockStorageDevice)
					{
						if (storageDevClass != null)
						{
							return storageDevClass.DecrementRef();
						}
					}

					break;
				case DeviceObjectKind.Audio:
					lock (lockAudioDevice)
					{
						if (audioDevClass != null)
						{
							return audioDevClass.DecrementRef();
						}
					}

					break;
			}

			return 0;
		}

		/// <summary>
		/// HiDデバイスの解放処理を行ないます
		/// </summary>
		private void ClearHidDevice()
		{
			System.Reflection.MethodBase CurentMethod = System.Reflection.MethodBase.GetCurrentMethod();

			Logger.LogDebug(CurentMethod, "[000] Start");

			// Polls every 10 ms until the HID object reports CanRemove. The lock is let go between
			// tries so that DecrementRef, which needs the same lock, can bring the count down.
			while (true)
			{
				Logger.LogDebug(CurentMethod, "[001] トライ");

				lock (lockHidDevice)
				{
					//参照カウントが0の場合開放する
					if (hidDevClass == null)
					{
						Logger.LogDebug(CurentMethod, "hidDevClassなし");
						break;
					}

					if (hidDevClass.CanRemove())
					{
						// The back reference is cut before Dispose, so the disposed child no
						// longer reaches this Device.
						hidDevClass.parentDevice = null;
						hidDevClass.Dispose();
						hidDevClass = null;
						break;
					}
				}

				Thread.Sleep(10);
			}

			Logger.LogDebug(CurentMethod, "[999] End");
		}

		/// <summary>
		/// StorageDeviceの解放処理を行ないます
		/// </summary>
		private void ClearStorageDevice()
		{
			System.Reflection.MethodBase CurentMethod = System.Reflection.MethodBase.GetCurrentMethod();

			Logger.LogDebug(CurentMethod, "[000] Start");

			// Same polling scheme as ClearHidDevice, applied to the storage object.
			while (true)
			{
				Logger.LogDebug(CurentMethod, "[001] トライ");

				lock (lockStorageDevice)
				{
					//参照カウントが0の場合開放する
					if (storageDevClass == null)
					{
						Logger.LogDebug(CurentMethod, "storageDevClassなし");
						break;
					}

					if (storageDevClass.CanRemove())
					{
						storageDevClass.parentDevice = null;
						storageDevClass.Dispose();
						storageDevClass = null;
						break;
					}
				}

				Thread.Sleep(10);
			}

			Logger.LogDebug(CurentMethod, "[999] End");
		}

		/// <summary>
		/// AudioDeviceの解放処理を行ないます
		/// </summary>
		private void ClearAudioDevice()
		{
			System.Reflection.MethodBase CurentMethod = System.Reflection.MethodBase.GetCurrentMethod();

			Logger.LogDebug(CurentMethod, "[000] Start");

			// Same polling scheme, but the null test goes through the audioDev property. That
			// property reads null while disconnectProcess is set, so during a disconnect the loop
			// ends at once and audioDevClass stays in place.
			while (true)
			{
				Logger.LogDebug(CurentMethod, "[001] トライ");

				lock (lockAudioDevice)
				{
					//参照カウントが0の場合開放する
					if (audioDev == null)
					{
						Logger.LogDebug(CurentMethod, "audioDevなし");
						break;
					}

					if (audioDevClass.CanRemove())
					{
						// Only the reference is dropped here; unlike the HID and storage cases, no
						// Dispose is called on the audio object.
						audioDevClass = null;
						break;
					}
				}

				Thread.Sleep(10);
			}

			Logger.LogDebug(CurentMethod, "[999] End");
		}
		#endregion //プロパティ

		#region イベント

		/// <summary>
		/// The commands a transcription foot switch pedal (slider) is set to, as the pedal settings
		/// number them (PedalCustomize: speed control 10 and noise cancel 11 carry a value).
		/// </summary>
		public enum SLIDER_COMMAND : uint
		{
			SLIDER_CMD_RW_PRESS = 1,
			SLIDER_CMD_PLAY_STOP_PRESS = 2,
			SLIDER_CMD_FF_PRESS = 3,
			SLIDER_CMD_INDEX_MARK_PRESS = 4,
			SLIDER_CMD_INFO_PRESS = 5,
			SLIDER_CMD_EOF_BOF_PRESS = 6,
			SLIDER_CMD_INST_PLAY_PRESS = 7,
			SLIDER_CMD_FINISH_TRANSCRIPTION_PRESS = 8,
			SLIDER_CMD_PLAY_STOP_TOGGLE_PRESS = 9,
			SLIDER_CMD_SPEED_PRESS = 10,
			SLIDER_CMD_NC_PRESS = 11,
		}

		/// <summary>現在のモード状態を返却する通知をデリゲート型で宣言する</summary>
		public delegate void DelegateModeChangeNotify(object sender, ModeChangeEventArgs e);

		/// <summary>
		///	モード変更を通知する
		/// </summary>
		public event DelegateModeChangeNotify ModeChangeNotify;


		/// <summary>Author ID変更を通知する通知をデリゲート型で宣言する</summary>
		public delegate void DelegateAuthorIDChangeNotify(object sender, AuthorIDChangeEventArgs e);

		/// <summary>
		///	Author ID変更を通知する
		/// </summary>
		private event DelegateAuthorIDChangeNotify AuthorIDChangeNotify;

		/// <summary>デバイス設定変更イベントを購読 </summary>
		/// <param name="function">購読対象</param>
		public void SubscribeAuthorIDChangeNotify(DelegateAuthorIDChangeNotify function)
		{
			// Only the first subscriber is kept. Later calls are ignored until
			// UnsubscribeAuthorIDChangeNotify, run from Dispose, clears keepAuthorIDChangeNotify.
			if (keepAuthorIDChangeNotify == null)
			{
				this.keepAuthorIDChangeNotify = function;
				this.AuthorIDChangeNotify += this.keepAuthorIDChangeNotify;
			}
		}

		/// <summary>デバイス設定変更イベントを購読解除</summary>
		private void UnsubscribeAuthorIDChangeNotify()
		{
			if (keepAuthorIDChangeNotify != null)
			{
				// Removes exactly the delegate stored at subscribe time, then clears the field so
				// that a new subscriber can be taken.
				this.AuthorIDChangeNotify -= this.keepAuthorIDChangeNotify;
				this.keepAuthorIDChangeNotify = null;
			}
		}

		/// <summary>
		/// AuthorIDが変更したときに呼び出されるハンドラー
		/// </summary>
		/// <param name="sender">発行元</param>
		/// <param name="e">AuthorIDChangeダイアログ引数</param>
		private void OnChangeAuthorID(object sender, AuthorIDChangeEventArgs e)
		{
			//内包しているデータの更新
			keepData.authorID = e.authorID;

			//通信が切断される場合には通知に接続されている関数を動かさないようにする
			DeviceController controller = DeviceController.GetNowInstance();
			// The cached author ID above is updated even when the controller is missing or
			// shutting down; only the forwarding to subscribers is skipped.
			if (controller == null || controller.endProcess)
			{
				return;
			}

			//登録されているデリゲートの呼び出し
			AuthorIDChangeNotify?.Invoke(this, e);
		}




		/// <summary>ボタンイベント通知イベントを表すデリゲート型</summary>
		public delegate void DelegateButtonEventNotify(object sender, ButtonEventArgs e);

		/// <summary>
		///	ボタンイベント
		/// </summary>
		public event DelegateButtonEventNotify ButtonEventNotify;

		/// <summary>
		/// ボタンイベントが発生したときに呼び出されるハンドラ
		/// HidDeviceからよぶ
		/// </summary>
		/// <param name="buttonEventQueue">ボタンイベントのキュー</param>
		private void OnButtonEventNotify(ConcurrentQueue<ASDKButtonEventInfo> buttonEventQueue)
		{
			//通信が切断される場合には通知に接続されている関数を動かさないようにする
			DeviceController controller = DeviceController.GetNowInstance();
			if (controller == null || controller.endProcess)
			{
				return;
			}

			// One event is taken per call. Events left in the queue wait for the next call, and an
			// empty queue makes the call a no-op.
			if (!buttonEventQueue.TryDequeue(out ASDKButtonEventInfo dequeue)) {
				return;
			}

			oaButtonID	buttonID	= dequeue.ButtonID;
			_			= dequeue.FunctionID;
			oaButtonEvent eventType	= dequeue.ButtonEvent;

			//ボタンイベントがない場合は通知しない
			if (eventType == default(oaButtonEvent))
			{
				return;
			}

			//通知を行うようになっているか
			if (ButtonEventNotify != null && keepData.buttonNotify)
			{
				// A button ID missing from the switch below leaves 0, which the > 0 check then
				// drops without notifying anyone.
				ButtonNotifyButtonKind notifyButtonId = 0;

				switch (buttonID)
				{
					case oaButtonID.OA_BUTTONID_STOP:		notifyButtonId = ButtonNotifyButtonKind.ButtonStop;     break;
					case oaButtonID.OA_BUTTONID_PLAY:		notifyButtonId = ButtonNotifyButtonKind.ButtonPlay;     break;
					case oaButtonID.OA_BUTTONID_REW:		notifyButtonId = ButtonNotifyButtonKind.ButtonRew;      break;
					case oaButtonID.OA_BUTTONID_FF:			notifyButtonId = ButtonNotifyButtonKind.ButtonFF;       break;
					case oaButtonID.OA_BUTTONID_REC:		notifyButtonId = ButtonNotifyButtonKind.ButtonRec;      break;
					case oaButtonID.OA_BUTTONID_ERASE:		notifyButtonId = ButtonNotifyButtonKind.ButtonErase;    break;
					case oaButtonID.OA_BUTTONID_INDEX:		notifyButtonId = ButtonNotifyButtonKind.ButtonIndex;    break;
					case oaButtonID.OA_BUTTONID_MENU:		notifyButtonId = ButtonNotifyButtonKind.ButtonMenu;     break;
					case oaButtonID.OA_BUTTONID_FOLDER:		notifyButtonId = ButtonNotifyButtonKind.ButtonFolder;   break;
					case oaButtonID.OA_BUTTONID_DISPLAY:	notifyButtonId = ButtonNotifyButtonKind.ButtonDisplay;  break;
					case oaButtonID.OA_BUTTONID_NEW:		notifyButtonId = ButtonNotifyButtonKind.ButtonNew;      break;
					case oaButtonID.OA_BUTTONID_REV:		notifyButtonId = ButtonNotifyButtonKind.ButtonRev;      break;
					case oaButtonID.OA_BUTTONID_VOLUMEDOWN:	notifyButtonId = ButtonNotifyButtonKind.ButtonVolumeDown;     break;
					case oaButtonID.OA_BUTTONID_VOLUMEUP:	notifyButtonId = ButtonNotifyButtonKind.ButtonVolumeUp;     break;
					case oaButtonID.OA_BUTTONID_FUNC_A:		notifyButtonId = ButtonNotifyButtonKind.ButtonFuncA;    break;
                    case oaButtonID.OA_BUTTONID_FUNC_B:     notifyButtonId = ButtonNotifyButtonKind.ButtonFuncB;    break;
					// For HcThreeButtons devices the rewind and fast-forward foot switch buttons
					// are swapped: FS_REW is reported as ButtonFootSwitchFF and FS_FF as
					// ButtonFootSwitchRew.
					case oaButtonID.OA_BUTTONID_FS_REW:
						if (DeviceDetailType == MinozaDeviceDetailType.HcThreeButtons)
						{
							notifyButtonId = ButtonNotifyButtonKind.ButtonFootSwitchFF;
						}
						else
						{
							notifyButtonId = ButtonNotifyButtonKind.ButtonFootSwitchRew;
						}
						break;
					case oaButtonID.OA_BUTTONID_FS_LISTEN:		notifyButtonId = ButtonNotifyButtonKind.ButtonFootSwitchListen;break;
					case oaButtonID.OA_BUTTONID_FS_FF:
						if (DeviceDetailType == MinozaDeviceDetailType.HcThreeButtons)
						{
							notifyButtonId = ButtonNotifyButtonKind.ButtonFootSwitchRew;
						}
						else
						{
							notifyButtonId = ButtonNotifyButtonKind.ButtonFootSwitchFF;
						}
						break;
					case oaButtonID.OA_BUTTONID_FUNC_C:			notifyButtonId = ButtonNotifyButtonKind.ButtonFuncC;	break;
					case oaButtonID.OA_BUTTONID_MOUSE_L:		notifyButtonId = ButtonNotifyButtonKind.ButtonMouseL;	break;
					case oaButtonID.OA_BUTTONID_MOUSE_R:		notifyButtonId = ButtonNotifyButtonKind.ButtonMouseR;   break;
					case oaButtonID.OA_BUTTONID_FUNC_D:		notifyButtonId = ButtonNotifyButtonKind.ButtonFuncD;   break;
					case oaButtonID.OA_BUTTONID_FUNC_E:		notifyButtonId = ButtonNotifyButtonKind.ButtonFuncE;   break;
					case oaButtonID.OA_BUTTONID_INSERT:			notifyButtonId = ButtonNotifyButtonKind.ButtonInsert;   break;
					case oaButtonID.OA_BUTTONID_FS_TOP:			notifyButtonId = ButtonNotifyButtonKind.ButtonFootSwitchTop;   break;
					case oaButtonID.OA_BUTTONID_MOUSE_C:		notifyButtonId = ButtonNotifyButtonKind.ButtonMouseW;   break;
					case oaButtonID.OA_BUTTONID_FUNC_F:		notifyButtonId = ButtonNotifyButtonKind.ButtonFuncF;   break;
					case oaButtonID.OA_BUTTONID_FUNC_G:		notifyButtonId = ButtonNotifyButtonKind.ButtonFuncG;   break;
					case oaButtonID.OA_BUTTONID_FUNC_H:		notifyButtonId = ButtonNotifyButtonKind.ButtonFuncH;   break;
				}

				if ((int)notifyButtonId > 0)
				{
					//ボタンイベント通知が登録されていれば通知する
					ButtonEventArgs buttonEven = new ButtonEventArgs(notifyButtonId, (ButtonNotifyEventKind)eventType);

					// For Directrec devices the event is suppressed when the button's current
					// function is DirectrecFunctionID.Application. If directrecDev is null, no
					// function is read and the event is sent.
					if (keepData.deviceType == DeviceTypeKind.MinozaDirectrec)
					{
						//DIRECTRECデバイス通知
						ButtonID buttonid = GetButtonIdFromMessage(buttonEven.ButtonMessage);
						DirectrecFunctionID directrecFuncID = DirectrecFunctionID.Application ;

						if(hidDev.directrecDev != null){ 
							hidDev.directrecDev.GetCurrentFunction(buttonid, out directrecFuncID); // 現在のボタン機能を取得する
							
							// 「ボタン機能アサイン 実行オプションなしに該当ｱﾌﾟﾘへ機能通知」の場合は通知しない
							if (directrecFuncID == DirectrecFunctionID.Application)
							{
								return;
							}
						}

						// Shift is checked first, so with Shift and Ctrl both held only Shift is
						// reported. The two bits are never set together.
						Keys modifierKeys = Keys.None;

						if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
						{
							modifierKeys |= Keys.Shift;
						}
						else if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
						{
							modifierKeys |= Keys.Control;
						}

						buttonEven.ModifierKeysInfo = modifierKeys;
					}

					// Nothing here moves the call to another thread, so subscribers run on the
					// thread that called this handler.
					ButtonEventNotify(this, buttonEven);
				}
			}
		}

		/// <summary>
		/// Maps a notification kind back to the Directrec ButtonID that GetCurrentFunction expects.
		/// Kinds with no counterpart, such as erase, menu and the foot switch buttons, give
		/// ButtonID.UnSupport.
		/// </summary>
		private ButtonID GetButtonIdFromMessage(ButtonNotifyButtonKind message)
		{
			//ボタンIDの判定と名前取得
			ButtonID buttonid = ButtonID.UnSupport;
			switch (message)
			{
				case ButtonNotifyButtonKind.ButtonStop: buttonid = ButtonID.Stop; break;
				case ButtonNotifyButtonKind.ButtonPlay: buttonid = ButtonID.Play; break;
				case ButtonNotifyButtonKind.ButtonRew: buttonid = ButtonID.Rew; break;
				case ButtonNotifyButtonKind.ButtonFF: buttonid = ButtonID.FF; break;
				case ButtonNotifyButtonKind.ButtonRec: buttonid = ButtonID.Rec; break;
				case ButtonNotifyButtonKind.ButtonNew: buttonid = ButtonID.New; break;
				case ButtonNotifyButtonKind.ButtonRev: buttonid = ButtonID.Rev; break;
				case ButtonNotifyButtonKind.ButtonVolumeDown: buttonid = ButtonID.VolumeDown; break;
				case ButtonNotifyButtonKind.ButtonVolumeUp: buttonid = ButtonID.VolumeUp; break;
				case ButtonNotifyButtonKind.ButtonFuncA: buttonid = ButtonID.CustomA; break;
				case ButtonNotifyButtonKind.ButtonFuncB: buttonid = ButtonID.CustomB; break;
				case ButtonNotifyButtonKind.ButtonFuncC: buttonid = ButtonID.CustomC; break;
				case ButtonNotifyButtonKind.ButtonMouseL: buttonid = ButtonID.MouseL; break;
				case ButtonNotifyButtonKind.ButtonMouseR: buttonid = ButtonID.MouseR; break;
				case ButtonNotifyButtonKind.ButtonMouseW: buttonid = ButtonID.MouseC; break;
				case ButtonNotifyButtonKind.ButtonFuncD: buttonid = ButtonID.CustomD; break;
				case ButtonNotifyButtonKind.ButtonFuncE: buttonid = ButtonID.CustomE; break;
				case ButtonNotifyButtonKind.ButtonFuncF: buttonid = ButtonID.CustomF; break;
				case ButtonNotifyButtonKind.ButtonFuncG: buttonid = ButtonID.CustomG; break;
				case ButtonNotifyButtonKind.ButtonFuncH: buttonid = ButtonID.CustomH; break;
				case ButtonNotifyButtonKind.ButtonIndex: buttonid = ButtonID.Index; break;
				case ButtonNotifyButtonKind.ButtonInsert: buttonid = ButtonID.Insert; break;
			}

			return buttonid;
		}
		#endregion //イベント

		#region コンストラクタ・デストラクタ
		/// <summary>
		/// A device as the device manager hands it out. The SDK interfaces of its type are fetched, its
		/// storage, HID and audio parts built and its data read; the control that its notifications
		/// are marshalled to belongs to the thread that runs this constructor. Settings changed on the
		/// device are passed on through ChangeDeviceSetting.
		/// </summary>
		internal Device(IOADevice ioaDevice)
		{
			// The control is created here so that its handle belongs to the constructing thread.
			// Dispose, DeleteStorageInformation and device_OnDeviceSettingsChangeNotify use it to
			// run work on that thread.
			this.invokeControl = new Control();
			this.invokeControl.CreateControl();
			this.objectexclusion = new ObjectExclusion();
			this.ioaDevice = ioaDevice;

			// The SDK interfaces must exist before CreateDeviceInfo builds the children from them.
			// The settings-change handler is hooked only after the cache is filled, so a callback
			// never meets an empty keepData.
			this.CreateSdkInterface();
			this.CreateDeviceInfo(false, (uint)ioaDevice.DeviceType);

			((IOAButtonEvent_Event)ioaDevice).OnDeviceSettingsChangeNotify += this.device_OnDeviceSettingsChangeNotify;
		}

		/// <summary>
		/// デストラクタ
		/// </summary>
		~Device()
		{
			// Finalizer path: Dispose(false) skips all teardown and only marks the object
			// disposed, so no COM object is touched from the finalizer thread.
			this.Dispose(false);
		}
		#endregion //コンストラクタ・デストラクタ

		#region Dispose処理
		/// <summary>
		/// Dispose処理
		/// </summary>
		/// <returns></returns>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Dispose処理
		/// </summary>
		/// <param name="isDisposing">ユーザ操作による破棄なのかFalseでも破棄しないとどうしようもないときにFalseとなる</param>
		/// <returns></returns>
		protected virtual void Dispose(bool isDisposing)
		{
			//二重実行防止
			if (this.disposed)
			{
				return;
			}

			// Teardown order: drop the author ID subscriber, restore the DirectrecII LED and
			// volume while the device still answers, wait for and release the three children, then
			// release the COM interfaces.
			if (isDisposing)
			{
				MethodBase CurrentMethod = MethodBase.GetCurrentMethod();

				Logger.LogInfo(CurrentMethod, "[000] Start");

				//イベントハンドラのはずす
				UnsubscribeAuthorIDChangeNotify();

				//DirectrecIIに変更した設定のリセット処理
				if (!(this.disconnectProcess) && DeviceDetailType.HasFlag(MinozaDeviceDetailType.DrDirectrecII))
				{
					this.ResetDirectrecIISetting();
				}

				//子オブエクトの破棄
				lock (lockDispose)
				{
					//Dispose済み
					if (this.ioaDevice == null)
					{
						// ioaDevice is null once ClearDevice has already run, so a second teardown
						// stops here.
						Logger.LogInfo(CurrentMethod, "this.ioaDevice == null");
						Logger.LogInfo(CurrentMethod, "[999] End");
						return;
					}

					Logger.LogInfo(CurrentMethod, "[001] ClearHidDevice");
					this.ClearHidDevice();
					Logger.LogInfo(CurrentMethod, "[002] ClearStorageDevice");
					this.ClearStorageDevice();
					Logger.LogInfo(CurrentMethod, "[003] ClearAudioDevice");
					this.ClearAudioDevice();

					//トレイアイコンがなかったときはnullのため確認が必要
					//呼び出し元から呼んでいるか確認
					if (invokeControl != null && this.invokeControl.InvokeRequired)
					{
						// Invoke is synchronous, so ClearDevice has finished on the control's
						// thread before Dispose goes on. Exceptions inside and around the call are
						// logged, not rethrown.
						Logger.LogInfo(CurrentMethod, "[004] ClearDevice(Invoke)");
						//invokeでメインスレットから呼び出し
						try
						{
							this.invokeControl.Invoke
							(
								(MethodInvoker)(() =>
									{
										try
										{
											//メインスレットから呼び出されているので同期処理を行わないように
											this.ClearDevice();
										}
										catch (Exception e)
										{
											Logger.LogError(CurrentMethod, "delegateに失敗", e);
										}
									}
								)
							);
						}
						catch (Exception e)
						{
							Logger.LogError(CurrentMethod, "Invokeに失敗", e);
						}
					}
					else
					{
						Logger.LogInfo(CurrentMethod, "[004] ClearDevice");
						//invokeでスレッド切り替わらず
						this.ClearDevice();
					}
				}

				Logger.LogInfo(CurrentMethod, "[999] End");
			}

			// Set on both paths, including the finalizer path that did no teardown.
			this.disposed = true;
		}
		#endregion // Dispose処理

		#region クラス内部関数
		/// <summary>
		/// AudioSDK I/Fの詰め替え処理
		/// </summary>
		void CreateSdkInterface()
		{
			MethodBase methodBase = MethodBase.GetCurrentMethod();

			if (ioaDevice == null)
			{
				Logger.LogError(methodBase, "this.ioaDevice == null");
				return;
			}

			try
			{
				Logger.LogInfo(methodBase, "DeviceType=[{0}]", ioaDevice.DeviceType.ToString());

				// Each device type gets only its own interfaces; the fields for other types keep
				// their earlier value, which is null after construction or after ClearDevice. The
				// Get* helpers return null instead of throwing, so this catch mainly covers a
				// failed cast of ioaDevice.
				if (ioaDevice.DeviceType == oaDeviceType.OA_DEVICE_DVR)
				{
					var tmpDevice = (IOADvrDevice)ioaDevice;

					this.dvrCapabilities = GetIOADvrCapabilities2(tmpDevice);
					this.dvrSettings = GetIOADvrSettings(tmpDevice);
					this.manufacturerDvr = GetIOAManufacturerDvrDevice(tmpDevice);
					this._manufacturerDvr3 = GetIOAManufacturerDvrDevice3(tmpDevice);
				}
				else if (ioaDevice.DeviceType == oaDeviceType.OA_DEVICE_RM)
				{
					var tmpDevice = (IOARmDevice2)ioaDevice;

					this.rmCapabilities = GetIOARmCapabilities(tmpDevice);
					this.rmSettings = GetIOARmSettings(tmpDevice);
				}
				else if (ioaDevice.DeviceType == oaDeviceType.OA_DEVICE_FS)
				{
					var tmpDevice = (IOAFsDevice)ioaDevice;

					this.fsCapabilities = GetIOAFsCapabilities(tmpDevice);
				}
				else if (ioaDevice.DeviceType == oaDeviceType.OA_DEVICE_GENERAL)
				{
					var tmpDevice = (IOAGeneralDevice)ioaDevice;

					// A general device gets only the manufacturer DVR interface, which
					// CreateStorageClass passes on to the storage child.
					this.manufacturerDvr = GetIOAManufacturerDvrDevice(tmpDevice);
				}
			}
			catch (Exception e)
			{
				Logger.LogError(methodBase, e);
			}
		}

		/// <summary>
		/// 情報の再取得時に使用する関数
		/// </summary>
		/// <param name="oaDevice"></param>
		/// <param name="audioDeviceReset">マイクとスピーカーのリセットを行うか</param>
		/// <returns></returns>
		internal bool DeleteDeviceInfo(IOADevice oaDevice, bool audioDeviceReset, uint deviceType)
		{
			// Swaps in a new SDK device. ClearDevice releases the old COM interfaces, the new
			// ioaDevice gets its own interfaces, and the three children are released so that
			// CreateDeviceInfo can build them on the new interfaces. keepData survives, so the
			// author ID, button settings and mic/speaker names carry over unless audioDeviceReset
			// clears the names.
			if (oaDevice == null)
			{
				Logger.LogError(MethodBase.GetCurrentMethod(), "oaDevice == null");
				return false;
			}


			//メンバに保持している情報の解放を行う（自身と、子クラス）
			this.ClearDevice();

			this.ioaDevice = oaDevice;

			this.CreateSdkInterface();
			this.ClearStorageDevice();
			this.ClearHidDevice();
			this.ClearAudioDevice();

			//再度表示、再度状態取得された場合にオーディオデバイスに関しては再度マッチングを行うか
			//取りうる状況として二つ
			//ホットプラグでの場合とデータ状態時に若干ではあるがアイコン取得し直しのため
			//この場合マイクとスピーカーのデータはリセットをかける
			if (audioDeviceReset)
			{
				keepData.microphoneName = "";
				keepData.speakerName = "";
			}

			//子オブジェクトの解放スレッドの終了を待つ
			while (this.childReleaseThreadList.Count != 0)
			{
				// Polls every 10 ms until RemoveChildReleaseThread has emptied
				// childReleaseThreadList.
				Thread.Sleep(10);
			}

			return true;
		}

		/// <summary>
		/// 情報の再取得時に使用する関数
		/// </summary>
		/// <param name="audioDeviceReset">マイクとスピーカーのリセットを行うか</param>
		/// <returns></returns>
		internal void CreateDeviceInfo(bool audioDeviceReset, uint deviceType)
		{
			//感触メディアデバイスの生成
			this.CreateStorageClass();

			//HID(FSワイヤレスだけストレージがない)
			this.CreateHIDClass();

			//データ保持クラスの生成
			this.SetKeepData();

			//オーディオデバイスの生成
			this.CreateAudioClass();

			//マッチングが正常処理かどうか
			//オーディオなし端末のときはマッチング処理書き換えが許容されていないため
			//0のまま
			if (!(audioDeviceReset))
			{
				// By this point the children exist and SetKeepData has run; SetKeepData reads the
				// author ID and Directrec data through the storage and HID children, and
				// CreateAudioClass needs the deviceType and detailType that SetKeepData set. With
				// audioDeviceReset false, the matches count as done, overriding the false that
				// SetCoreKeepData sets for HIDAudio and Composite modes. With true, those modes
				// stay Busy until a name is set.
				this.keepData.micMatchCondition = true;
				this.keepData.speakerMatchCondition = true;
			}

			//通信が切断される場合には通知に接続されている関数を動かさないようにする
			//同時に終了処理に関わっている可能性もあるのでイベントをキック直前にインスタンスの取得を行う
			DeviceController controller = DeviceController.GetNowInstance();
			//イベントの通知
			if (ModeChangeNotify != null && controller != null && !controller.endProcess)
			{
				// The mode comes from the cache just read. The type that subscribers see is the
				// deviceType argument, not keepData.deviceType.
				ModeChangeEventArgs EventArgs = new ModeChangeEventArgs(keepData.deviceMode, deviceType);
				ModeChangeNotify(this, EventArgs);
			}
		}

		/// <summary>
		/// 感触メディアに関する情報を削除します
		/// </summary>
		internal void DeleteStorageInformation()
		{
			// Handles loss of the storage side only: under lockDispose it clears the Storage mode
			// bit, releases the storage child and tells ModeChangeNotify subscribers with type 0.
			// The HID and audio children stay.
			MethodBase CurrentMethod = MethodBase.GetCurrentMethod();

			//保持しているモードの中からstagereであるか
			lock (lockDispose)
			{
				//感触メディアの接続をOFFに
				this.keepData.deviceMode &= ~(uint)SetModeKind.Storage;

				//メンバに保持している情報の解放を行う典感触メディアに関する機能のみ解放
				if (this.storageDevClass == null)
				{
					// The Storage bit has already been cleared even when there is no storage child
					// to release.
					Logger.LogError(CurrentMethod, "storageDevClass == null");
					return;
				}

				//感触メディアに関する情報を解放
				this.ClearStorageDevice();

				//この状態でAuthorIDのInsertとRemoveを繰り返すと落ちるので注意
				//モード切替メインスレットセーフ対応（メインスレットで呼ばれていないとエラーを返す）

				//通信が切断される場合には通知に接続されている関数を動かさないようにする
				//同時に終了処理に関わっている可能性もあるのでイベントをキック直前にインスタンスの取得を行う
				DeviceController controller = DeviceController.GetNowInstance();
				//イベントの通知
				if (ModeChangeNotify != null && controller != null && !controller.endProcess)
				{
					ModeChangeEventArgs EventArgs = new ModeChangeEventArgs(keepData.deviceMode, 0);

					//メインスレットからのコールか判定
					if (invokeControl != null)
					{
						if (this.invokeControl.InvokeRequired)
						{
							//invokeでメインスレットから呼び出し
							try
							{
								// BeginInvoke followed by a wait of at most 1000 ms. The caller
								// blocks until subscribers finish or the time runs out, and in the
								// second case the posted notification still runs later on the
								// control's thread.
								invokeControl.BeginInvoke( (MethodInvoker)( () =>
									{
										try 
										{
											ModeChangeNotify(this, EventArgs);
										}
										catch (Exception e)
										{
											Logger.LogError(CurrentMethod, e);
										}
									}
								))
								.AsyncWaitHandle.WaitOne(1000, false);
							}
							catch (Exception e)
							{
								Logger.LogError(CurrentMethod, e);
							}
						}
						else
						{
							ModeChangeNotify(this, EventArgs);
						}
					}
					else
					{
						ModeChangeNotify(this, EventArgs);
					}
				}  // if
			}
		}

		/// <summary>
		/// 内部保持データの作成を行います
		/// </summary>
		void SetKeepData()
		{
			var methodBase = MethodBase.GetCurrentMethod();

			if (ioaDevice == null)
			{
				Logger.LogError(methodBase, "this.ioaDevice == null");
				return;
			}

			// Order matters. SetCoreKeepData creates the cache and reads model name, product ID
			// and mode. SetModeKeepData's author ID read depends on that mode.
			// SetDirectrecSupportInfo and CheckDeviceDetailType work from the model name and
			// product ID read first.
			SetCoreKeepData();
			SetModeKeepData();
			SetDirectrecSupportInfo();
			CheckDeviceDetailType();

			return;
		}

		void SetCoreKeepData()
		{
			// keepData is created once and reused on later reads, so fields not assigned below
			// (names, flags, author ID) keep their values.
			if (keepData == null)
			{
				keepData = new KeepDataClass();

				if (keepData == null)
				{
					Logger.LogError(MethodBase.GetCurrentMethod(), "this.ioaDevice == null");
					return;
				}
			}

			// Type, model name, vendor ID, product ID and supported modes are read live on every
			// call, with listed SDK errors giving empty or 0.
			keepData.deviceHandle = this.ioaDevice.Handle;

			keepData.modelName = GetDeviceName(this.ioaDevice);
			keepData.venderID = GetVendorID(this.ioaDevice);
			keepData.productID = GetProductID(this.ioaDevice);
			keepData.supportChangeMode = GetSupportChangeUSBMode();

			// The SDK device type is cast to DeviceTypeKind by numeric value.
			keepData.deviceType = (DeviceTypeKind)this.ioaDevice.DeviceType;

			//シリアルナンバー
			try
			{

				// If any of the three reads throws, all three fall back to empty or 0, including
				// any read that had already succeeded.
				keepData.serialNumber = GetSerialNumber(this.ioaDevice);

				//メインバージョン
				keepData.mailVersion = GetMainVersion(this.ioaDevice);

				//サブバージョン
				keepData.subVersion = GetSubVersion(this.ioaDevice);
			}
			catch
			{
				keepData.serialNumber = "";
				keepData.mailVersion = 0;
				keepData.subVersion = 0;
			}

			//モード
			SetModeKind setMode = GetDeviceMode();
			// HIDAudio and Composite carry audio, so their matches start as pending (false);
			// Storage and HID leave the match flags as they were. An unsupported mode, which
			// includes a failed read, is stored as 0.
			if (setMode == SetModeKind.Storage)
			{
				keepData.deviceMode = (uint)setMode;
			}
			else if (setMode == SetModeKind.HIDAudio)
			{
				//現在USBMode3でのマッチング処理中
				keepData.deviceMode = (uint)setMode;
				keepData.micMatchCondition = false;
				keepData.speakerMatchCondition = false;
			}
			else if (setMode == SetModeKind.HID)
			{
				keepData.deviceMode = (uint)setMode;
			}
			else if (setMode == SetModeKind.Composite)
			{
				keepData.deviceMode = (uint)setMode;
				keepData.micMatchCondition = false;
				keepData.speakerMatchCondition = false;
			}
			else
			{
				Logger.LogError(MethodBase.GetCurrentMethod(), "Invalid mode=[{0}]", setMode.ToString());
				keepData.deviceMode = (uint)0;
			}


			//モデル名セット
			if (storageDevClass != null)
			{
				// The storage child built earlier in CreateDeviceInfo gets the model name that was
				// just read.
				storageDevClass.ModelName = keepData.modelName;
			}
		}

		/// <summary>デバイスモデル名を取得</summary>
		/// <param name="ioaDevice"></param>
		/// <returns></returns>
		internal static string GetDeviceName(IOADevice ioaDevice)
		{
			// An empty char array makes TrimEnd strip trailing white space. Listed SDK errors give
			// an empty string, and other COM errors propagate.
			return CatchAudioSdkReturnCode( () => ioaDevice.DeviceName, string.Empty).
			        TrimEnd(new char[]{});
		}

		/// <summary>ベンダーIDを取得</summary>
		/// <param name="ioaDevice"></param>
		/// <returns></returns>
		internal static uint GetVendorID(IOADevice ioaDevice)
		{
			// The two-argument overload returns the given 0 for a listed SDK error instead of
			// SdkUnsupportUshort.
			return CatchAudioSdkReturnCode(() => ioaDevice.VendorID, 0);
		}

		/// <summary>プロダクトIDを取得</summary>
		/// <param name="ioaDevice"></param>
		/// <returns></returns>
		internal static uint GetProductID(IOADevice ioaDevice)
		{
			return CatchAudioSdkReturnCode(() => ioaDevice.ProductID, 0);
		}

		/// <summary>シリアルナンバー取得</summary>
		/// <param name="ioaDevice"></param>
		/// <returns></returns>
		internal static string GetSerialNumber(IOADevice ioaDevice)
		{
			return CatchAudioSdkReturnCode(() => ioaDevice.SerialNumber, string.Empty).TrimEnd(new char[] { });
		}

		/// <summary>上位バージョン取得</summary>
		/// <param name="ioaDevice"></param>
		/// <returns></returns>
		static uint GetMainVersion(IOADevice ioaDevice)
		{
			return CatchAudioSdkReturnCode(() => ioaDevice.FirmwareVersion, 0);
		}

		/// <summary>下位バージョン取得</summary>
		/// <param name="ioaDevice"></param>
		/// <returns></returns>
		static uint GetSubVersion(IOADevice ioaDevice)
		{
			try
			{
				// A failed cast lands in the catch and gives 0, the same value a device without a
				// sub CPU reports.
				IOAManufacturerDevice ioaMfDevice = (IOAManufacturerDevice) ioaDevice;

				if (ioaMfDevice != null)
				{
					var result = CatchAudioSdkReturnCode(() => ioaMfDevice.SubCPUVersion, 0);
					ioaMfDevice = null;
					return result;
				}
				else
				{
					return 0;
				}
			}
			catch (System.Exception e)
			{
				Logger.LogError(MethodBase.GetCurrentMethod(), "SubCPUVersion取得に失敗", e);
				return 0;
			}
		}

		/// <summary>ボタンタイプ取得</summary>
		/// <param name="ioaDevice"></param>
		/// <returns></returns>
		internal static ButtonType GetButtonType(IOADevice ioaDevice)
		{
			// A listed SDK error gives SdkUnsupportByte (250), which is then cast to ButtonType by
			// numeric value.
			return (ButtonType)CatchAudioSdkReturnCode(() => (byte)ioaDevice.ButtonType);
		}

		internal SetModeKind GetDeviceMode()
		{
			try
			{
				//デバイスタイプに合わせてモード取得
				oaDeviceType deviceType = this.ioaDevice.DeviceType;
				if (deviceType == oaDeviceType.OA_DEVICE_DVR)
				{
					// USBMode is read as a bit set, and ToSetModeKind picks the lowest set bit. A
					// listed SDK error gives 0, which becomes UnSupport. A null manufacturerDvr
					// throws inside the lambda, and the catch below also turns that into
					// UnSupport.
					return ToSetModeKind(CatchAudioSdkReturnCode(() => (uint)manufacturerDvr.USBMode, 0));
				}
				if (deviceType == oaDeviceType.OA_DEVICE_GENERAL)
				{
					// General, FS and media devices report a fixed mode without asking the device.
					// Any other type falls through to UnSupport.
					return SetModeKind.Storage; //mode1時の状態
				}
				if (deviceType == oaDeviceType.OA_DEVICE_RM)
				{
					return SetModeKind.HIDAudio; //mode1 HIDとHIDAudioをサポートしていない機種は存在しない
				}
				if (deviceType == oaDeviceType.OA_DEVICE_FS)
				{
					return SetModeKind.HID;     //mode1時の状態
				}
				if (deviceType == oaDeviceType.OA_DEVICE_MEDIA)
				{
					return SetModeKind.Storage; //リムーバル
				}
				Logger.LogDebug(MethodBase.GetCurrentMethod(), "Unsupported USB Mode=[{0}]", this.ioaDevice.DeviceType.ToString());
				return SetModeKind.UnSupport;
			}
			catch (Exception ex)
			{
				Logger.LogError(MethodBase.GetCurrentMethod(), ex);
				return SetModeKind.UnSupport;
			}
		}

		private uint GetSupportChangeUSBMode()
		{
			try
			{
				//デバイスタイプに合わせてモード取得
				if (this.ioaDevice.DeviceType == oaDeviceType.OA_DEVICE_DVR)
				{
					// Returns 0 (no mode change possible) when capabilities are missing or the
					// type is neither DVR nor FS. KeepMinozaDeviceData may replace this later
					// for DVR.
					if (this.dvrCapabilities == null)
					{
						return (uint)0;
					}
					// The SDK's USB mode flags are turned into the 0x1/0x2/0x4/0x8 bit set that
					// SetMode and Reconnect test.
					return ToSupportSetModeKind(this.dvrCapabilities.Menu_General_USBModes_Supported);
				}
				if (this.ioaDevice.DeviceType == oaDeviceType.OA_DEVICE_FS)
				{
					if (this.fsCapabilities == null)
					{
						return (uint)0;
					}
					return ToSupportSetModeKind(this.fsCapabilities.USBModes_Supported);
				}
				Logger.LogDebug(MethodBase.GetCurrentMethod(), "Unsupported USB Mode=[{0}]", this.ioaDevice.DeviceType.ToString());
				return (uint)0;
			}
			catch (Exception ex)
			{
				Logger.LogError(MethodBase.GetCurrentMethod(), ex);
				return (uint)0;
			}
		}

		/// <summary>Minoza DVRデバイスの場合、IOADvrSettings3を返却します。（取得できない時は、nullを返却）</summary>
		/// <param name="device">IOADvrDevice</param>
		/// <returns>IOADvrSettings3</returns>
		internal static IOADvrSettings3 GetIOADvrSettings(IOADvrDevice device)
		{
			// QueryDvrFunctionInterface returns a raw interface pointer, which
			// Marshal.GetObjectForIUnknown wraps. Any failure, including a zero pointer, is logged
			// and gives null.
			try
			{
				IntPtr setting;
				Guid iid = DeviceManagerID.IID_IOADvrSettings3;
				device.QueryDvrFunctionInterface(ref iid, out setting);

				return (IOADvrSettings3)Marshal.GetObjectForIUnknown(setting);
			}
			catch (Exception ex)
			{
				Logger.LogError(MethodBase.GetCurrentMethod(), ex);
				return null;
			}
		}

		/// <summary>
		/// IOADvrSettings3（DVR機能設定オブジェクト）の開放を行います
		/// </summary>
		/// <param name="settings"></param>
		internal static void ReleaseIOADvrSettings(ref IOADvrSettings3 settings)
		{
			try
			{
				if (settings != null)
				{
					// ReleaseComObject drops the wrapper's reference, and the ref field is set to
					// null so a second release call is a no-op.
					Marshal.ReleaseComObject(settings);
					settings = null;
				}
			}
			catch (Exception ex)
			{
				Logger.LogError(MethodBase.GetCurrentMethod(), ex);
			}
		}

		/// <summary>
		/// IOADvrSettings3（DVR機能の設定操作オブジェクト）のインスタンスを再取得します。
		/// </summary>
		/// <param name="device"></param>
		/// <param name="settings"></param>
		internal static void ResetIOADvrSettings(IOADvrDevice device, ref IOADvrSettings3 settings)
		{
			// Releases the old settings wrapper before asking again, so the caller ends up with a
			// fresh object or with null.
			ReleaseIOADvrSettings(ref settings);
			settings = GetIOADvrSettings(device);
		}

		/// <summary>Minoza DVRデバイスの場合、IOADvrCapabilities2を返却します。（取得できない時は、nullを返却）</summary>
		/// <param name="device">IOADvrDevice</param>
		/// <returns>IOADvrCapabilities2</returns>
		internal static IOADvrCapabilities2 GetIOADvrCapabilities2(IOADvrDevice device)
		{
			try
			{
				IntPtr capabilities;
				Guid iid = DeviceManagerID.IID_IOADvrCapabilities2;
				device.QueryDvrFunctionInterface(ref iid, out capabilities);

				return (IOADvrCapabilities2)Marshal.GetObjectForIUnknown(capabilities);
			}
			catch (Exception ex)
			{
				Logger.LogError(MethodBase.GetCurrentMethod(), ex);

				return null;
			}
		}

		/// <summary>
		/// IOADvrCapabilities（DVR機能オブジェクト）の開放を行います
		/// </summary>
		/// <param name="capabilities"></param>
		internal static void ReleaseIOADvrCapabilities2(ref IOADvrCapabilities2 capabilities)
		{
			try
			{
				if (capabilities != null)
				{
					Marshal.ReleaseComObject(capabilities);
					capabilities = null;
				}
			}
			catch (Exception ex)
			{
				Logger.LogError(MethodBase.GetCurrentMethod(), ex);
			}
		}

		/// <summary>Minoza IOARmSettings2を返却します。（取得できない時は、nullを返却）</summary>
		/// <param name="device">IOARmDevice2</param>
		/// <returns>IOARmSettings2</returns>
		internal static IOARmSettings2 GetIOARmSettings(IOARmDevice2 device)
		{
			try
			{
				IntPtr setting;
				Guid iid = DeviceManagerID.IID_IOARmSettings2;
				// Same pattern as the DVR helpers, using the RM function interface query.
				device.QueryRmFunctionInterface(ref iid, out setting);

				return (IOARmSettings2)Marshal.GetObjectForIUnknown(setting);
			}
			catch (Exception ex)
			{
				Logger.LogError(MethodBase.GetCurrentMethod(), ex);

				return null;
			}
		}


		/// <summary>
		/// IOARmSettings2（RM機能の設定操作オブジェクト）の開放を行います
		/// </summary>
		/// <param name="settings"></param>
		internal static void ReleaseIOARmSettings(ref IOARmSettings2 settings)
		{
			try
			{
				if (settings != null)
				{
					Marshal.ReleaseComObject(settings);
					settings = null;
				}
			}
			catch (Exception ex)
			{
				Logger.LogError(MethodBase.GetCurrentMethod(), ex);
			}
		}

		/// <summary>
		/// IOARmSettings2（RM機能の設定操作オブジェクト）のインスタンスを再取得します。
		/// </summary>
		/// <param name="device"></param>
		/// <param name="settings"></param>
		internal static void ResetIOARmSettings(IOARmDevice2 device, ref IOARmSettings2 settings)
		{
			ReleaseIOARmSettings(ref settings);
			settings = GetIOARmSettings(device);
		}


		/// <summary>Minoza IOARmCapabilities2を返却します。（取得できない時は、nullを返却）</summary>
		/// <param name="device">IOARmDevice2</param>
		/// <returns>IOARmCapabilities2</returns>
		internal static IOARmCapabilities2 GetIOARmCapabilities(IOARmDevice2 device)
		{
			try
			{
				IntPtr capabilities;
				Guid iid = DeviceManagerID.IID_IOARmCapabilities2;
				device.QueryRmFunctionInterface(ref iid, out capabilities);

				return (IOARmCapabilities2)Marshal.GetObjectForIUnknown(capabilities);
			}
			catch (Exception ex)
			{
				Logger.LogError(MethodBase.GetCurrentMethod(), ex);

				return null;
			}
		}

		/// <summary>
		/// IOARmCapabilities2（RM機能オブジェクト）の開放を行います
		/// </summary>
		/// <param name="capabilities"></param>
		internal static void ReleaseIOARmCapabilities(ref IOARmCapabilities2 capabilities)
		{
			try
			{
				if (capabilities != null)
				{
					Marshal.ReleaseComObject(capabilities);
					capabilities = null;
				}
			}
			catch (Exception ex)
			{
				Logger.LogError(MethodBase.GetCurrentMethod(), ex);
			}
		}
		/// <summary>IOAFsCapabilitiesを返却します。取得できないときはnullを返却</summary>
		/// <param name="device">IOAFsDevice</param>
		/// <returns>IOAFsCapabilities</returns>
		static IOAFsCapabilities GetIOAFsCapabilities(IOAFsDevice device)
		{
			try
			{
				IntPtr capabilities;
				Guid iid = DeviceManagerID.IID_IOAFsCapabilities;
				// Same pattern again, using the FS function interface query. IsSupportUSBMode5FS
				// and GetSupportChangeUSBMode read the result.
				device.QueryFsFunctionInterface(ref iid, out capabilities);

				return (IOAFsCapabilities)Marshal.GetObjectForIUnknown(capabilities);
			}
			catch (Exception ex)
			{
				Logger.LogError(MethodBase.GetCurrentMethod(), ex);

				return null;
			}
		}

		/// <summary>
		/// IOAFsCapabilities（Fs機能オブジェクト）の開放を行います
		/// </summary>
		/// <param name="capabilities"></param>
		internal static void ReleaseIOAFsCapabilities(ref IOAFsCapabilities capabilities)
		{
			try
			{
				if (capabilities != null)
				{
					Marshal.ReleaseComObject(capabilities);
					capabilities = null;
				}
			}
			catch (Exception ex)
			{
				Logger.LogError(MethodBase.GetCurrentMethod(), ex);
			}
		}

		/// <summary>IOAManufacturerDvrDeviceを返却します。取得できないときはnullを返却</summary>
		/// <param name="device">IOADvrDevice</param>
		/// <returns>IOAManufacturerDvrDevice</returns>
		internal static IOAManufacturerDvrDevice2 GetIOAManufacturerDvrDevice(IOADvrDevice device)
		{
			try
			{
				IntPtr manufacturerDvr;
				// Marshal.QueryInterface returns an HRESULT rather than throwing. On failure the
				// out pointer is zero, GetObjectForIUnknown then throws, and the catch returns
				// null.
				Marshal.QueryInterface(Marshal.GetIUnknownForObject(device), ref DeviceManagerID.IID_IOAManufacturerDvrDevice2, out manufacturerDvr);
				return (IOAManufacturerDvrDevice2)Marshal.GetObjectForIUnknown(manufacturerDvr);
			}
			catch (Exception ex)
			{
				Logger.LogError(MethodBase.GetCurrentMethod(), ex);

				return null;
			}
		}

		/// <summary>IOAManufacturerDvrDeviceを返却します。取得できないときはnullを返却</summary>
		/// <param name="device">IOAGeneralDevice</param>
		/// <returns>IOAManufacturerDvrDevice</returns>
		internal static IOAManufacturerDvrDevice2 GetIOAManufacturerDvrDevice(IOAGeneralDevice device)
		{
			try
			{
				IntPtr manufacturerDvr;
				Marshal.QueryInterface(Marshal.GetIUnknownForObject(device), ref DeviceManagerID.IID_IOAManufacturerDvrDevice2, out manufacturerDvr);
				return (IOAManufacturerDvrDevice2)Marshal.GetObjectForIUnknown(manufacturerDvr);
			}
			catch (Exception ex)
			{
				Logger.LogError(MethodBase.GetCurrentMethod(), ex);

				return null;
			}
		}

		/// <summary>
		/// IOAManufacturerDvrDeviceの解放を行います
		/// </summary>
		/// <param name="manufacturerDvr">開放対象のマニュファクターDVRオブジェクト</param>
		internal static void ReleaseIOAManufacturerDvrDevice(ref IOAManufacturerDvrDevice2 manufacturerDvr)
		{
			try
			{
				if (manufacturerDvr != null)
				{
					Marshal.ReleaseComObject(manufacturerDvr);
					manufacturerDvr = null;
				}
			}
			catch (Exception ex)
			{
				Logger.LogError(MethodBase.GetCurrentMethod(), ex);
			}
		}

		/// <summary>IOAManufacturerDvrDevice3を返却します。取得できないときはnullを返却</summary>
		/// <param name="device">IOADvrDevice</param>
		/// <returns>IOAManufacturerDvrDevice3</returns>
		internal static IOAManufacturerDvrDevice3 GetIOAManufacturerDvrDevice3(IOADvrDevice device)
		{
			try
			{
				IntPtr manufacturerDvr;
				// Same approach for the third manufacturer interface, which provides the read-only
				// attribute indexer and the media-availability check.
				Marshal.QueryInterface(Marshal.GetIUnknownForObject(device), ref DeviceManagerID.IID_IOAManufacturerDvrDevice3, out manufacturerDvr);
				return (IOAManufacturerDvrDevice3)Marshal.GetObjectForIUnknown(manufacturerDvr);
			}
			catch (Exception ex)
			{
				Logger.LogError(MethodBase.GetCurrentMethod(), ex);

				return null;
			}
		}

		/// <summary>
		/// IOAManufacturerDvrDevice3の解放を行います
		/// </summary>
		/// <param name="manufacturerDvr3">開放対象のマニュファクターDVRオブジェクト</param>
		internal static void ReleaseIOAManufacturerDvrDevice3(ref IOAManufacturerDvrDevice3 manufacturerDvr3)
		{
			try
			{
				if (manufacturerDvr3 != null)
				{
					Marshal.ReleaseComObject(manufacturerDvr3);
					manufacturerDvr3 = null;
				}
			}
			catch (Exception ex)
			{
				Logger.LogError(MethodBase.GetCurrentMethod(), ex);
			}
		}

		/// <summary>
		/// IOADeviceの解放を行います
		/// </summary>
		/// <param name="device"></param>
		internal static void ReleaseIOADevice(ref IOADevice device)
		{
			try
			{
				if (device != null)
				{
					// Releasing ioaDevice here is what makes Dispose and ClearDevice see null
					// afterwards and skip a repeat release.
					Marshal.ReleaseComObject(device);
					device = null;
				}
			}
			catch (Exception ex)
			{
				Logger.LogError(MethodBase.GetCurrentMethod(), ex);
			}
		}

		/// <summary>モードに関する内部データ取得</summary>
		void SetModeKeepData()
		{
			if (keepData == null)
			{
				return;
			}

			// An empty read, whether from a mode switch, a disconnect or a failed read, keeps the
			// author ID already cached.
			string strAuthorID = this.GetAuthorID();
			if (strAuthorID != "")
			{
				keepData.authorID = strAuthorID;
			}

			//メーカーモデル専用の処理
			if (keepData.deviceType == DeviceTypeKind.MinozaDVR)
			{
				// DVR only: KeepMinozaDeviceData may replace supportChangeMode with the value the
				// recorder itself reports.
				this.KeepMinozaDeviceData();
			}
		}

		void SetDirectrecSupportInfo()
		{
			if (keepData == null)
			{
				return;
			}

			if (keepData.deviceType != DeviceTypeKind.MinozaDirectrec)
			{
				return;
			}

			// Every Directrec device gets beep volume, volume control and power mode. Trackball
			// and recording settings depend on the model name and the product ID range.
			SupportDirectrecFunction supportFunc = SupportDirectrecFunction.None;
			supportFunc |= SupportDirectrecFunction.BeepVolumeSetting;
			supportFunc |= SupportDirectrecFunction.VolumeControl;
			supportFunc |= SupportDirectrecFunction.PowerMode;

			if (SupportsTrackBall(keepData.modelName))
			{
				supportFunc |= SupportDirectrecFunction.TrackBallSetting;
			}

			if (IsRecMic2(keepData.productID))
			{
				supportFunc |= SupportDirectrecFunction.RecordingSetting;
			}

			// The flags are handed over only when the HID child has a Directrec part; otherwise
			// nothing stores them.
			if (hidDev != null && hidDev.directrecDev != null)
			{
				hidDev.directrecDev.SupportFunction = supportFunc;
			}
		}

		private static bool IsRecMic2(uint productId)
		{
			// Inclusive range from 662 to 666, which covers all five ProductIDRM* constants.
			return (ProductIDRM4000P <= productId && productId <= (ProductIDRM4000P + 4));
		}

		private static bool SupportsTrackBall(string modelName)
		{
			// Exact, case-sensitive match on the cached model name against the listed model-name
			// constants.
			switch (modelName)
			{
				case ModelNameRM4110S:
				case ModelNameRM4110N:
				case ModelNameRM4010P:
				case ModelNameRM4010N:
				case ModelNameRM4015P:
				case ModelNameDR2300:
				case ModelNameDR2200:
				case ModelNameDR1200:

					return true;
			}

			return false;
		}

		private void ChangeDirectrecIISettingForDORVETRO()
		{
			// Only for devices flagged DrDirectrecII: switches off volume control on the Directrec
			// part.
			if (!DeviceDetailType.HasFlag(MinozaDeviceDetailType.DrDirectrecII))
			{
				return;
			}

			if (hidDev.directrecDev != null)
			{
				hidDev.directrecDev.DisableVolumeControl();
			}
		}

		private void ResetDirectrecIISetting()
		{
			System.Reflection.MethodBase CurrentMethod = System.Reflection.MethodBase.GetCurrentMethod();

			// Restores LED and volume control for DrDirectrecII devices before teardown. It is
			// skipped while disconnecting, the same condition under which Dispose does not call
			// it.
			if (this.disconnectProcess == true)
			{
				return;
			}

			if (!DeviceDetailType.HasFlag(MinozaDeviceDetailType.DrDirectrecII))
			{
				return;
			}

			Logger.LogInfo(CurrentMethod, "DirectrecII設定のリセット処理を開始");

			if (audioDev != null)
			{
				//LEDの状態をデバイス制御に戻す
				lock (this.lockAudioDevice)
				{
					// Off is sent while the LED is in Command mode, then LED control is handed
					// back to the device, all under the audio lock.
					audioDev.SetLEDControlMode(LEDControlMode.Command);
					this.ChangeLed(DrLedConditionType.Off);
					audioDev.SetLEDControlMode(LEDControlMode.Device);
				}
			}

			if (hidDev.directrecDev != null)
			{
				//音量制御のリセットを行う
				lock (this.lockHidDevice)
				{
					hidDev.directrecDev.ResetVolumeControl();
				}
			}

			Logger.LogInfo(CurrentMethod, "DirectrecII設定のリセット処理を終了");
		}

		/// <summary>
		/// DirectrecのLED変更処理
		/// </summary>
		public void ChangeLed(DrLedConditionType condition)
		{
			if (audioDev == null)
			{
				return;
			}

			// RecMic2 is tested first. A detail type carrying neither flag changes nothing.
			if (this.DeviceDetailType.HasFlag(MinozaDeviceDetailType.DrRecMic2))
			{
				audioDev.ChangeLedForRecMic2(condition);
			}
			else if (this.DeviceDetailType.HasFlag(MinozaDeviceDetailType.DrRecMic1))
			{
				audioDev.ChangeLedForDirectrecII(condition);
			}
		}

		private void CheckDeviceDetailType()
		{
			if (keepData == null)
			{
				return;
			}

			var modelname = keepData.modelName;
			// The name read here is not used below. The call only refills keepData.modelName when
			// it was empty and no disconnect is under way.
			if (string.IsNullOrEmpty(modelname))
			{
				this.GetModelName(out modelname); //通信切れ対応 GetModelName()
			}

			// The detail type comes from the device type, and for Directrec and foot switch
			// devices also from the product ID. A foot switch with an unknown product ID, or any
			// unlisted device type, keeps the previous detailType.
			if (keepData.deviceType == DeviceTypeKind.MinozaDVR)
			{
				this.detailType = MinozaDeviceDetailType.DvrDictationModel;
			}
			else if (keepData.deviceType == DeviceTypeKind.MinozaGeneral)
			{
				this.detailType = MinozaDeviceDetailType.DvrGeneral;
			}
			else if (keepData.deviceType == DeviceTypeKind.MinozaDirectrec)
			{
				if (IsRecMic2(this.keepData.productID))
				{
					this.detailType = MinozaDeviceDetailType.DrRecMic2;
				}
				else
				{
					this.detailType = MinozaDeviceDetailType.DrRecMic1;
				}
			}
			else if (keepData.deviceType == DeviceTypeKind.MinozaFootSwitch)
			{
				//セットモードをすることで起動時FS/USBシリアルモードだったのを別プロダクトIDに変更する端末がある
				//だからと言って、セットモードをしたら別端末としないとおかしな感じになる
				if (this.keepData.productID == ProductIDFsThreePedal)
				{
					this.detailType = MinozaDeviceDetailType.FsThreePedal;
				}
				else if (this.keepData.productID == ProductIDFsFourPedal)
				{
					this.detailType = MinozaDeviceDetailType.FsFourPedal;
				}
				else if (this.keepData.productID == ProductIDHcThreeButtons)
				{
					this.detailType = MinozaDeviceDetailType.HcThreeButtons;
				}
			}
			else if (keepData.deviceType == DeviceTypeKind.Media)
			{
				this.detailType = MinozaDeviceDetailType.RemovableDrive;
			}
		}

		/// <summary>
		///  DVR内部保持のデータ取得
		/// </summary>
		void KeepMinozaDeviceData()
		{
			// Needs the storage child's recorder info. Without it, supportChangeMode keeps the
			// capability-based value from GetSupportChangeUSBMode.
			if ((this.storageDev == null) ||
				(this.storageDev.odiDev == null) ||
				(this.storageDev.odiDev.recorderInfo == null))
			{
				return;
			}

			RecorderCoreInfo coreInfo = null;
			if (this.storageDev.odiDev.recorderInfo.GetRecorderCoreInfo(out coreInfo) != ResultCode.Sts_OK)
			{
				return;
			}

			//レコーダーから取得したサポート情報のほうが優先のようだ
			if (coreInfo.supportUSB != 0)
			{
				// A zero from the recorder leaves the capability-based value in place.
				keepData.supportChangeMode = coreInfo.supportUSB;
			}
		}

		/// <summary>USBストレージクラスを作る．</summary>
		void CreateStorageClass()
		{
			// Only DVR, general and media devices get a storage child, and media devices get no
			// author ID subscription. RM and FS devices leave storageDevClass as it is.
			switch (ioaDevice.DeviceType)
			{
				case oaDeviceType.OA_DEVICE_DVR:
				case oaDeviceType.OA_DEVICE_GENERAL:
				case oaDeviceType.OA_DEVICE_MEDIA:
					storageDevClass = new StorageDevice(ioaDevice, dvrCapabilities, dvrSettings, manufacturerDvr);
					if (storageDevClass != null)
					{
						this.storageDevClass.parentDevice = this;

						if (ioaDevice.DeviceType == oaDeviceType.OA_DEVICE_DVR ||
							ioaDevice.DeviceType == oaDeviceType.OA_DEVICE_GENERAL)
						{
							this.storageDev.SubscribeAuthorIDChangeNotify(new DelegateAuthorIDChangeNotify(OnChangeAuthorID));
						}
					}
					break;
			}
		}

		/// <summary>
		/// Minoza DVR MTPデバイスの場合、Flush処理を行います。
		/// </summary>
		/// <returns></returns>
		public bool Flush()
		{
			// Sends an empty author ID through OnChangeAuthorID, which clears the cache and
			// notifies subscribers, then calls AllSetChangeActiveMedia on the storage child.
			// Returns false when there is no storage part.
			if ((storageDev == null) || (storageDev.odiDev == null))
			{
				return false;
			}

			//最後にAuthorIDがナニかのイベント通知が来る可能性もある
			var authorIDChangedEventArg = new AuthorIDChangeEventArgs(string.Empty);
			OnChangeAuthorID(this, authorIDChangedEventArg);

			if (storageDev != null)
			{
				storageDev.AllSetChangeActiveMedia();
			}

			return true;
		}

		/// <summary>HIDクラスを作る．</summary>
		void CreateHIDClass()
		{
			lock (lockHidDevice)
			{
				//FSワイヤレスだけストレージがない？？
				//インターフェースが存在しないときはnullだがインスタンスを作成・・・
				hidDevClass = new HIDDevice(ioaDevice, rmCapabilities, rmSettings);
				hidDevClass.parentDevice = this;
			}


			if (hidDevClass != null)
			{
				//イベントの購読
				hidDevClass.SubscribeAuthorIDChangeNotify(new DelegateAuthorIDChangeNotify(OnChangeAuthorID));
			}

			// Button events are hooked through the hidDev property, so they are not subscribed
			// while disconnectProcess is set.
			if (hidDev != null)
			{
				hidDev.SubscribeButtonEventNotify(new HIDDevice.DelegateButtonEventNotification(OnButtonEventNotify));
			}
		}

		/// <summary>Audioクラスを作る．</summary>
		void CreateAudioClass()
		{
			//Audioデバイスが動作の機能を参照
			switch (ioaDevice.DeviceType)
			{
				case oaDeviceType.OA_DEVICE_DVR:
				case oaDeviceType.OA_DEVICE_GENERAL:
				case oaDeviceType.OA_DEVICE_RM:
					{
						// Needs keepData for the device type, which is why CreateDeviceInfo calls
						// this after SetKeepData. FS and media devices get no audio child.
						if (keepData == null)
						{
							return;
						}

						// Directrec devices get default mic sensitivity, plus voice-recognition
						// sensitivity and LED control and status when flagged DrDirectrecII. DVR
						// and general devices get default sensitivity and DVR LED control only
						// when detailType is DvrDictationModel. All other cases stay 0.
						SupportAudioFunction supportAudioFunc = 0;

						if (this.keepData.deviceType == DeviceTypeKind.MinozaDirectrec)
						{
							supportAudioFunc |= SupportAudioFunction.MicSenseDefault;

							if (this.detailType.HasFlag(MinozaDeviceDetailType.DrDirectrecII))
							{
								supportAudioFunc |= SupportAudioFunction.MicSenseVoiceRecog;
								supportAudioFunc |= SupportAudioFunction.LEDCtrlMode;
								supportAudioFunc |= SupportAudioFunction.DrLedStatus;
							}
						}
						else if (((this.keepData.deviceType == DeviceTypeKind.MinozaDVR) || (this.keepData.deviceType == DeviceTypeKind.MinozaGeneral)))
						{
							if (this.detailType == MinozaDeviceDetailType.DvrDictationModel)
							{
								supportAudioFunc |= SupportAudioFunction.MicSenseDefault;
								supportAudioFunc |= SupportAudioFunction.LEDCtrlMode;
								supportAudioFunc |= SupportAudioFunction.DvrLedStatus;
							}
						}

						lock (this.lockAudioDevice)
						{
							audioDevClass = new AudioDevice(this.ioaDevice, this.keepData.deviceType, supportAudioFunc);
						}
					}
					break;
			}
		}

		string GetAuthorID()
		{
			string strAuthorID = "";
			string resultString = "";
			UInt32 uiDupExclusionModes = 0;

			// Here AUTHORID_MAX_LEN (16) works as bit 0x10, the mode-switch bit. While SetMode or
			// Reconnect has set it, or during a disconnect, no read is tried and an empty string
			// comes back.
			uiDupExclusionModes = (keepData.deviceMode & AUTHORID_MAX_LEN);
			if ((uiDupExclusionModes > 0) || this.disconnectProcess == true)
			{
				return strAuthorID;
			}

			if (keepData.deviceType == DeviceTypeKind.MinozaDVR || keepData.deviceType == DeviceTypeKind.MinozaGeneral)
			{
				if (storageDev != null && storageDev.GetAuthorID(out resultString) == ResultCode.Sts_OK)
				{
					strAuthorID = resultString;
				}
			}
			else if (keepData.deviceType == DeviceTypeKind.MinozaDirectrec)
			{
				if (hidDev != null && hidDev.directrecDev != null && hidDev.directrecDev.GetAuthorID(out resultString) == ResultCode.Sts_OK)
				{
					strAuthorID = resultString;
				}
			}

			if (strAuthorID != "")
			{
				// Trailing white space is stripped, so a padded "AB   " comes back as "AB".
				strAuthorID = strAuthorID.TrimEnd();
			}

			return strAuthorID;
		}

		ResultCode SetAuthorIDToDevice(string authorID)
		{
			ResultCode resultCode = ResultCode.Sts_ErrGetInterface;
			UInt32 uiDupExclusionModes = 0;

			// Validation runs first, so an invalid ID reports CommonError_InvalidData even during
			// a mode switch. A blocked device then reports Sts_ErrGetInterface, and an unsupported
			// device type CommonError_NotSupported.
			if (!CheckAuthorID(authorID))
			{
				return ResultCode.CommonError_InvalidData;
			}

			uiDupExclusionModes = (keepData.deviceMode & AUTHORID_MAX_LEN);
			if ((uiDupExclusionModes > 0) || this.disconnectProcess == true)
			{
				return resultCode;
			}

			if (keepData.deviceType == DeviceTypeKind.MinozaDVR || keepData.deviceType == DeviceTypeKind.MinozaGeneral)
			{
				if (storageDev != null)
				{
					resultCode = storageDev.SetAuthorID(authorID);
				}
			}
			else if (keepData.deviceType == DeviceTypeKind.MinozaDirectrec)
			{
				if (hidDev != null && hidDev.directrecDev != null)
				{
					resultCode = hidDev.directrecDev.SetAuthorID(authorID);
				}
			}
			else
			{
				resultCode = ResultCode.CommonError_NotSupported;
			}

			return resultCode;
		}

		/// <summary>
		/// すべての例外をキャッチしてSdkUnsupportByteを返却してくれる関数
		/// </summary>
		/// <param name="function">例外をキャッチするメソッド</param>
		/// <returns>SdkUnsupportByte or byte</returns>
		internal static byte CatchAudioSdkReturnCode(Func<byte> function)
		{
			// Only a COMException whose HRESULT is listed in IsWellKnownErrorCode becomes
			// SdkUnsupportByte. Other COM errors are rethrown, and non-COM exceptions are not
			// caught at all.
			byte RetrunValue = 0;
			try
			{
				RetrunValue = function();
			}
			catch (COMException e)
			{
				if (IsWellKnownErrorCode((uint) e.ErrorCode))
				{
					RetrunValue = Device.SdkUnsupportByte;
				}
				else
				{
					throw;
				}
			}

			return RetrunValue;
		}

		/// <summary>
		/// すべての例外をキャッチしてSdkUnsupportByteを返却してくれる関数
		/// </summary>
		/// <param name="function">例外をキャッチするメソッド</param>
		/// <returns>SdkUnsupportUshort or ushort</returns>
		internal static ushort CatchAudioSdkReturnCode(Func<ushort> function)
		{
			ushort RetrunValue = 0;
			try
			{
				// Same rule for ushort reads, with SdkUnsupportUshort (64250) as the fallback.
				RetrunValue = function();
			}
			catch (COMException e)
			{
				if (IsWellKnownErrorCode((uint) e.ErrorCode))
				{
					RetrunValue = Device.SdkUnsupportUshort;
				}
				else
				{
					throw;
				}
			}

			return RetrunValue;
		}

		/// <summary>
		/// boolをbyteに直してすべての例外をキャッチして変換できなかった場合はSdkUnsupportByteを返却してくれる関数
		/// </summary>
		/// <param name="function">刑を変換とAudioSDKと通信するメソッド</param>
		/// <returns>SdkUnsupportByte or byte</returns>
		internal static byte CatchAudioSdkReturnCode(Func<Boolean> function)
		{
			byte RetrunValue = 0;
			try
			{
				// true maps to 1, false to 0, and a listed SDK error to SdkUnsupportByte (250), so
				// callers can tell the three cases apart.
				if (function() == true)
				{
					RetrunValue = 1;
				}
				else
				{
					RetrunValue = 0;
				}
			}
			catch (COMException e)
			{
				if (IsWellKnownErrorCode((uint) e.ErrorCode))
				{
					RetrunValue = Device.SdkUnsupportByte;
				}
				else
				{
					throw;
				}
			}

			return RetrunValue;
		}

		/// <summary>
		/// すべての例外をキャッチしてSdkUnsupportUintを返却してくれる関数
		/// </summary>
		/// <param name="function">例外をキャッチするメソッド</param>
		/// <returns>SdkUnsupportUint or uint</returns>
		internal static UInt32 CatchAudioSdkReturnCode(Func<UInt32> function)
		{
			UInt32 RetrunValue = 0;
			try
			{
				RetrunValue = function();
			}
			catch (COMException e)
			{
				if (IsWellKnownErrorCode((uint) e.ErrorCode))
				{
					// The uint overload without a default also uses SdkUnsupportUshort, so a
					// listed error reads as 64250.
					RetrunValue = Device.SdkUnsupportUshort;
				}
				else
				{
					throw;
				}
			}

			return RetrunValue;
		}

		/// <summary>
		/// 指定したデフォルト値を返却するcatch
		/// </summary>
		/// <param name="function">例外をキャッチするメソッド</param>
		/// <param name="defaultValue">Exceptionの場合に返却するデフォルト値</param>
		/// <returns>defaultValue or Uint</returns>
		internal static UInt32 CatchAudioSdkReturnCode(Func<UInt32> function, UInt32 defaultValue)
		{
			UInt32 RetrunValue = 0;
			try
			{
				RetrunValue = function();
			}
			catch (COMException e)
			{
				if (IsWellKnownErrorCode((uint) e.ErrorCode))
				{
					// The caller chooses the fallback value, such as the 0 used by GetVendorID and
					// GetProductID.
					RetrunValue = defaultValue;
				}
				else
				{
					throw;
				}
			}

			return RetrunValue;
		}


		internal static string CatchAudioSdkReturnCode(Func<string> function, string defaultValue)
		{
			string RetrunValue = string.Empty;
			try
			{
				RetrunValue = function();
			}
			catch (COMException e)
			{
				if (IsWellKnownErrorCode((uint) e.ErrorCode))
				{
					// String variant: a listed SDK error gives defaultValue, which is string.Empty
					// for the name and serial number readers.
					RetrunValue = defaultValue;
				}
				else
				{
					throw;
				}
			}

			return RetrunValue;
		}

		static bool IsWellKnownErrorCode(UInt32 code)
		{
			// Every CatchAudioSdkReturnCode overload turns the six HRESULTs listed here into a
			// fallback value. Any other code is rethrown by them.
			switch (code)
			{
				case 0x80042103:
				case 0x80042104:
				case 0x80042105:
				case 0x80042108:
				case 0x80042200:
				case 0x80042502:
					return true;
			}

			return false;
		}

		/// <summary>
		/// 切断工程であることを通知する
		/// </summary>
		internal void NotifyDisconnectProcess()
		{
			// Once set, the flag is never cleared in this class. The children then read as null,
			// most public calls answer CommonError_Disconnect, and Dispose skips the DirectrecII
			// reset.
			this.disconnectProcess = true;
		}

		/// <summary>
		/// AuthorIDチェック処理
		/// </summary>
		internal static bool CheckAuthorID(string authorID, int maxLength)
		{
			// Length is counted in bytes of Encoding.Default, so a character that takes two bytes
			// counts twice; 0 bytes also fails.
			byte[] workByte = Encoding.Default.GetBytes(authorID);

			if ((workByte.Length == 0) || (workByte.Length > maxLength))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// AuthorIDチェック処理
		/// </summary>
		internal static bool CheckAuthorID(string authorID)
		{
			// Null, empty, or longer than AUTHORID_MAX_LEN (16) bytes fails; 16 single-byte
			// characters pass and 17 do not.
			if (authorID == null)
			{
				return false;
			}

			byte[] workByte = Encoding.Default.GetBytes(authorID);

			if ((workByte.Length == 0) || (workByte.Length > Device.AUTHORID_MAX_LEN))
			{
				return false;
			}

			return true;
		}
		#endregion //クラス内部関数

		#region クラス外部関数
		/// <summary>
		/// デバイスプロダクトIDの取得
		/// </summary>
		/// <returns>プロダクトID0xffffffff（4Bytes）</returns>
		public uint GetProductID()
		{
			return keepData.productID;
		}

		/// <summary>
		/// デバイスハンドルの取得
		/// </summary>
		/// <returns>デバイスハンドル0軸0xffffffff（4Bytes）</returns>
		public uint GetDeviceHandle()
		{
			return keepData.deviceHandle;
		}
		#endregion //クラス外部関数

		#region 公開メソッド


		/// <summary>ボタン通知の設定関数</summary>
		/// <param name="sendEvent">true:通知する false:通知しない</param>
		/// <param name="sendMode">ボタン通知を行う場合のモード</param>
		public void SetButtonEventControl(bool sendEvent, uint sendMode)
		{
			keepData.buttonNotify = sendEvent;
			keepData.buttonNotifyMode = sendMode;


			//16bit目が注目なので16bitは0に変更
			if ((keepData.buttonNotifyMode & AUTHORID_MAX_LEN) > 0)
			{
				keepData.buttonNotifyMode &= ~(0x10u);
			}
		}


		#region Mode（共通）
		/// <summary>
		/// モードの変更状態の取得
		/// </summary>
		/// <param name="supportSetMode">取得時：Mode変更状態，uintの各ビットはSetModeKindに対応</param>
		/// <returns>結果コード</returns>
		public ResultCode GetSupportSetMode(out uint supportSetMode)
		{
			// Answers from the cache, which GetSupportChangeUSBMode and KeepMinozaDeviceData
			// filled; the device is not asked.
			supportSetMode = keepData.supportChangeMode;
			return ResultCode.Sts_OK;

		}


		/// <summary>
		/// モードの取得
		/// </summary>
		/// <param name="deviceMode">SetModeKind（uintにキャスト）</param>
		/// <returns>結果コード</returns>
		public ResultCode GetMode(out uint deviceMode)
		{
			deviceMode = keepData.deviceMode;
			return ResultCode.Sts_OK;

		}

		/// <summary>モードを設定する関数（USBMode変更も大丈夫）</summary>
		/// <param name="deviceMode">SetModeKind（USBMode3=SetModeKind.HIDAudio）</param>
		/// <returns>結果コード</returns>
		public ResultCode SetMode(SetModeKind deviceMode)
		{
			// Checks run in this order: not disconnecting, DVR only, no mode switch running,
			// target supported and not already current. Then the children are released and
			// ChangeMode is sent. HID (mode 3) is never accepted as a target here.
			if (disconnectProcess)
			{
				return ResultCode.CommonError_Disconnect;
			}

			//Minoza DVR以外
			if (this.ioaDevice.DeviceType != oaDeviceType.OA_DEVICE_DVR)
			{
				return ResultCode.CommonError_NotSupported;
			}

			//Minoza DVR以外
			if (keepData.deviceType != DeviceTypeKind.MinozaDVR)
			{
				return ResultCode.CommonError_NotSupported;
			}


			//！！排他制御（モード切替中は動作禁止）
			if ((keepData.deviceMode & AUTHORID_MAX_LEN) > 0)
			{
				//!!排他制御エラー
				return ResultCode.CommonError_ExclosionEror;
			}


			//ターゲットモードがサポートされているか
			//最初にひっかけておかないとUSBModeの変更にモードが依存してしまう
			if (deviceMode == SetModeKind.Storage)
			{
				// Support bits come from ToSupportSetModeKind: 0x1 for Storage, 0x2 for HIDAudio
				// and 0x8 for Composite.
				if ((keepData.supportChangeMode & 0x1) == 0)
				{
					return ResultCode.CommonError_InvalidData;
				}
				if (keepData.deviceMode == (uint)SetModeKind.Storage)
				{
					return ResultCode.CommonError_InvalidData;
				}
			}
			else if (deviceMode == SetModeKind.HIDAudio)
			{
				if ((keepData.supportChangeMode & 0x2) == 0)
				{
					return ResultCode.CommonError_InvalidData;
				}
				if (keepData.deviceMode == (uint)SetModeKind.HIDAudio)
				{
					return ResultCode.CommonError_InvalidData;
				}
			}
			else if (deviceMode == SetModeKind.Composite)
			{
				if ((keepData.supportChangeMode & 0x8) == 0)
				{
					return ResultCode.CommonError_InvalidData;
				}
				// Composite is rejected when bit 0x8 is already set in the current mode, rather
				// than by the equality test used for the other two targets.
				if ((this.keepData.deviceMode & 0x8) != 0)
				{
					return ResultCode.CommonError_InvalidData;
				}
			}
			else
			{
				return ResultCode.CommonError_InvalidData;
			}

			//デバイス切断時はnullが発生し得る
			if (ioaDevice == null)
			{
				Logger.LogError(MethodBase.GetCurrentMethod(), "this.ioaDevice == null");
				return ResultCode.CommonError_SdkError;
			}

			if (this.manufacturerDvr == null)
			{
				Logger.LogError(MethodBase.GetCurrentMethod(), "this.manufacturerDvr == null");
				return ResultCode.CommonError_SdkError;
			}

			//このタイミングで開放しないと一回目は成功しても二回目はエラーが
			//発生する（暗に情報取得時にIOADeviceなどをSDK側で保持しているため）
			this.ClearStorageDevice();

			Trace.WriteLine("Dispose HID");
			this.ClearHidDevice();

			this.ClearAudioDevice();

			try
			{
				// ToOaUSBModes cannot throw here, because the checks above let only Storage,
				// HIDAudio and Composite through.
				oaUSBModes usbModes = ToOaUSBModes(deviceMode);

				// After ChangeMode, bit 0x10 stays set until SetCoreKeepData rewrites deviceMode.
				// Until then the author ID, microphone, speaker and other guarded calls answer
				// with the exclusion error or empty values.
				this.manufacturerDvr.ChangeMode(usbModes);

				//取得できないので、内部に保持する
				keepData.deviceMode |= Device.AUTHORID_MAX_LEN;
			}
			catch (COMException ce)
			{
				Logger.LogError(MethodBase.GetCurrentMethod(), "Fail to ChangeMode", ce);
				// Only a COMException from ChangeMode becomes CommonError_NotSupported, and by
				// this point the children have already been released.
				return ResultCode.CommonError_NotSupported;
			}

			return ResultCode.Sts_OK;
		}

		/// <summary>USBModeがSetModeKind.Composite(Mode4)の状態で、
		/// USBコンポジット通信（Storage/Audio並行動作）対応か否かを判定する関数</summary>
		/// <returns>true:判定OK・対応　/　false:判定NG</returns>
		public bool IsLinuxDevice()
		{
			bool stateRet = false;

			try
			{
				// True only when the extended state reads OA_DEVICESTATE_EX_CONNECT_LINUX. A COM
				// error while reading it gives false.
				IOAManufacturerDevice2 ioaMfDevice = (IOAManufacturerDevice2)this.ioaDevice;

				if (ioaMfDevice != null)
				{
					if (ioaMfDevice.StateEx == oaDeviceStateEx.OA_DEVICESTATE_EX_CONNECT_LINUX)
					{
						stateRet = true;
					}
				}
				else
				{
					stateRet = false;
				}
			}
			catch (COMException com)
			{
				Logger.LogError(MethodBase.GetCurrentMethod(), "Fail to GetStateEx", com);
				stateRet = false;
			}

			return stateRet;
		}
		#endregion //Mode（共通）

		#region SetMode+USBMode5（共通）
		/// <summary>SetModeからUSBMode</summary>
		internal static oaUSBModes ToOaUSBModes(SetModeKind value)
		{
			// Maps the four settable kinds to USB modes 1 to 4. Any other value, such as
			// UnSupport, throws.
			switch (value)
			{
				case SetModeKind.Storage:	return oaUSBModes.OA_USB_MODES_MODE1;
				case SetModeKind.HIDAudio:	return oaUSBModes.OA_USB_MODES_MODE2;
				case SetModeKind.HID:		return oaUSBModes.OA_USB_MODES_MODE3;
				case SetModeKind.Composite:	return oaUSBModes.OA_USB_MODES_MODE4;
			}

			throw new Exception(String.Format("Invalid value=[{0}]", value.ToString()));
		}

		/// <summary>USBModeからSetMode</summary>
		internal static SetModeKind ToSetModeKind(uint value)
		{
			// The lowest set bit wins: 0x6 gives HIDAudio, 0x9 gives Storage and 0 gives
			// UnSupport.
			if ((value & 0x00000001) == 0x00000001)
			{
				return SetModeKind.Storage;
			}

			if ((value & 0x00000002) == 0x00000002)
			{
				return SetModeKind.HIDAudio;
			}

			if ((value & 0x00000004) == 0x00000004)
			{
				return SetModeKind.HID;
			}

			if ((value & 0x00000008) == 0x00000008)
			{
				return SetModeKind.Composite;
			}

			return SetModeKind.UnSupport;
		}

		/// <summary>IOADevice.oaUSBModesからSetModeへの変換</summary>
		internal static uint ToSupportSetModeKind(oaUSBModes value)
		{
			// Builds the bit set stored in supportChangeMode. Modes above 4 are ignored, so a mask
			// with MODE1 and MODE4 gives 0x9.
			uint ret = 0x00000000;

			if ((value & oaUSBModes.OA_USB_MODES_MODE1) == oaUSBModes.OA_USB_MODES_MODE1)
			{
				ret |= 0x00000001;
			}
			if ((value & oaUSBModes.OA_USB_MODES_MODE2) == oaUSBModes.OA_USB_MODES_MODE2)
			{
				ret |= 0x00000002;
			}
			if ((value & oaUSBModes.OA_USB_MODES_MODE3) == oaUSBModes.OA_USB_MODES_MODE3)
			{
				ret |= 0x00000004;
			}
			if ((value & oaUSBModes.OA_USB_MODES_MODE4) == oaUSBModes.OA_USB_MODES_MODE4)
			{
				ret |= 0x00000008;
			}

			return ret;
		}

		/// <summary>再接続設定</summary>
		public ResultCode Reconnect(SetModeKind deviceMode)
		{
			// Like SetMode, but only Storage and Composite are accepted and the target may equal
			// the current mode. A COMException from ChangeMode is not caught here and reaches the
			// caller.
			if (disconnectProcess)
			{
				return ResultCode.CommonError_Disconnect;
			}

			//Minoza DVR以外
			if (this.ioaDevice.DeviceType != oaDeviceType.OA_DEVICE_DVR)
			{
				return ResultCode.CommonError_NotSupported;
			}

			//Minoza DVR以外
			if (keepData.deviceType != DeviceTypeKind.MinozaDVR)
			{
				return ResultCode.CommonError_NotSupported;
			}


			//！！排他制御（モード切替中は動作禁止）
			if ((keepData.deviceMode & AUTHORID_MAX_LEN) > 0)
			{
				//!!排他制御エラー
				return ResultCode.CommonError_ExclosionEror;
			}


			//ターゲットモードがサポートされているか
			//最初にひっかけておかないとUSBModeの変更にモードが依存してしまう
			if (deviceMode == SetModeKind.Storage)
			{
				if ((keepData.supportChangeMode & 0x1) == 0)
				{
					return ResultCode.CommonError_InvalidData;
				}
			}
			else if (deviceMode == SetModeKind.Composite)
			{
				if ((keepData.supportChangeMode & 0x8) == 0)
				{
					return ResultCode.CommonError_InvalidData;
				}
			}
			else
			{
				return ResultCode.CommonError_InvalidData;
			}

			//デバイス切断時はnullが発生し得る
			if (ioaDevice == null)
			{
				Logger.LogError(MethodBase.GetCurrentMethod(), "this.ioaDevice == null");
				return ResultCode.CommonError_SdkError;
			}

			if (this.manufacturerDvr == null)
			{
				Logger.LogError(MethodBase.GetCurrentMethod(), "this.manufacturerDvr == null");
				return ResultCode.CommonError_SdkError;
			}

			//このタイミングで開放しないと一回目は成功しても二回目はエラーが
			//発生する（暗に情報取得時にIOADeviceなどをSDK側で保持しているため）
			this.ClearStorageDevice();

			Trace.WriteLine("Dispose HID");
			this.ClearHidDevice();

			this.ClearAudioDevice();

			oaUSBModes usbModes = ToOaUSBModes(deviceMode);

			this.manufacturerDvr.ChangeMode(usbModes);

			//取得できないので、内部に保持する
			keepData.deviceMode |= Device.AUTHORID_MAX_LEN;

			return ResultCode.Sts_OK;
		}

		#endregion //SetMode+USBMode5（共通）

		#region デバイス固有情報に関するAPI（共有化）

		#region ModelName（共通）
		/// <summary>
		/// デバイスモデル名を取得
		/// </summary>
		/// <param name="name">デバイスモデル名</param>
		/// <returns>結果コード</returns>
		public ResultCode GetModelName(out string name)
		{
			// The cached name is fetched again only when it is empty and no disconnect is under
			// way. The result is always Sts_OK, even if the name stays empty.
			name = keepData.modelName;
			//DDし中に情報取得トライした場合モデル名がとれない場合がある
			if (string.IsNullOrEmpty(name))
			{
				//ここはディスコネクト処理を挟む
				if (disconnectProcess == false)
				{
					keepData.modelName = GetDeviceName(this.ioaDevice);
					name = keepData.modelName;
				}
				else
				{
					Logger.LogWarn(MethodBase.GetCurrentMethod(), "this.disconnectProcess is true.");
				}
			}
			return ResultCode.Sts_OK;
		}
		#endregion //ModelName（共通）

		#region Microphone（共通）
		/// <summary>次自動登録マイク取得</summary>
		public ResultCode GetMicrophone(out string micName)
		{
			micName = "";
			if (disconnectProcess)
			{
				return ResultCode.CommonError_Disconnect;
			}

			// The stored name is read before the mode-switch check, so during a switch micName may
			// already hold it although the result is an exclusion error.
			ResultCode ret = GetFixMicrophone(out micName);

			//！！排他制御（モード切替中は動作禁止）
			if ((keepData.deviceMode & AUTHORID_MAX_LEN) > 0)
			{
				//!!排他制御エラー
				return ResultCode.CommonError_ExclosionEror;
			}

			// 保持しているマイクがなかった場合にマッチング処理を行う
			if (ret == ResultCode.CommonError_NoData)
			{
				// With no stored name, the first entry of the controller's unmatched list for this
				// device kind is offered, falling back to the first entry of the none list. The
				// pick is not stored; it is kept only once SetMicrophone stores it.
				DeviceController manager = DeviceController.GetInstance(false);
				if (manager != null)
				{
					string[] directrecMic = null;
					string[] directrecMic2 = null;
					string[] voicetrec = null;
					string[] noneMic = null;

					manager.GetNoMatchMinozaMic(out directrecMic, out directrecMic2, out voicetrec, out noneMic);

					// Directrec kinds are told apart by detailType, and DVR or general devices by
					// device type. Any other kind gets no suggestion and ends with
					// CommonError_NoData.
					if (this.detailType == MinozaDeviceDetailType.DrRecMic1)
					{
						//リストでmicNameは初期化しているのでここでいらないぽ
						if (directrecMic.Length > 0)
						{
							micName = directrecMic[0];
						}
						else if (noneMic.Length > 0)
						{
							micName = noneMic[0];
						}
					}
					else if (this.detailType == MinozaDeviceDetailType.DrRecMic2)
					{
						if (directrecMic2.Length > 0)
						{
							micName = directrecMic2[0];
						}
						else if (noneMic.Length > 0)
						{
							micName = noneMic[0];
						}
					}
					else if (keepData.deviceType == DeviceTypeKind.MinozaDVR || keepData.deviceType == DeviceTypeKind.MinozaGeneral)
					{
						if (voicetrec.Length > 0)
						{
							micName = voicetrec[0];
						}
						else if (noneMic.Length > 0)
						{
							micName = noneMic[0];
						}
					}

					if (!string.IsNullOrEmpty(micName))
					{
						return ResultCode.Sts_OK;
					}
				}

				return ResultCode.CommonError_NoData; //NoneAssignment
			}

			return ret;
		}

		/// <summary>//固定自動登録マイク取得</summary>
		public ResultCode GetFixMicrophone(out string micName)
		{
			micName = "";

			//サポートしていないのであればFalse
			if ((keepData.deviceMode & (uint)SupportFuncCondition.Audio) == 0)
			{
				// Audio support is judged from the current mode bits (SupportFuncCondition.Audio),
				// not from the device type, so the answer changes with the USB mode.
				return ResultCode.CommonError_NotSupportedFunction;
			}
			else if (keepData.micMatchCondition == false)
			{
				//処理中は処理終了まで待機（LAN環境Advance未登録時に２重登録禁止）
				return ResultCode.CommonError_Busy;
			}

			//自動登録マイク名
			micName = keepData.microphoneName;
			if (micName == "")
			{
				return ResultCode.CommonError_NoData;
			}
			return ResultCode.Sts_OK;
		}

		/// <summary>自動登録マイク設定</summary>
		public ResultCode SetMicrophone(string micName)
		{
			if (disconnectProcess)
			{
				return ResultCode.CommonError_Disconnect;
			}

			//サポートしていないのであればFalse
			if ((keepData.deviceMode & (uint)SupportFuncCondition.Audio) == 0)
			{
				return ResultCode.CommonError_NotSupportedFunction;
			}


			//自動登録マイク名
			keepData.microphoneName = micName;
			// Setting a name, even an empty one, also ends the pending match state. An empty name
			// then makes GetFixMicrophone answer NoData instead of Busy.
			keepData.micMatchCondition = true;

			return ResultCode.Sts_OK;
		}
		#endregion //Microphone（共通）

		#region Speaker（共通）
		/// <summary>次自動登録スピーカー取得</summary>
		public ResultCode GetSpeaker(out string speakerName)
		{
			speakerName = "";
			if (disconnectProcess)
			{
				return ResultCode.CommonError_Disconnect;
			}

			// Same flow as GetMicrophone, using the speaker lists and the speaker match flag.
			ResultCode ret = GetFixSpeaker(out speakerName);

			//！！排他制御（モード切替中は動作禁止）
			if ((keepData.deviceMode & AUTHORID_MAX_LEN) > 0)
			{				
				//!!排他制御エラー
				return ResultCode.CommonError_ExclosionEror;
			}

			// 保持しているスピーカーがなかった場合にマッチング処理を行う
			if (ret == ResultCode.CommonError_NoData)
			{
				DeviceController manager = DeviceController.GetInstance(false);
				if (manager != null)
				{
					string[] directrecSpeaker = null;
					string[] directrecSpeaker2 = null;
					string[] voicetrecSpeaker = null;
					string[] noneSpeaker = null;

					manager.GetNoMatchMinozaSpeaker(out directrecSpeaker, out directrecSpeaker2, out voicetrecSpeaker, out noneSpeaker);

					if (this.detailType == MinozaDeviceDetailType.DrRecMic1)
					{
						//リストでspeakerNameは初期化しているのでここでいらないぽ
						if (directrecSpeaker.Length > 0)
						{
							speakerName = directrecSpeaker[0];
						}
						else if (noneSpeaker.Length > 0)
						{
							speakerName = noneSpeaker[0];
						}
					}
					else if (this.detailType == MinozaDeviceDetailType.DrRecMic2)
					{
						if (directrecSpeaker2.Length > 0)
						{
							speakerName = directrecSpeaker2[0];
						}
						else if (noneSpeaker.Length > 0)
						{
							speakerName = noneSpeaker[0];
						}
					}
					else if (keepData.deviceType == DeviceTypeKind.MinozaDVR || keepData.deviceType == DeviceTypeKind.MinozaGeneral)
					{
						if (voicetrecSpeaker.Length > 0)
						{
							speakerName = voicetrecSpeaker[0];
						}
						else if (noneSpeaker.Length > 0)
						{
							speakerName = noneSpeaker[0];
						}
					}

					if (!string.IsNullOrEmpty(speakerName))
					{
						return ResultCode.Sts_OK;
					}
				}

				return ResultCode.CommonError_NoData;
			}

			return ret;
		}

		/// <summary>//固定自動登録スピーカー取得</summary>
		public ResultCode GetFixSpeaker(out string speakerName)
		{
			speakerName = "";

			//サポートしていないのであればFalse
			if ((keepData.deviceMode & (uint)SupportFuncCondition.Audio) == 0)
			{
				return ResultCode.CommonError_NotSupportedFunction;
			}
			else if (keepData.speakerMatchCondition == false)
			{
				//処理中は処理終了まで待機（LAN環境Advance未登録時に２重登録禁止）
				return ResultCode.CommonError_Busy;
			}

			//自動登録スピーカー名
			speakerName = keepData.speakerName;
			if (speakerName == "")
			{
				return ResultCode.CommonError_NoData;
			}
			return ResultCode.Sts_OK;
		}

		/// <summary>自動登録スピーカー設定</summary>
		public ResultCode SetSpeaker(string speakerName)
		{
			if (disconnectProcess)
			{
				return ResultCode.CommonError_Disconnect;
			}

			//サポートしていないのであればFalse
			if ((keepData.deviceMode & (uint)SupportFuncCondition.Audio) == 0)
			{
				return ResultCode.CommonError_NotSupportedFunction;
			}

			//自動登録スピーカー名
			keepData.speakerName = speakerName;
			// Like SetMicrophone, this ends the pending speaker match, so GetFixSpeaker stops
			// answering Busy.
			keepData.speakerMatchCondition = true;
			return ResultCode.Sts_OK;
		}
		#endregion

		#region AuthorID（共通）
		/// <summary>
		/// Author IDの取得
		/// </summary>
		/// <param name="authorIDString">Author IDの結果</param>
		/// <returns>結果コード</returns>
		public ResultCode GetAuthorID(out string authorIDString)
		{
			string strAuthorID = "";

			// The device is asked only when no disconnect is under way. An empty answer leaves the
			// cached ID, so the cached value is what comes back.
			if (disconnectProcess == false)
			{
				strAuthorID = GetAuthorID();
			}

			if (strAuthorID != keepData.authorID && strAuthorID != "")
			{
				keepData.authorID = strAuthorID;
			}

			authorIDString = keepData.authorID;
			return ResultCode.Sts_OK;
		}

		/// <summary>
		/// Author IDの設定
		/// </summary>
		/// <param name="authorIDString">Author Special Mode：""に対し解除</param>
		/// <returns>結果コード</returns>
		public ResultCode SetAuthorID(string authorIDString)
		{
			if (disconnectProcess)
			{
				return ResultCode.CommonError_Disconnect;
			}

			UInt32 uiDupExclusionModes = (keepData.deviceMode & AUTHORID_MAX_LEN);
			if (uiDupExclusionModes > 0)
			{
				return ResultCode.CommonError_ExclosionEror;
			}

			// keepData.authorID changes only on success, so a failed write keeps the previous ID.
			ResultCode resultCode = SetAuthorIDToDevice(authorIDString);

			if (resultCode == ResultCode.Sts_OK)
			{
				keepData.authorID = authorIDString;
			}

			return resultCode;
		}
		#endregion //AuthorID（共通）

		#region ButtonType（共通）
		/// <summary>
		/// デバイスのステータスを返します。取れない時はUnKnown
		/// </summary>
		/// <param name="type">ButtonType</param>
		/// <returns>結果コード</returns>
		public ResultCode GetButtonType(out ButtonType type)
		{
			type = ButtonType.UnKnown;

			if (disconnectProcess)
			{
				return ResultCode.CommonError_Disconnect;
			}

			UInt32 uiDupExclusionModes = (keepData.deviceMode & AUTHORID_MAX_LEN);
			if (uiDupExclusionModes > 0)
			{
				return ResultCode.CommonError_ExclosionEror;
			}

			// The private GetButtonType tries the HID child first and, for DVR devices, falls back
			// to the recorder core info. UnKnown from both is reported as Sts_ErrGetInterface.
			type = GetButtonType();
			if (type == ButtonType.UnKnown)
			{
				return ResultCode.Sts_ErrGetInterface;
			}
			return ResultCode.Sts_OK;
		}

		private ButtonType GetButtonType()
		{
			ButtonType type = ButtonType.UnKnown;

			if (disconnectProcess)
			{
				return type;
			}

			if (hidDev != null)
			{
				HIDOperation HIDOperation = null;
				if (hidDev.GetHIDOperation(out HIDOperation) == ResultCode.Sts_OK)
				{
					type = HIDOperation.buttonType;
				}
			}

			if ((type == ButtonType.UnKnown) && (keepData.deviceType == DeviceTypeKind.MinozaDVR)
			&& (storageDev != null) && (storageDev.odiDev != null))
			{
				RecorderCoreInfo recorderCoreInfo = null;
				if (storageDev.odiDev.recorderInfo.GetRecorderCoreInfo(out recorderCoreInfo) == ResultCode.Sts_OK)
				{
					type = recorderCoreInfo.buttonType;
				}
			}

			return type;
		}

		#endregion //ButtonType（共通）

		#region Type（共通）


		/// <summary>
		/// DeviceType取得
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		public ResultCode GetType(out DeviceTypeKind type)
		{
			type = keepData.deviceType;
			return ResultCode.Sts_OK;
		}
		#endregion //Type（共通）

		#region DeviceInformation（共通）
		/// <summary>
		/// デバイス情報取得
		/// </summary>
		/// <param name="devInfo">取得時：デバイス情報</param>
		/// <returns>結果コード</returns>
		public ResultCode GetDeviceInformation(out DeviceInfo devInfo)
		{
			MethodBase CurrentMethod = System.Reflection.MethodBase.GetCurrentMethod();

			devInfo = null;

			if (disconnectProcess)
			{
				Logger.LogError(CurrentMethod, "切断処理中");
				return ResultCode.CommonError_Disconnect;
			}

			//！！排他制御（モード切替中は動作禁止）
			if ((keepData.deviceMode & AUTHORID_MAX_LEN) > 0)
			{
				Logger.LogError(CurrentMethod, "モード切替中");
				//!!排他制御エラー
				return ResultCode.CommonError_ExclosionEror;
			}

			//デバイス切断時はnullが発生し得る
			if (ioaDevice == null)
			{
				Logger.LogError(CurrentMethod, "this.ioaDevice == null");
				return ResultCode.CommonError_SdkError;
			}


			devInfo = new DeviceInfo();

			// Only the product name comes from the cache. The IDs, serial number and version are
			// read live, and listed SDK errors give 0 or an empty string.
			devInfo.product = keepData.modelName; // 製品型番
			devInfo.venderID = Device.GetVendorID(this.ioaDevice); // ベンダーID
			devInfo.productID = Device.GetProductID(this.ioaDevice); // プロダクトID
			devInfo.serialNumber = Device.GetSerialNumber(this.ioaDevice); // シリアル番号
			devInfo.version = Device.GetMainVersion(this.ioaDevice); // バージョン
			devInfo.deviceHandle = this.ioaDevice.Handle; // デバイスハンドル
			return ResultCode.Sts_OK;
		}

		/// <summary>
		/// デバイス設定取得
		/// </summary>
		/// <param name="setting">取得時：デバイス設定</param>
		/// <returns>結果コード</returns>
		public ResultCode GetDeviceSetting(out IOARmSettings2 setting)
		{
			// Each call gets a new wrapper, or null on failure, which this Device does not store,
			// so ClearDevice never releases it. The result is Sts_OK even when the wrapper is
			// null, and a device without the RM interface makes the cast throw.
			setting = Device.GetIOARmSettings((IOARmDevice2)this.ioaDevice);
			return ResultCode.Sts_OK;
		}

		/// <summary>
		/// デバイス設定取得（DVR）
		/// </summary>
		/// <param name="setting">取得時：デバイス設定（DVR）</param>
		/// <returns>結果コード</returns>
		public ResultCode GetDvrDeviceSetting(out IOADvrSettings3 setting)
		{
			// Same pattern for the DVR settings and, below, the DVR capabilities.
			setting = Device.GetIOADvrSettings((IOADvrDevice)this.ioaDevice);
			return ResultCode.Sts_OK;
		}

		/// <summary>
		/// デバイス機能取得（DVR）
		/// </summary>
		/// <param name="cpabilities">取得時：デバイス機能（DVR）</param>
		/// <returns>結果コード</returns>
		public ResultCode GetDvrCapabilities(out IOADvrCapabilities2 cpabilities)
		{
			cpabilities = Device.GetIOADvrCapabilities2((IOADvrDevice)this.ioaDevice);
			return ResultCode.Sts_OK;
		}

		/// <summary>
		/// シリアル番号取得
		/// </summary>
		/// <param name="serialNum">取得時：シリアル番号</param>
		/// <returns>結果コード</returns>
		public ResultCode GetSerialNumber(out string serialNum)
		{
			serialNum = "";

			if (keepData == null)
			{
				return ResultCode.Sts_ErrGetInterface;
			}

			// Answers from the value cached when the cache was last filled; empty if that read
			// failed.
			serialNum = keepData.serialNumber;
			return ResultCode.Sts_OK;
		}

		/// <summary>
		/// バージョン取得
		/// </summary>
		/// <param name="mainVersion">取得時：メインバージョン</param>
		/// <param name="subVersion">取得時：サブバージョン</param>
		/// <returns>結果コード</returns>
		public ResultCode GetVersion(out string mainVersion, out string subVersion)
		{
			mainVersion = "";
			subVersion = "";

			if (keepData == null)
			{
				return ResultCode.Sts_ErrGetInterface;
			}

			UInt32 uiMajor = 0;
			UInt32 uiMinor = 0;
			UInt32 uiSuffix = 0;
			Double dMajorMinor;

			// The current culture's decimal separator is used so that Double.Parse, which also
			// uses the current culture, reads the built string back as a number.
			string nds = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
			//メジャーマイナー
			uiMajor = (keepData.mailVersion & 0xFFFF0000) >> 16;

			//マイナー
			UInt32 tmp = (keepData.mailVersion & 0x0000FFFF);
			// The low 16 bits hold minor*10+suffix. 0x0001000F gives major 1 and 15, so minor 1
			// and suffix 5, the text "1.15" and the result "1.15". 0x00020064 gives 100, so minor
			// 10 and suffix 0, the text "2.100", parsed as 2.1 and shown as "2.10".
			uiMinor = tmp / 10;

			//サフィックス
			uiSuffix = tmp % 10;

			//メジャーマイナー
			dMajorMinor = Double.Parse(String.Format("{0}{1}{2}{3}", uiMajor, nds, uiMinor, uiSuffix));

			mainVersion = dMajorMinor.ToString("#0.00");


			//サブバージョンがない機種では0x00000000となる
			if (keepData.subVersion != 0x00000000)
			{    
				//メジャーマイナー
				uiMajor = (keepData.subVersion & 0xFFFF0000) >> 16;

				//マイナー
				tmp = (keepData.subVersion & 0x0000FFFF);
				uiMinor = tmp / 10;

				//サフィックス
				uiSuffix = tmp % 10;

				//メジャーマイナー
				dMajorMinor = Double.Parse(String.Format("{0}{1}{2}{3}", uiMajor, nds, uiMinor, uiSuffix));

				subVersion = dMajorMinor.ToString("#0.00");
			}

			return ResultCode.Sts_OK;
		}
		#endregion //DeviceInformation（共通）

		#region その他(ハードウエア状態としても問題ない通信可能状態判定)
		/// <summary>
		/// データ取得を行う前に通信ができる状態かを判定する関数
		/// </summary>
		/// <returns></returns>
		public bool IsCommunicationEnable()
		{
			DeviceTypeKind deviceType;
			GetType(out deviceType);

			// Only DVR, general and Directrec devices are checked; every other type counts as
			// ready.
			if ((deviceType != DeviceTypeKind.MinozaDVR) && (deviceType != DeviceTypeKind.MinozaGeneral) && (deviceType != DeviceTypeKind.MinozaDirectrec))
			{
				return true;
			}

			if (IsLinuxDevice())
			{
				return true;
			}

			//リムーバブルドライブはこの状態で通信するのでtrueを返す
			if (keepData.modelName.CompareTo(Device.ModelNameRemovableDrive) == 0)
			{
				return true;
			}


			//！！モード切替処理中,切断処理中
			if ((keepData.deviceMode & AUTHORID_MAX_LEN) > 0 || disconnectProcess)
			{
				// These states answer true here; the individual calls report the exclusion or
				// disconnect error themselves.
				return true;
			}


			//状態を切り替え終了しているか
			if ((deviceType == DeviceTypeKind.MinozaDVR) || (deviceType == DeviceTypeKind.MinozaGeneral))
			{
				// For DVR and general devices, bit 0x2 or 0x4 set in the mode also counts as ready
				// without asking the device.
				if ((keepData.deviceMode & 0x00000006) > 0)
				{
					return true;
				}
			}

			MethodBase CurrentMethod = System.Reflection.MethodBase.GetCurrentMethod();

			//デバイス切断時はnullが発生し得る
			if (ioaDevice == null)
			{
				Logger.LogError(CurrentMethod, "this.ioaDevice == null");
				return false;
			}

			string serialNumber = "";
			//シリアルナンバーで判定
			try
			{
				// The last test is a live serial number read: an exception or an empty number
				// means not ready.
				serialNumber = Device.GetSerialNumber(this.ioaDevice);
			}
			catch (Exception e)
			{
				Logger.LogError(CurrentMethod, e);
				//ここが落ちるのは通信状態がなくなったとき・
				return false;
			}

			//エラーがでないのにシリアルナンバーが取れない機種はないはずだが
			//Nullチェックだけ入れておく
			if (string.IsNullOrEmpty(serialNumber))
			{
				Logger.LogError(CurrentMethod, "serialNumber IsNullOrEmpty");
				return false;
			}

			return true;
		}

		/// <summary>
		/// ドライブの状態をイベントのをデバイスタイプを返す
		/// </summary>
		/// <returns></returns>
		public uint GetEventDeviceType()
		{
			uint ret = 0;

			// Result ranges from 0 to 3: 1 for the Storage bit plus 2 for the HID bit, so both
			// bits set gives 3.
			if ((keepData.deviceMode & (uint)SetModeKind.Storage) > 0)
			{
				ret += 1;
			}

			if ((keepData.deviceMode & (uint)SetModeKind.HID) > 0)
			{
				ret += 2;
			}

			return ret;
		}

		/// <summary>
		/// セキュリティ機能のRead Only機能が有効にしているかの確認
		/// </summary>
		/// <returns></returns>
		public bool EnablesReadOnlyMode()
		{
			// The AutoCriticalSection holds the storage object for the whole check. Any missing
			// link in the chain to the security setting gives false.
			using (AutoCriticalSection section = new AutoCriticalSection(this, DeviceObjectKind.Storage))
			{
				if ((storageDev == null) || (storageDev.odiDev == null) ||
					(storageDev.odiDev.systemInfo == null) ||
					(storageDev.odiDev.systemInfo.system3Info == null))
				{
					return false;
				}

				SecuritySetting securitySetting = null;
				//RW属性をこちらから変更がしできるか
				if (storageDev.odiDev.systemInfo.system3Info.GetSecuritySetting(out securitySetting) == ResultCode.Sts_OK &&
					(securitySetting != null) &&
					(securitySetting.enableReadOnlyMode == OnOffSetting.On))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>ReadOnly属性の取得</summary>
		public bool GetReadOnlyAttribute()
		{
			// Indexer on the third manufacturer interface for built-in media. Exceptions,
			// including the one from a null interface on non-DVR devices, reach the caller; the
			// *Access methods below are the catching variants.
			return this._manufacturerDvr3[oaMediaType.OA_MEDIATYPE_BUILTIN];
		}

		/// <summary>ReadOnly属性の設定 (内蔵メディア)</summary>
		public void SetReadOnlyAttribute(bool readOnlyAttr)
		{
			this._manufacturerDvr3[oaMediaType.OA_MEDIATYPE_BUILTIN] = readOnlyAttr;
		}

		/// <summary>ReadOnly属性の取得</summary>
		public bool GetReadOnlyAttrAccess(out bool readOnlyAttr)
		{
			System.Reflection.MethodBase CurrentMethod = System.Reflection.MethodBase.GetCurrentMethod();
			bool result = true;
			readOnlyAttr = false;

			try
			{
				// The bool result reports whether the read worked. readOnlyAttr stays false when
				// it did not.
				readOnlyAttr = this.GetReadOnlyAttribute();
			}
			catch (Exception)
			{
				result = false;
				Logger.LogWarn(CurrentMethod, "AudioSDK ReadOnlyAttribute access exception is occuerd.");
			}

			Logger.LogInfo(CurrentMethod, "Device ReadOnlyAttribute = {0}", readOnlyAttr);
			return result;
		}

		/// <summary>ReadOnly属性の設定</summary>
		public bool SetReadOnlyAttrAccess(bool readOnlyAttr)
		{
			System.Reflection.MethodBase CurrentMethod = System.Reflection.MethodBase.GetCurrentMethod();
			try
			{
				this._manufacturerDvr3[oaMediaType.OA_MEDIATYPE_BUILTIN] = readOnlyAttr;
			}
			catch (Exception)
			{
				Logger.LogWarn(CurrentMethod, "AudioSDK ReadOnlyAttribute access exception is occuerd.");
				return false;
			}
			return true;
		}

		/// <summary>
		/// File Downloader用に保持している設定（WCSダウンロード対象メディア）を初期化し、次の取得時に機器から読み直す
		/// </summary>
		public void ResetDeviceSettingForFileDownloader()
		{
			// default(oaMediaType) is the "not chosen yet" marker that GetWCSDownloadTargetMedia
			// tests.
			this.preferentialMedia = default(oaMediaType);
		}

		/// <summary>
		/// MWワイヤレスCα/Cβ対応ドライブかの確認
		/// </summary>
		/// <returns></returns>
		public bool IsProDvrDevice()
		{
			DeviceTypeKind type;
			GetType(out type);
			// True only for DeviceTypeKind.MinozaDVR, while IsDvrDevice also accepts
			// MinozaGeneral.
			if (type == DeviceTypeKind.MinozaDVR)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// DVRになったかの判定
		/// </summary>
		/// <returns></returns>
		public bool IsDvrDevice()
		{
			DeviceTypeKind type;
			GetType(out type);
			if (type == DeviceTypeKind.MinozaDVR ||
				type == DeviceTypeKind.MinozaGeneral)
			{
				return true;
			}
			return false;
		}
		#endregion //その他
		#endregion
		#endregion //公開メソッド

		#region イベント
		/// <summary>デバイス設定変更通知を表すデリゲート型</summary>
		public delegate void DelegateChangeDeviceSetting(Object sender, ChangedSetting changedSetting, uint param);

		/// <summary>
		///	デバイス設定の変更終了
		/// </summary>
		public event DelegateChangeDeviceSetting ChangeDeviceSetting;

		/// <summary>デバイス設定が変更されたとき、呼び出されるハンドラ</summary>
		/// <param name="changedSetting">変更された値</param>
		/// <param name="param">変更方法</param>
		private void device_OnDeviceSettingsChangeNotify(oaChangedSetting changedSetting, uint param)
		{
			// invokeが取れていないときは通知したところで、対応できないのでreturn
			if (this.invokeControl == null)
			{
				return;
			}

			// This runs on the SDK's callback thread. The work is posted to the control's thread
			// and this thread waits at most 1000 ms; on timeout the posted call still runs later.
			try
			{
				this.invokeControl.BeginInvoke((MethodInvoker)(() =>
				{
					try
					{
						OnDeviceSettingsChangeNotify(changedSetting, param);
					}
					catch (Exception ex)
					{
						Logger.LogError(MethodBase.GetCurrentMethod(), ex);
					}
				})).AsyncWaitHandle.WaitOne(1000, false);
			}
			catch (Exception ex)
			{
				Logger.LogError(MethodBase.GetCurrentMethod(), ex);
			}
		}

		/// <summary>デバイス設定が変更されたとき、呼び出されるハンドラ</summary>
		/// <param name="changedSetting">変更された値</param>
		/// <param name="param">変更方法</param>
		internal void OnDeviceSettingsChangeNotify(oaChangedSetting changedSetting, uint param)
		{
			// Refreshes the cached author ID when the SIO, user ID or author list bits are set;
			// here an empty read stores an empty string, unlike in SetModeKeepData. Button
			// customisation changes go to the Directrec part, and then ChangeDeviceSetting is
			// raised.
			MethodBase CurrentMethod = MethodBase.GetCurrentMethod();

			//SIO周辺だったら値を更新
			if ((changedSetting & oaChangedSetting.OA_CAHNGED_SIO) != 0 ||
				(changedSetting & oaChangedSetting.OA_CHANGED_USERID) != 0 ||
				(changedSetting & oaChangedSetting.OA_CAHNGED_AUTHORLIST) != 0)
			{
				//データの更新
				keepData.authorID = GetAuthorID();
			}


			if ((changedSetting & oaChangedSetting.OA_CHANGED_BUTTONCUSTOMIZE) != 0)
			{
				if (hidDev != null && hidDev.directrecDev != null)
				{
					hidDev.directrecDev.NotifyButtonCustomChanged();
				}
			}

			//通信が切断される場合には通知に接続されている関数を動かさないようにする
			//同時に終了処理に関わっている可能性もあるのでイベントをキック直前にインスタンスの取得を行う
			DeviceController controller = DeviceController.GetNowInstance();
			//イベントの通知
			if (ChangeDeviceSetting != null && controller != null && !controller.endProcess)
			{
				// oaChangedSetting is cast to ChangedSetting by numeric value, so subscribers see
				// the same bits the SDK sent.
				ChangedSetting changed = (ChangedSetting)changedSetting;
				ChangeDeviceSetting(this, changed, param);
			}
		}
		#endregion //イベント

		#region デバイスクラスが持つメンバ変数操作

		#region ClearDevice関数 メンバ変数の解放
		/// <summary>AudioSDKから取得した子オブジェクトの解放</summary>
		void ClearDevice()
		{
			// Releases every cached SDK interface wrapper and the device itself under
			// lockDispose2. Once ioaDevice is null, a repeat call does nothing. Children are not
			// touched here; Dispose and DeleteDeviceInfo release them separately.
			MethodBase CurentMethod = MethodBase.GetCurrentMethod();
			Logger.LogDebug(CurentMethod, "[000] Start");

			//子オブエクトの破棄
			lock (lockDispose2)
			{
				//Dispose済み
				if (this.ioaDevice != null)
				{
					//各種キャパビリティーや、各種設定オブジェクトなどの開放処理を行う
					ReleaseIOADvrCapabilities2(ref dvrCapabilities);

					//各種設定オブジェクトなどの開放処理を行う
					ReleaseIOADvrSettings(ref dvrSettings);

					//各種設定オブジェクトなどの開放処理を行う
					ReleaseIOAManufacturerDvrDevice(ref manufacturerDvr);

					//各種キャパビリティーや、各種設定オブジェクトなどの開放処理を行う
					ReleaseIOARmCapabilities(ref rmCapabilities);

					//各種設定オブジェクトなどの開放処理を行う
					ReleaseIOARmSettings(ref rmSettings);

					//各種キャパビリティーや、各種設定オブジェクトなどの開放処理を行う
					ReleaseIOAFsCapabilities(ref fsCapabilities);

					//各種キャパビリティーや、各種設定オブジェクトなどの開放処理を行う
					ReleaseIOADevice(ref ioaDevice);

					// 各種設定オブジェクトなどの開放処理を行う
					ReleaseIOAManufacturerDvrDevice3(ref _manufacturerDvr3);
				}
			}

			Logger.LogDebug(CurentMethod, "[999] End");
		}
		#endregion //ClearDevice関数 メンバ変数の解放


		internal void RemoveChildReleaseThread(object removeThread)
		{
			// The Thread itself is passed as the object. An unnamed thread is named before
			// removal, and once the list is empty the wait in DeleteDeviceInfo ends.
			Thread thread = (Thread)removeThread;

			if (thread.Name == null)
			{
				thread.Name = "Device - removeThread";
			}

			this.childReleaseThreadList.Remove(thread);
		}
		#endregion //デバイスクラスが持つメンバ変数操作

		#region DVR WCS Us　KENKYU

		/// <summary>Yom Storageﾁｪｯｸ完了済み || ﾁｪｯｸが必要なｼｰﾝまで完了済み </summary>
		public bool AlreadyWCSChecked
		{
			get
			{
				return this.alreadyWCSChecked;
			}
			set
			{
				this.alreadyWCSChecked = value;
			}
		}

		public bool IsDS9500()
		{
			if (keepData.modelName.CompareTo(Device.ModelNameDS9500) != 0)
			{
				return false;
			}
			return true;
		}

		public bool GetDictationManageDB(string outputPath)
		{
			MethodBase CurentMethod = MethodBase.GetCurrentMethod();

			bool ret = false;
			// The cast runs outside the try, so a non-DVR device throws to the caller instead of
			// returning false.
			IOADvrDevice dvr = (IOADvrDevice)ioaDevice;

			try
			{
				IntPtr value;
				// QueryInterface adds a reference to the raw pointer. Once GetObjectForIUnknown
				// has wrapped it, Marshal.Release gives that extra reference back.
				Marshal.QueryInterface(Marshal.GetIUnknownForObject(dvr), ref DeviceManagerID.IID_IOAManufacturerDvrDevice4, out value);
				IOAManufacturerDvrDevice4 info = (IOAManufacturerDvrDevice4)Marshal.GetObjectForIUnknown(value);
				Marshal.Release(value);

				if (info != null)
				{
					// The target media is chosen and cached by GetWCSDownloadTargetMedia, the same
					// choice GetWCSDownloadFiles uses.
					oaMediaType preferentialMedia = GetWCSDownloadTargetMedia();

					info.GetDictationManageDB(preferentialMedia, outputPath);
					ret = true;

					// A device that is a managed object (the recorder stand-in) comes back as itself,
					// not as a COM wrapper to release.
					if (Marshal.IsComObject(info))
					{
						Marshal.ReleaseComObject(info);
					}
					info = null;
				}
			}
			catch (Exception ex)
			{
				Logger.LogError(CurentMethod, ex);
				ret = false;
			}

			return ret;
		}

		public List<IWCSDownloadDictation> GetWCSDownloadFiles(Dictionary<DeviceVoiceFolderNo, IReadOnlyList<string>> noGUIDList, bool finishedOnly)
		{
			if (storageDev != null)
			{
				oaMediaType preferentialMedia = GetWCSDownloadTargetMedia();
				// Returns null when there is no storage child, which includes the time while a
				// disconnect is under way.
				return storageDev.GetWCSDownloadFiles(noGUIDList, finishedOnly, preferentialMedia);
			}

			return null;
		}

		/// <summary> UET取得目的DS9500メディアを指定（WCS仕様より) </summary>
		private oaMediaType GetWCSDownloadTargetMedia()
		{
			// Chosen once and cached until ResetDeviceSettingForFileDownloader. A DVR uses its
			// active media if that media is available, otherwise the other of removable and
			// built-in; other devices use built-in. If the choice equals default(oaMediaType), it
			// is worked out again on the next call.
			if (this.preferentialMedia == default(oaMediaType))
			{
				if (this.ioaDevice.DeviceType == oaDeviceType.OA_DEVICE_DVR)
				{
					oaMediaType activeMedia = ((IOADvrDevice)ioaDevice).ActiveMedia;
					if (this._manufacturerDvr3.IsMediaAvailable(activeMedia))
					{
						this.preferentialMedia = activeMedia;
					}
					else
					{
						if (activeMedia == oaMediaType.OA_MEDIATYPE_REMOVABLE)
						{
							this.preferentialMedia = oaMediaType.OA_MEDIATYPE_BUILTIN;
						}
						else
						{
							this.preferentialMedia = oaMediaType.OA_MEDIATYPE_REMOVABLE;
						}
					}
				}
				else
				{
					this.preferentialMedia = oaMediaType.OA_MEDIATYPE_BUILTIN;
				}
			}

			return this.preferentialMedia;
		}

		/// <summary>
		/// FSﾃﾞﾊﾞｲｽの場合、対応機種UELにて仕様「CASE02_FOOT-SW二かかる追加改造のお願いの件」
		/// FootSW USBサポート機種のSetModeselectにて、IOAFsCabapilitiesインスタンスを取得する。
		/// リストVersion2.02以降 且つ、Modeが5対応機種のみ
		/// </summary>
		/// <returns></returns>
		public bool IsSupportUSBMode5FS()
		{
			try
			{
				//デバイスタイプに合わせてモード取得
				if (this.ioaDevice.DeviceType == oaDeviceType.OA_DEVICE_DVR)
				{
					//DVRの場合は、IOADvrCapabilitiesは、使用できない
					return false;
				}

				if (this.ioaDevice.DeviceType == oaDeviceType.OA_DEVICE_FS)
				{
					// Only foot switches are checked. MODE5 support is read from the FS
					// capabilities, and a missing capability object or any exception gives false.
					if (this.fsCapabilities == null)
					{
						return false;
					}

					return this.fsCapabilities.USBModes_Supported.HasFlag(oaUSBModes.OA_USB_MODES_MODE5);
				}

				return false;
			}
			catch (Exception ex)
			{
				Logger.LogError(MethodBase.GetCurrentMethod(), ex);
				return false;
			}
		}
		#endregion
	}

}
