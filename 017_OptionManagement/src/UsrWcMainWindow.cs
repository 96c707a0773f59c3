/*
 * Exposes the main_window part of an XmlDocument as typed properties. Window placement and size,
 * font size, bar and pane visibility and sizes, and the information pane kind each read and write
 * one fixed absolute XPath through the inherited getUintValue, getValue and setValue helpers.
 * Toolbar, playback control, dictation list view and list view properties work differently: they
 * locate a subtree with getXmlNode and wrap it in a new object on every get, returning null when
 * no node is found. List views are picked by a classification element whose kind attribute matches
 * a kind constant. Each list view is gated by the module type given to the constructor, and
 * several kinds resolve to the same node for DM and TM.
 */
using System.Xml;

namespace OptionManagement
{ 
	/// <summary>
	/// Nothing is cached apart from the module type, so every get goes back to the document. Every
	/// wrapper property builds a new object, so two reads of clsTbEdit give two distinct objects
	/// over the same node.
	/// </summary>
	public class UsrWcMainWindow :XmlData
	{
		/// <summary>
		/// Set only in the constructor and afterwards only compared. Any value other than typeDM
		/// makes every DM list view return null, and any value other than typeTM does the same for
		/// every TM list view; all other properties ignore it.
		/// </summary>
		private ModuleType _emType;				// モジュール区分

		/// <summary>
		/// 画面の表示位置（横の位置）XPath名
		/// </summary>
		private const string strPositionXXPath = "/main_window/position/@x";
		/// <summary>
		/// 画面の表示位置（縦の位置）XPath名
		/// </summary>
		private const string strPositionYXPath = "/main_window/position/@y";
		/// <summary>
		/// 画面サイズの横幅XPath名
		/// </summary>
		private const string strSizeWidthXPath = "/main_window/size/@width";
		/// <summary>
		/// 画面サイズの縦幅XPath名
		/// </summary>
		private const string strSizeHeightXPath = "/main_window/size/@height";
		/// <summary>
		/// フォント表示サイズXPath名
		/// </summary>
		private const string FontSizeXPath = "/main_window/font/@size";
		/// <summary>
		/// ステータスバーの表示設定XPath名
		/// </summary>
		private const string strStatusBarXPath = "/main_window/status_bar/@enabled";
		/// <summary>
		/// プレイバックコントロールバーの表示設定XPath名
		/// </summary>
		private const string strPlaybackControlBarXPath = "/main_window/playback_control_bar/@enabled";
		/// <summary>
		/// フォルダ・ナビゲーション ペインの表示設定XPath名
		/// </summary>
		private const string strFolderNavigationPaneXPath = "/main_window/panes/folder_navigation_pane/@enabled";
		/// <summary>
		/// フォルダ・ナビゲーション ペインの[常時表示する]設定XPath名
		/// </summary>
		private const string strFolderNavigationPaneKeepVisibleXPath = "/main_window/panes/folder_navigation_pane/keep_visible";
		/// <summary>
		/// フォルダ・ナビゲーション ペインの横幅XPath名
		/// </summary>
		private const string strFolderNavigationPaneWidthXPath = "/main_window/panes/folder_navigation_pane/keep_visible/@width";
		/// <summary>
		/// プロパティ ペインの表示設定XPath名
		/// </summary>
		private const string strPropertyPaneXPath = "/main_window/panes/property_pane/@enabled";
		/// <summary>
		/// プロパティ ペインの[常時表示する]設定XPath名
		/// </summary>
		private const string strPropertyPaneKeepVisibleXPath = "/main_window/panes/property_pane/keep_visible";
		/// <summary>
		/// プロパティ ペインの横幅XPath名
		/// </summary>
		private const string strPropertyPaneWidthXPath = "/main_window/panes/property_pane/keep_visible/@width";
		/// <summary>
		/// メインビュー ペインの表示設定XPath名
		/// </summary>
		private const string strDeviceTreeViewXPath = "/main_window/panes/device_tree_view/@enabled";
		/// <summary>
		/// メインビュー ペインの高さXPath名
		/// </summary>
		private const string strDeviceTreeViewHeightXPath = "/main_window/panes/device_tree_view/@height";
		/// <summary>
		/// 情報ビュー ペインの表示設定XPath名
		/// </summary>
		private const string strInformationPaneXPath = "/main_window/panes/information_pane/@enabled";
		/// <summary>
		/// 情報ビュー ペインの[常時表示する]設定XPath名
		/// </summary>
		private const string strInformationPaneKeepVisibleXPath = "/main_window/panes/information_pane/keep_visible";
		/// <summary>
		/// 情報ビュー ペインの高さXPath名
		/// </summary>
		private const string strInformationPaneHeightXPath = "/main_window/panes/information_pane/keep_visible/@height";
		/// <summary>
		/// 情報ビュー ペインの種類XPath名
		/// </summary>
		private const string strInformationPaneKindXPath = "/main_window/panes/information_pane/kind";
		/// <summary>
		/// ツールバー標準XPath名
		/// </summary>
		private const string strStandardXPath = "/main_window/tool_bar/standard";
		/// <summary>
		/// ツールバー編集XPath名
		/// </summary>
		private const string strEditXPath = "/main_window/tool_bar/edit";
		/// <summary>
		/// ツールバーメール&FTPXPath名
		/// </summary>
		private const string strEmailFtpXPath = "/main_window/tool_bar/email_ftp";
		/// <summary>
		/// ツールバー音声認識XPath名
		/// </summary>
		private const string strVoiceRecXPath = "/main_window/tool_bar/voice_rec";
		/// <summary>
		/// プレイバックコントロールXPath名
		/// </summary>
		private const string strPlaybackControlXPath = "/main_window/playback_control_bar";
		/// <summary>
		/// リストビューXPath名
		/// </summary>
		private const string strClassificationXPath = "/main_window/list_view_information/classification[@kind='{0}']";
		/// <summary>
		/// ディクテーションリストビュー設定XPath名
		/// </summary>
		private const string strDictationListViewPropertyXPath = "/main_window/dictation_list_view_property";

        //DM
		/// <summary>
		/// ダウンロードトレイ
		/// </summary>
		private const string strKindDownloadTray = "DownloadTray";
		/// <summary>
		/// 録音フォルダ
		/// </summary>
		private const string strKindRecordingFolder = "RecordingFolder";
		/// <summary>
		/// 送信待ち
		/// </summary>
		private const string strKindOutbox = "Outbox";
		/// <summary>
		/// 送信済み
		/// </summary>
		private const string strKindSentItems = "SentItems";
		/// <summary>
		/// 終了
		/// </summary>
		private const string strKindFinished = "Finished";
		/// <summary>
		/// バックアップ
		/// </summary>
		private const string strKindBackup = "Backup";
		/// <summary>
		/// ごみ箱
		/// </summary>
		private const string strKindRecycleBox = "RecycleBox";
		/// <summary>
		/// 文書フォルダ
		/// </summary>
		private const string strKindDocumentTray = "DocumentTray";

        //TM
		/// <summary>
		/// 受信ボックス
		/// </summary>
		private const string strKindInbox = "Inbox";
		/// <summary>
		/// 転送待ち
		/// </summary>
		private const string strKindOutboxForwarded = "OutboxForwarded";
		/// <summary>
		/// 添付送信済み
		/// </summary>
		private const string strKindOutboxSentItems = "OutboxSentItems";

        //DM・TM共通
		/// <summary>
		/// 音声認識待ち
		/// </summary>
		private const string strKindSpeechRecognitionQueue = "SpeechRecognitionQueue";
		/// <summary>
		/// 音声認識済み
		/// </summary>
		private const string strKindSpeechRecognitionFinished = "SpeechRecognitionFinished";
		/// <summary>
		/// 認識適応データ
		/// </summary>
		private const string strKindAdaptation = "AdaptationData";
		/// <summary>
		/// 認識適応待ちリスト
		/// </summary>
		private const string strKindAdaptationWaitingList = "AdaptationWaitingList";
		/// <summary>
		/// 認識適応データFWD
		/// </summary>
		private const string strKindAdaptationFwd = "AdaptForwarded";

		/// <summary>
		/// 画面の表示位置（横の位置）
		/// </summary>
		public uint uiPositionX
		{
			// Every uint property here follows this pattern: the getter converts the text at one
			// absolute path through getUintValue, and the setter writes value.ToString(), so 1024
			// is stored as "1024".
			get { return getUintValue(strPositionXXPath); }
			set { setValue(strPositionXXPath, value.ToString()); }
		}

		/// <summary>
		/// 画面の表示位置（縦の位置）
		/// </summary>
		public uint uiPositionY
		{
			get { return getUintValue(strPositionYXPath); }
			set { setValue(strPositionYXPath, value.ToString()); }
		}

		/// <summary>
		/// 画面サイズの横幅
		/// </summary>
		public uint uiSizeWidth
		{
			get { return getUintValue(strSizeWidthXPath); }
			set { setValue(strSizeWidthXPath, value.ToString()); }
		}

		/// <summary>
		/// 画面サイズの縦幅
		/// </summary>
		public uint uiSizeHeight
		{
			get { return getUintValue(strSizeHeightXPath); }
			set { setValue(strSizeHeightXPath, value.ToString()); }
		}

		/// <summary>
		/// フォント表示サイズ
		/// </summary>
		public float flFontSize
		{
			get
			{
				float result;
				// float.TryParse uses the current culture, as does value.ToString() in the setter,
				// so text written under one culture may read back differently under another.
				if (float.TryParse(getValue(FontSizeXPath), out result))
				{
					return result;
				}
				else
				{
					// Any text TryParse rejects, a null string included, yields int.MaxValue
					// implicitly converted to float, which rounds to 2147483648; callers can test
					// for that value instead of a real size.
					return int.MaxValue;
				}
			}
			set { setValue(FontSizeXPath, value.ToString()); }
		}

		/// <summary>
		/// ステータスバーの表示設定
		/// </summary>
		public uint uiStatusBar
		{
			// Read as a uint rather than a bool, so the getter returns whatever number the enabled
			// attribute holds, and the setter stores any uint, not just 0 or 1.
			get { return getUintValue(strStatusBarXPath); }
			set { setValue(strStatusBarXPath, value.ToString()); }
		}

		/// <summary>
		/// プレイバックコントロールバーの表示設定
		/// </summary>
		public uint uiPlaybackControlBar
		{
			// This is the enabled attribute of the same playback_control_bar element that
			// clsPlaybackControl wraps as a whole.
			get { return getUintValue(strPlaybackControlBarXPath); }
			set { setValue(strPlaybackControlBarXPath, value.ToString()); }
		}

		/// <summary>
		/// フォルダ・ナビゲーション ペインの表示設定
		/// </summary>
		public uint uiFolderNavigationPane
		{
			get { return getUintValue(strFolderNavigationPaneXPath); }
			set { setValue(strFolderNavigationPaneXPath, value.ToString()); }
		}

		/// <summary>
		/// フォルダ・ナビゲーション ペインの[常時表示する]設定
		/// </summary>
		public uint uiFolderNavigationPaneKeepVisible
		{
			// Targets the keep_visible element itself, whose width attribute is read by
			// uiFolderNavigationPaneWidth; both properties address one element, one by its value
			// and one by its attribute.
			get { return getUintValue(strFolderNavigationPaneKeepVisibleXPath); }
			set { setValue(strFolderNavigationPaneKeepVisibleXPath, value.ToString()); }
		}

		/// <summary>
		/// フォルダ・ナビゲーション ペインの横幅
		/// </summary>
		public uint uiFolderNavigationPaneWidth
		{
			get { return getUintValue(strFolderNavigationPaneWidthXPath); }
			set { setValue(strFolderNavigationPaneWidthXPath, value.ToString()); }
		}

		/// <summary>
		/// プロパティ ペインの表示設定
		/// </summary>
		public uint uiPropertyPane
		{
			get { return getUintValue(strPropertyPaneXPath); }
			set { setValue(strPropertyPaneXPath, value.ToString()); }
		}

		/// <summary>
		/// プロパティ ペインの[常時表示する]設定
		/// </summary>
		public uint uiPropertyPaneKeepVisible
		{
			// Same layout as the folder navigation pane: keep_visible holds this value and also
			// carries the pane width.
			get { return getUintValue(strPropertyPaneKeepVisibleXPath); }
			set { setValue(strPropertyPaneKeepVisibleXPath, value.ToString()); }
		}

		/// <summary>
		/// プロパティ ペインの横幅
		/// </summary>
		public uint uiPropertyPaneWidth
		{
			get { return getUintValue(strPropertyPaneWidthXPath); }
			set { setValue(strPropertyPaneWidthXPath, value.ToString()); }
		}

		/// <summary>
		/// メインビュー ペインの表示設定
		/// </summary>
		public uint uiDeviceTreeView
		{
			get { return getUintValue(strDeviceTreeViewXPath); }
			set { setValue(strDeviceTreeViewXPath, value.ToString()); }
		}

		/// <summary>
		/// メインビュー ペインの高さ
		/// </summary>
		public uint uiDeviceTreeViewHeight
		{
			// Unlike the side panes, this height sits directly on device_tree_view, not under a
			// keep_visible child.
			get { return getUintValue(strDeviceTreeViewHeightXPath); }
			set { setValue(strDeviceTreeViewHeightXPath, value.ToString()); }
		}

		/// <summary>
		/// 情報ビュー ペインの表示設定
		/// </summary>
		public uint uiInformationPane
		{
			get { return getUintValue(strInformationPaneXPath); }
			set { setValue(strInformationPaneXPath, value.ToString()); }
		}

		/// <summary>
		/// 情報ビュー ペインの[常時表示する]設定
		/// </summary>
		public uint uiInformationPaneKeepVisible
		{
			// The information pane's keep_visible carries a height instead of the width used by
			// the side panes.
			get { return getUintValue(strInformationPaneKeepVisibleXPath); }
			set { setValue(strInformationPaneKeepVisibleXPath, value.ToString()); }
		}

		/// <summary>
		/// 情報ビュー ペインの高さ
		/// </summary>
		public uint uiInformationPaneHeight
		{
			get { return getUintValue(strInformationPaneHeightXPath); }
			set { setValue(strInformationPaneHeightXPath, value.ToString()); }
		}

		/// <summary>
		/// 情報ビュー ペインの種類
		/// </summary>
		public string strInformationPaneKind
		{
			// Returns the raw text of the kind element with no parsing, so an unknown kind reaches
			// the caller unchanged.
			get { return getValue(strInformationPaneKindXPath); }
			// The setter requires a non-null value, because it calls ToString on it.
			set { setValue(strInformationPaneKindXPath, value.ToString()); }
		}

		/// <summary>
		/// ツールバー標準
		/// </summary>
		public UsrWcMainWindowStandardToolBar clsTbStandard
		{
			get
			{
				// Looks up the standard toolbar element once per get; the same three steps recur
				// for each toolbar, the playback control and the dictation list view.
				XmlNode xmlNode = getXmlNode(strStandardXPath);
				// When getXmlNode gives null, the property returns null instead of a wrapper, so
				// callers must check before use.
				if (xmlNode == null) return null;
				return new UsrWcMainWindowStandardToolBar(xmlNode);
			}
		}

		/// <summary>
		/// ツールバー編集
		/// </summary>
		public UsrWcMainWindowEditToolBar clsTbEdit
		{
			get
			{
				XmlNode xmlNode = getXmlNode(strEditXPath);
				if (xmlNode == null) return null;
				// UsrWcMainWindowEditToolBar resolves its relative paths, such as
				// items/cut/@enabled, from this node.
				return new UsrWcMainWindowEditToolBar(xmlNode);
			}
		}
		
		/// <summary>
		/// ツールバーメール&FTP
		/// </summary>
		public UsrWcMainWindowEmailFtpToolBar clsTbEmailFtp
		{
			get
			{
				XmlNode xmlNode = getXmlNode(strEmailFtpXPath);
				if (xmlNode == null) return null;
				// Paths in the wrapper, such as items/submit_ftp/@order, resolve from this
				// email_ftp element.
				return new UsrWcMainWindowEmailFtpToolBar(xmlNode);
			}
		}
		
		/// <summary>
		/// ツールバー音声認識
		/// </summary>
		public UsrWcMainWindowVoiceToolBar clsTbVoice
		{
			get
			{
				XmlNode xmlNode = getXmlNode(strVoiceRecXPath);
				if (xmlNode == null) return null;
				return new UsrWcMainWindowVoiceToolBar(xmlNode);
			}
		}
		
		/// <summary>
		/// プレイバックコントロール
		/// </summary>
		public UsrWcPlaybackControl clsPlaybackControl
		{
			get
			{
				XmlNode xmlNode = getXmlNode(strPlaybackControlXPath);
				if (xmlNode == null) return null;
				// The wrapper receives the whole playback_control_bar element, including the
				// enabled attribute that uiPlaybackControlBar also addresses.
				return new UsrWcPlaybackControl(xmlNode);
			}
		}
		
		#region リストビュー
		
		/// <summary>
		/// リストビュー ダウンロードトレイ（DM用）
		/// </summary>
		public UsrWcMainWindowListView clsLvDMDownloadTray
		{
			// Returns null before touching the document when the module type is not typeDM, so a
			// TM instance never sees DM list views even if the node exists.
			get
			{
				// DMの場合のみ
				if (_emType != ModuleType.typeDM)
					return null;

				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				// Fills the {0} placeholder, giving
				// /main_window/list_view_information/classification[@kind='DownloadTray']; no kind
				// constant contains a quote, so the predicate stays well formed.
				sb.AppendFormat(strClassificationXPath, strKindDownloadTray);

				XmlNode xmlNode = getXmlNode(sb.ToString());
				// A missing classification yields null, as with the toolbars.
				if (xmlNode == null) return null;
				// UsrWcMainWindowListView reads sort_info and items relative to this
				// classification node.
				return new UsrWcMainWindowListView(xmlNode);
			}
		}
		
		/// <summary>
		/// リストビュー 録音フォルダ（DM用）
		/// </summary>
		public UsrWcMainWindowListView clsLvDMRecordingFolder
		{
			get
			{
				// DMの場合のみ
				if (_emType != ModuleType.typeDM)
					return null;

				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				// RecordingFolder is asked for only by this DM property; no TM property uses that
				// kind.
				sb.AppendFormat(strClassificationXPath, strKindRecordingFolder);

				XmlNode xmlNode = getXmlNode(sb.ToString());
				if (xmlNode == null) return null;
				return new UsrWcMainWindowListView(xmlNode);
			}
		}
		
		/// <summary>
		/// リストビュー 送信トレイ（DM用）
		/// </summary>
		public UsrWcMainWindowListView clsLvDMOutbox
		{
			get
			{
				// DMの場合のみ
				if (_emType != ModuleType.typeDM)
					return null;

				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				// Outbox and SentItems are asked for only by DM properties; the TM properties use
				// OutboxForwarded and OutboxSentItems instead.
				sb.AppendFormat(strClassificationXPath, strKindOutbox);

				XmlNode xmlNode = getXmlNode(sb.ToString());
				if (xmlNode == null) return null;
				return new UsrWcMainWindowListView(xmlNode);
			}
		}
		
		/// <summary>
		/// リストビュー 送信済みファイルトレイ（DM用）
		/// </summary>
		public UsrWcMainWindowListView clsLvDMSentItems
		{
			get
			{
				// DMの場合のみ
				if (_emType != ModuleType.typeDM)
					return null;

				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.AppendFormat(strClassificationXPath, strKindSentItems);

				XmlNode xmlNode = getXmlNode(sb.ToString());
				if (xmlNode == null) return null;
				return new UsrWcMainWindowListView(xmlNode);
			}
		}
		
		/// <summary>
		/// リストビュー 処理済みファイルトレイ（DM用）
		/// </summary>
		public UsrWcMainWindowListView clsLvDMFinished
		{
			get
			{
				// DMの場合のみ
				if (_emType != ModuleType.typeDM)
					return null;

				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				// Finished is shared with clsLvTMFinished, and both build the same XPath; _emType
				// alone decides which one returns the node.
				sb.AppendFormat(strClassificationXPath, strKindFinished);

				XmlNode xmlNode = getXmlNode(sb.ToString());
				if (xmlNode == null) return null;
				return new UsrWcMainWindowListView(xmlNode);
			}
		}
		
		/// <summary>
		/// リストビュー バックアップトレイ（DM用）
		/// </summary>
		public UsrWcMainWindowListView clsLvDMBackup
		{
			get
			{
				// DMの場合のみ
				if (_emType != ModuleType.typeDM)
					return null;

				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.AppendFormat(strClassificationXPath, strKindBackup);

				XmlNode xmlNode = getXmlNode(sb.ToString());
				if (xmlNode == null) return null;
				return new UsrWcMainWindowListView(xmlNode);
			}
		}
		
		/// <summary>
		/// リストビュー ごみ箱（DM用）
		/// </summary>
		public UsrWcMainWindowListView clsLvDMRecycleBox
		{
			get
			{
				// DMの場合のみ
				if (_emType != ModuleType.typeDM)
					return null;

				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.AppendFormat(strClassificationXPath, strKindRecycleBox);

				XmlNode xmlNode = getXmlNode(sb.ToString());
				if (xmlNode == null) return null;
				return new UsrWcMainWindowListView(xmlNode);
			}
		}
		
		/// <summary>
		/// リストビュー 文書トレイ（DM用）
		/// </summary>
		public UsrWcMainWindowListView clsLvDMDocumentTray
		{
			get
			{
				// DMの場合のみ
				if (_emType != ModuleType.typeDM)
					return null;

				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.AppendFormat(strClassificationXPath, strKindDocumentTray);

				XmlNode xmlNode = getXmlNode(sb.ToString());
				if (xmlNode == null) return null;
				return new UsrWcMainWindowListView(xmlNode);
			}
		}
		
		/// <summary>
		/// リストビュー 認識適応データトレイ（DM用）
		/// </summary>
		public UsrWcMainWindowListView clsLvDMAdaptation
		{
			get
			{
				// Delegates the module check and the lookup to GetUsrWcMainWindowListViewDM, with
				// the same result as the inline steps in the properties above.
				return GetUsrWcMainWindowListViewDM(strKindAdaptation);
			}
		}
		
		/// <summary>
		/// リストビュー 認識適応待ちリストフォルダ（DM用）
		/// </summary>
		public UsrWcMainWindowListView clsLvDMAdaptationWaitingList
		{
			get
			{
				return GetUsrWcMainWindowListViewDM(strKindAdaptationWaitingList);
			}
		}

		/// <summary>
		/// リストビュー 音声認識待ち（DM用）
		/// </summary>
		public UsrWcMainWindowListView clsLvDMSpeechRecognitionQueue
		{
			get
			{
				return GetUsrWcMainWindowListViewDM(strKindSpeechRecognitionQueue);
			}
		}

		/// <summary>
		/// リストビュー 音声認識済み（DM用）
		/// </summary>
		public UsrWcMainWindowListView clsLvDMSpeechRecognitionFinished
		{
			get
			{
				return GetUsrWcMainWindowListViewDM(strKindSpeechRecognitionFinished);
			}
		}
		
		/// <summary>
		/// リストビュー ダウンロードトレイ（TM用）
		/// </summary>
		public UsrWcMainWindowListView clsLvTMDownloadTray
		{
			// Builds the same XPath as clsLvDMDownloadTray; only the check against typeTM differs.
			// On a DM instance this returns null while the DM property finds the node.
			get
			{
				// TMの場合のみ
				if (_emType != ModuleType.typeTM)
					return null;

				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.AppendFormat(strClassificationXPath, strKindDownloadTray);

				XmlNode xmlNode = getXmlNode(sb.ToString());
				if (xmlNode == null) return null;
				return new UsrWcMainWindowListView(xmlNode);
			}
		}
		
		/// <summary>
		/// リストビュー 受信トレイ（TM用）
		/// </summary>
		public UsrWcMainWindowListView clsLvTMInbox
		{
			get
			{
				// TMの場合のみ
				if (_emType != ModuleType.typeTM)
					return null;

				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				// Inbox is a TM-only kind here; no DM property asks for it.
				sb.AppendFormat(strClassificationXPath, strKindInbox);

				XmlNode xmlNode = getXmlNode(sb.ToString());
				if (xmlNode == null) return null;
				return new UsrWcMainWindowListView(xmlNode);
			}
		}
		
		/// <summary>
		/// リストビュー 転送待ちトレイ（TM用）
		/// </summary>
		public UsrWcMainWindowListView clsLvTMOutboxForwarded
		{
			get
			{
				// TMの場合のみ
				if (_emType != ModuleType.typeTM)
					return null;

				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.AppendFormat(strClassificationXPath, strKindOutboxForwarded);

				XmlNode xmlNode = getXmlNode(sb.ToString());
				if (xmlNode == null) return null;
				return new UsrWcMainWindowListView(xmlNode);
			}
		}
		
		/// <summary>
		/// リストビュー 処理済みファイルトレイ（TM用）
		/// </summary>
		public UsrWcMainWindowListView clsLvTMFinished
		{
			get
			{
				// TMの場合のみ
				if (_emType != ModuleType.typeTM)
					return null;

				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.AppendFormat(strClassificationXPath, strKindFinished);

				XmlNode xmlNode = getXmlNode(sb.ToString());
				if (xmlNode == null) return null;
				return new UsrWcMainWindowListView(xmlNode);
			}
		}
		
		/// <summary>
		/// リストビュー バックアップトレイ（TM用）
		/// </summary>
		public UsrWcMainWindowListView clsLvTMBackup
		{
			get
			{
				// TMの場合のみ
				if (_emType != ModuleType.typeTM)
					return null;

				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.AppendFormat(strClassificationXPath, strKindBackup);

				XmlNode xmlNode = getXmlNode(sb.ToString());
				if (xmlNode == null) return null;
				return new UsrWcMainWindowListView(xmlNode);
			}
		}
		
		/// <summary>
		/// リストビュー ごみ箱トレイ（TM用）
		/// </summary>
		public UsrWcMainWindowListView clsLvTMRecycleBox
		{
			get
			{
				// TMの場合のみ
				if (_emType != ModuleType.typeTM)
					return null;

				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.AppendFormat(strClassificationXPath, strKindRecycleBox);

				XmlNode xmlNode = getXmlNode(sb.ToString());
				if (xmlNode == null) return null;
				return new UsrWcMainWindowListView(xmlNode);
			}
		}
		
		/// <summary>
		/// リストビュー 文書トレイ（TM用）
		/// </summary>
		public UsrWcMainWindowListView clsLvTMDocumentTray
		{
			get
			{
				// TMの場合のみ
				if (_emType != ModuleType.typeTM)
					return null;

				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.AppendFormat(strClassificationXPath, strKindDocumentTray);

				XmlNode xmlNode = getXmlNode(sb.ToString());
				if (xmlNode == null) return null;
				return new UsrWcMainWindowListView(xmlNode);
			}
		}
		
		/// <summary>
		/// リストビュー 添付送信済みフォルダ（TM用）
		/// </summary>
		public UsrWcMainWindowListView clsLvTMOutboxSentItems
		{
			get
			{
				// TMの場合のみ
				if (_emType != ModuleType.typeTM)
					return null;

				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				// OutboxSentItems has no DM counterpart, so this node is reachable only with
				// typeTM.
				sb.AppendFormat(strClassificationXPath, strKindOutboxSentItems);

				XmlNode xmlNode = getXmlNode(sb.ToString());
				if (xmlNode == null) return null;
				return new UsrWcMainWindowListView(xmlNode);
			}
		}

		/// <summary>
		/// リストビュー 音声認識待ち（TM用）
		/// </summary>
		public UsrWcMainWindowListView clsLvTMSpeechRecognitionQueue
		{
			get
			{
				// The TM helper applies the typeTM check before the shared lookup, matching the
				// inline TM properties above.
				return GetUsrWcMainWindowListViewTM(strKindSpeechRecognitionQueue);
			}
		}

		/// <summary>
		/// リストビュー 音声認識済み（TM用）
		/// </summary>
		public UsrWcMainWindowListView clsLvTMSpeechRecognitionFinished
		{
			get
			{
				return GetUsrWcMainWindowListViewTM(strKindSpeechRecognitionFinished);
			}
		}
		
		/// <summary>
		/// リストビュー 認識適応データトレイ（TM用）
		/// </summary>
		public UsrWcMainWindowListView clsLvTMAdaptation
		{
			get
			{
				return GetUsrWcMainWindowListViewTM(strKindAdaptation);
			}
		}

		/// <summary>
		/// リストビュー 認識適応待ちリストフォルダ（TM用）
		/// </summary>
		public UsrWcMainWindowListView clsLvTMAdaptationWaitingList
		{
			get
			{
				return GetUsrWcMainWindowListViewTM(strKindAdaptationWaitingList);
			}
		}

		/// <summary>
		/// リストビュー 認識適応データFWDフォルダ（TM用）
		/// </summary>
		public UsrWcMainWindowListView clsLvTMAdaptationFwd
		{
			get
			{
				// AdaptForwarded has no DM property, so it can be read only when the module type
				// is typeTM.
				return GetUsrWcMainWindowListViewTM(strKindAdaptationFwd);
			}
		}

		#endregion
		
		/// <summary>
		/// ディクテーションリストビュー設定
		/// </summary>
		public UsrWcDictationListViewProperty clsDicListViewProperty
		{
			get
			{
				// Not gated by _emType, so both module types get the dictation list view settings
				// when the node exists.
				XmlNode xmlNode = getXmlNode(strDictationListViewPropertyXPath);
				if (xmlNode == null) return null;
				return new UsrWcDictationListViewProperty(xmlNode);
			}
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="xmlDoc">XmlDocument</param>
		/// <param name="emType">モジュール区分</param>
		public UsrWcMainWindow(XmlDocument xmlDoc, ModuleType emType)
			: base(xmlDoc)
		{
			// Kept for the life of the instance; there is no setter, so using another module type
			// needs a new UsrWcMainWindow.
			_emType = emType;
		}

		/// <summary>
		/// リストビュー取得(DM用)
		/// </summary>
		/// <param name="classificationKind">分類の種類</param>
		/// <returns>リストビュー</returns>
		private UsrWcMainWindowListView GetUsrWcMainWindowListViewDM(string classificationKind)
		{
			// DMの場合のみ
			if (_emType != ModuleType.typeDM)
				return null;

			// Passes the kind unchanged to the shared lookup once the typeDM check has passed.
			return GetUsrWcMainWindowListView(classificationKind);
		}

		/// <summary>
		/// リストビュー取得(TM用)
		/// </summary>
		/// <param name="classificationKind">分類の種類</param>
		/// <returns>リストビュー</returns>
		private UsrWcMainWindowListView GetUsrWcMainWindowListViewTM(string classificationKind)
		{
			// TMの場合のみ
			if (_emType != ModuleType.typeTM)
				return null;

			// Mirrors the DM helper with the typeTM check.
			return GetUsrWcMainWindowListView(classificationKind);
		}

		/// <summary>
		/// リストビュー取得
		/// </summary>
		/// <param name="classificationKind">分類の種類</param>
		/// <returns>リストビュー</returns>
		private UsrWcMainWindowListView GetUsrWcMainWindowListView(string classificationKind)
		{
			// Builds the classification XPath from the kind; for "AdaptationData" the result is
			// /main_window/list_view_information/classification[@kind='AdaptationData'].
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.AppendFormat(strClassificationXPath, classificationKind);

			// The module check is left to the two callers; this method finds any kind regardless
			// of _emType.
			XmlNode xmlNode = getXmlNode(sb.ToString());
			if (xmlNode == null) return null;
			// Returns a new wrapper over the found node on each call.
			return new UsrWcMainWindowListView(xmlNode);
		}

	}
}
