/*
 * Shows the properties of the item selected elsewhere in a property grid, or that dictation's job
 * history in a list, with two toolbar buttons switching between the two views. SetItemProperty
 * picks one of the page objects built in the constructor, using the module type, the folder type
 * and which of dictation, document or log it is given. It fills the page, sets its read-only state
 * and copies the grid's sort order before making it the grid's selected object. propertyType and
 * the grid's SelectedObject together record what is shown, and the Add, Change and Delete item
 * methods read both to decide whether a change reported elsewhere concerns the shown page. The
 * history list is rebuilt from a dictation's EditHistory, and each row's text comes from the
 * string table entry mapped to its job kind.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DSS.GUIResourceLib;
using DSS.GUIControlLib.Property;
using DSS.FolderLib;
using DSS.DictationLib;
using DSS.FileOperationLib;
using OptionManagement;
using FolderType = DSS.FileOperationLib.FolderType;
using ModuleType = OptionManagement.ModuleType;
using DSS.DssFormat;
using DSS.DeviceOperation;

namespace DSS.GUIControlLib
{
	public class PropertyPane : PaneBase
	{
		/// <summary>
		/// Kind of item the grid shows, starting at None; SetItemProperty sets it and the Add,
		/// Change and Delete item methods return early unless it matches the kind they handle.
		/// </summary>
		private enum ProperyType
		{
			None,
			Folder,
			Dictation,
			Document,
			Log
		}

		/// <summary>
		/// Static, so they are shared by all panes; each constructor overwrites them with its own
		/// grid's values, so they reflect the most recently created pane.
		/// </summary>
		private static Font propertyGridFont;
		private static Color propertyGridForeColor;
		private List<PropertyPage> ropertyPagesList;
		private List<string> folderNameList;
		/// <summary>
		/// Pages are created once and reused: SetItemProperty only reassigns their Folder,
		/// Dictation, Document or Log, so the grid's SelectedObject is always one of these
		/// instances.
		/// </summary>
		private DictationPropertyPageForDM dictationPropertyDM;
		private DictationPropertyPageForDMBackup dictationPropertyDMBackup;
		private DictationPropertyPageForDMRecycleBox dictationPropertyDMRecycleBox;
		private DictationPropertyPageForTM dictationPropertyTM;
		private DictationPropertyPageForTMBackup dictationPropertyTMBackup;
		private DictationPropertyPageForTMRecycleBox dictationPropertyTMRecycleBox;
		private DictationPropertyPageForDMSRCommon dictationPropertyDMCommon;
		private DictationPropertyPageForTMSRCommon dictationPropertyTMCommon;
		private LogPropertyPageForTMAdaptationFwd logPropertyTMAdaptationFwd;
		private DocumentPropertyPageForDM documentPropertyDM;
		private DocumentPropertyPageForTM documentPropertyTM;
		private ProperyType propertyType;
		/// <summary>
		/// Maps each EditJobHistory.JobKind to the string table id that GetJobHistoryStatus
		/// formats; Hashtable.Add throws on a repeated key, so each kind can be mapped once.
		/// </summary>
		private Hashtable jobHistoryString;
		protected FileOperation fileOperation;
		/// <summary>
		/// Matches the signature of PropertyGrid_Refresh, so that method can be handed out as a
		/// RefreshEvent.
		/// </summary>
		public delegate void RefreshEvent( bool isReadOnly );

		public PropertyPane()
		{
			// デザイナ用メソッド
			InitializeComponent();

			// titleBarBgColor comes from PaneBase and replaces the ControlDark colour set in
			// InitializeComponent.
			titleBarToolStrip.BackColor = titleBarBgColor;
			// set where the framework's property grid has the colour (Mono's has not)
			typeof(PropertyGrid).GetProperty("SelectedItemWithFocusBackColor")?.SetValue(_prgdProperty, selectionColor, null);

			// With OwnerDraw on, the three jobHistoryListView_Draw handlers paint the list, so
			// selected rows use selectionColor, the same colour given to the grid's selection
			// above.
			jobHistoryListView.OwnerDraw = true;

			// フォルダごとのプロパティページの配列を生成
			ropertyPagesList = new List<PropertyPage>();
			folderNameList = new List<string>();
			dictationPropertyDM = new DictationPropertyPageForDM();
			dictationPropertyDMBackup = new DictationPropertyPageForDMBackup();
			dictationPropertyDMRecycleBox = new DictationPropertyPageForDMRecycleBox();
			dictationPropertyTM = new DictationPropertyPageForTM();
			dictationPropertyTMBackup = new DictationPropertyPageForTMBackup();
			dictationPropertyTMRecycleBox = new DictationPropertyPageForTMRecycleBox();
			documentPropertyDM = new DocumentPropertyPageForDM();
			documentPropertyTM = new DocumentPropertyPageForTM();
			dictationPropertyDMCommon = new DictationPropertyPageForDMSRCommon();
			dictationPropertyTMCommon = new DictationPropertyPageForTMSRCommon();
			logPropertyTMAdaptationFwd = new LogPropertyPageForTMAdaptationFwd();

			// Only the two plain dictation pages have SelectableViewValue turned off; the backup,
			// recycle box and common pages keep their own default.
			dictationPropertyDM.SelectableViewValue = false;
			dictationPropertyTM.SelectableViewValue = false;

			titleLabel.Text = Glossary.GetString( StringTable.ID.str1112 );
			keepVisibleButton.ToolTipText = Glossary.GetString( StringTable.ID.str1452 );
			jobHistoryViewButton.ToolTipText = Glossary.GetString( StringTable.ID.str1448 );
			PropertyToolButton.ToolTipText = Glossary.GetString( StringTable.ID.str1113 );

			keepVisibleButton.Image = DSS.GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_KeepVisible_22" );
			jobHistoryViewButton.Image = DSS.GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_HistoryJob_22" );
			PropertyToolButton.Image = DSS.GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_PropertiyView_22" );

			// Columns must exist before UpdateListView adds items with two sub-items each.
			InitListView();
			InitDictationFolderPropertyPages();
			propertyType = ProperyType.None;

			// Read after InitializeComponent, so these hold the grid's own starting font and text
			// colour.
			propertyGridFont = _prgdProperty.Font;
			propertyGridForeColor = _prgdProperty.ViewForeColor;

			// Must be created before InitJobHistoryStringTable fills it, or Add would hit a null
			// field.
			jobHistoryString = new Hashtable();
			InitJobHistoryStringTable();

			InitDictationFolderPropertyPages();
			fileOperation = AppCoreModule.GetFileOperation();

			// Keeps the shown page's PropertySort in step when the user changes the grid's sort.
			this._prgdProperty.PropertySortChanged += new EventHandler(this._prgdProperty_PropertySortChanged);

			SetAccessibility();

			Log.Output( Log.LogType.Info, "PropertyPane", "PropertyPane", "コンストラクタ処理終了" );
		}

		public static Color PropertyGridForeColor
		{
			get { return propertyGridForeColor; }
		}

		/// <summary>
		/// Setter only: each assignment adds one more handler and none is ever removed, so
		/// assigning twice makes a click run both.
		/// </summary>
		public EventHandler KeepVisibleClick
		{
			set
			{
				keepVisibleButton.Click += value;
			}
		}

		/// <summary>
		/// Besides storing the value in PaneBase, swaps the button icon: pinned when true,
		/// auto-hide when false.
		/// </summary>
		public override bool KeepVisible
		{
			get
			{
				return base.KeepVisible;
			}
			set
			{
				base.KeepVisible = value;
				if( value == true )
				{
					keepVisibleButton.Image = DSS.GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_KeepVisible_22" );
				}
				else
				{
					keepVisibleButton.Image = DSS.GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_AutoHide_22" );
				}
			}
		}

		public static Font PropertyGridFont
		{
			get { return propertyGridFont; }
		}

		/// <summary>
		/// Holds a single callback; assigning again replaces it, and OnAdaptaitonFolderPathChanged
		/// skips the call while it is null.
		/// </summary>
		private Action<bool, string> adaptationWaitingListFolderPath_Changed;
		public Action<bool, string> AdaptationWaitingListFolderPath_Changed
		{
			set { adaptationWaitingListFolderPath_Changed = value; }
		}

		private void SetAccessibility()
		{
			// Mono's property grid has no active control (its grid view) until it is focused
			(_prgdProperty.ActiveControl ?? _prgdProperty).AccessibleName = Glossary.GetString( StringTable.ID.str1112 );
			// The list gets the same text that jobHistoryViewButton_Click shows as the title in
			// history view.
			jobHistoryListView.AccessibleName = Glossary.GetString( StringTable.ID.str1447 );
		}

		/// <summary>
		/// A job kind missing from this table makes GetJobHistoryStatus return an empty string for
		/// that history entry.
		/// </summary>
		private void InitJobHistoryStringTable()
		{
			jobHistoryString.Add( EditJobHistory.JobKind.WP_Create, StringTable.ID.str1216 );
			jobHistoryString.Add( EditJobHistory.JobKind.WP_File_Create, StringTable.ID.str1217 );
			jobHistoryString.Add( EditJobHistory.JobKind.WP_File_OverWrite, StringTable.ID.str1218 );
			jobHistoryString.Add( EditJobHistory.JobKind.WP_File_Add, StringTable.ID.str1219 );
			jobHistoryString.Add( EditJobHistory.JobKind.WP_File_Merge, StringTable.ID.str1220 );
			jobHistoryString.Add( EditJobHistory.JobKind.WP_File_Apend, StringTable.ID.str1221 );
			jobHistoryString.Add( EditJobHistory.JobKind.WP_File_Delete, StringTable.ID.str1222 );
			jobHistoryString.Add( EditJobHistory.JobKind.WP_File_Read, StringTable.ID.str1223 );
			jobHistoryString.Add( EditJobHistory.JobKind.WP_File_ETC, StringTable.ID.str1224 );
			jobHistoryString.Add( EditJobHistory.JobKind.WP_File_Transform, StringTable.ID.str1259 );
			jobHistoryString.Add( EditJobHistory.JobKind.WP_File_TransformSpecified, StringTable.ID.str1260 );
			jobHistoryString.Add( EditJobHistory.JobKind.WP_Document_Save, StringTable.ID.str1225 );
			jobHistoryString.Add( EditJobHistory.JobKind.WP_Document_Copy, StringTable.ID.str1226 );
			jobHistoryString.Add( EditJobHistory.JobKind.WP_Document_Delete, StringTable.ID.str1227 );
			jobHistoryString.Add( EditJobHistory.JobKind.WP_File_AttributeChanged, StringTable.ID.str1234 );
			jobHistoryString.Add( EditJobHistory.JobKind.WP_File_Extended_Attibute_Changed, StringTable.ID.str1235 );
			jobHistoryString.Add( EditJobHistory.JobKind.ST_Create, StringTable.ID.str1261 );
			jobHistoryString.Add( EditJobHistory.JobKind.ST_File_Created, StringTable.ID.str1262 );
			jobHistoryString.Add( EditJobHistory.JobKind.ST_File_Add, StringTable.ID.str1228 );
			jobHistoryString.Add( EditJobHistory.JobKind.ST_File_Extended_Attibute_Changed, StringTable.ID.str1229 );
			jobHistoryString.Add( EditJobHistory.JobKind.ST_File_Delete, StringTable.ID.str1230 );
			jobHistoryString.Add( EditJobHistory.JobKind.ST_File_DeleteAll, StringTable.ID.str1263 );
			jobHistoryString.Add( EditJobHistory.JobKind.ST_File_ChangeNumber, StringTable.ID.str1264 );
			jobHistoryString.Add( EditJobHistory.JobKind.AD_WaitingListCreate, StringTable.ID.str1265 );
			jobHistoryString.Add( EditJobHistory.JobKind.CT_Attribute, StringTable.ID.str1231 );
			jobHistoryString.Add( EditJobHistory.JobKind.CT_Difine, StringTable.ID.str1232 );
			jobHistoryString.Add( EditJobHistory.JobKind.CT_Other, StringTable.ID.str1233 );
			jobHistoryString.Add( EditJobHistory.JobKind.CM_Create, StringTable.ID.str1266 );
			jobHistoryString.Add( EditJobHistory.JobKind.CM_Delete, StringTable.ID.str1242 );
			jobHistoryString.Add( EditJobHistory.JobKind.UtsWP_Get, StringTable.ID.str1236 );
			jobHistoryString.Add( EditJobHistory.JobKind.UtsWP_ResearveExpired, StringTable.ID.str1237 );
			jobHistoryString.Add( EditJobHistory.JobKind.UtsWP_ResearveExpired_unLock, StringTable.ID.str1268 );
			jobHistoryString.Add( EditJobHistory.JobKind.UtsWP_DeleteExpired, StringTable.ID.str1243 );
			jobHistoryString.Add( EditJobHistory.JobKind.UtsWP_ResearveAutoDelete, StringTable.ID.str1238 );
			jobHistoryString.Add( EditJobHistory.JobKind.UtsWP_LockByAnother, StringTable.ID.str1239 );
			jobHistoryString.Add( EditJobHistory.JobKind.UtsWP_ResearveDelayed, StringTable.ID.str1240 );
			jobHistoryString.Add( EditJobHistory.JobKind.UtsWP_ReserveReady, StringTable.ID.str1241 );
		}

		public void ChangeFolderPropety( FolderReference folder )
		{
			if( this.propertyType != ProperyType.Folder )
			{
				return;
			}

			if( this._prgdProperty.SelectedObject == null )
			{
				return;
			}

		}

		public void AddFolderPropety( FolderReference folder, Device device )
		{
			if( this.propertyType != ProperyType.Folder )
			{
				return;
			}

		}

		public void DeleteFolderPropety( FolderReference folder )
		{
			if( this.propertyType != ProperyType.Folder )
			{
				return;
			}

			if( this._prgdProperty.SelectedObject == null )
			{
				return;
			}

		}

		/// <summary>
		/// Branches run in order: dictation, then document, then log, and each later branch that
		/// applies replaces setPage, so when several are given the last matching one is shown. For
		/// example, with both dict and doc in RecordingLiteDM the document page is shown, but the
		/// history list was still filled from dict. If the module type matches no branch, setPage
		/// stays null and the grid keeps its previous object.
		/// </summary>
		public void SetItemProperty( FolderReference folder, DictationReference dict, DocumentReference doc, LogReference log, Device device )
		{
			PropertyPage setPage = null;
			ModuleType currentModuleType = UtilDataManager.GetInstance().ModuleType;

			if( dict != null )
			{
				// Enabled first; the tray cases below disable it again, and disabling also forces
				// the grid view back.
				this.jobHistoryViewButton_EnabledChange(true);

				// Backup and recycle box folders get their own pages, the four tray types share
				// the common page with history turned off, and any other folder type gets the
				// plain page.
				if (currentModuleType == ModuleType.RecordingLiteDM)
				{
					if (folder != null)
					{
						switch (folder.FolderType)
						{
							case FolderType.Backup:
								setPage = dictationPropertyDMBackup;
								break;
							case FolderType.RecycleBox:
								setPage = dictationPropertyDMRecycleBox;
								break;
							case FolderType.DICTATION_DELETED_MONTHLYTRAY:
							case FolderType.DICTATION_DEVELOPING_TRAY:
							case FolderType.DICTATION_GROUP_TRAY:
							case FolderType.DICTATION_SR_TRAY:
								this.jobHistoryViewButton_EnabledChange(false);
								setPage = dictationPropertyDMCommon;
								break;
							default:
								setPage = dictationPropertyDM;
								break;
						}
					}
					else
					{
						//バックアップフォルダはFolderDataの中にないためこの処理に来ることがある。
						setPage = dictationPropertyDM;
					}
				}
				else if (currentModuleType == ModuleType.CorrectOriginalTM)
				{
					if (folder != null)
					{
						switch (folder.FolderType)
						{
							case FolderType.Backup:
								setPage = dictationPropertyTMBackup;
								break;
							case FolderType.RecycleBox:
								setPage = dictationPropertyTMRecycleBox;
								break;
							case FolderType.DICTATION_DELETED_MONTHLYTRAY:
							case FolderType.DICTATION_DEVELOPING_TRAY:
							case FolderType.DICTATION_GROUP_TRAY:
							case FolderType.DICTATION_SR_TRAY:
								jobHistoryViewButton_EnabledChange(false);
								setPage = dictationPropertyTMCommon;
								break;
							// Adaptation log storage folders show the log page even though a
							// dictation was passed in.
							case FolderType.TYPIST_ADAPTATIONFWD_LOGSTORAM:
								jobHistoryViewButton_EnabledChange(false);
								setPage = logPropertyTMAdaptationFwd;
								break;
							default:
								setPage = dictationPropertyTM;
								break;
						}
					}
					else
					{
						//バックアップフォルダはFolderDataの中にないためこの処理に来ることがある。
						setPage = dictationPropertyTM;
					}
				}

				// The cast gives null for any chosen page that is not a DictationFilePropertyPage.
				// Then Folder, Dictation and propertyType are left untouched, although the history
				// list below is still rebuilt.
				DictationFilePropertyPage dictPropertyPage = setPage as DictationFilePropertyPage;
				if (dictPropertyPage != null)
				{
					dictPropertyPage.Folder = folder;
					dictPropertyPage.Dictation = dict;
					propertyType = ProperyType.Dictation;
				}

				//ジョブ履歴画面更新
				UpdateListView( dict );

				//アクセス権限
				if( setPage != null )
				{
					// The one-item list asks whether the Properties command is allowed on this
					// dictation in this folder; if it is not, the page is read-only.
					if( CommonMethods.GetFOCommandCheck( new System.Collections.Generic.List<DictationReference>() { dict }, folder,  MainCommand.Properties ) )
					{
						setPage.ReadOnly = false;
					}
					else
					{
						setPage.ReadOnly = true;
					}
				}
			}
			else
			{
				// With no dictation the history button is disabled, which switches the pane back
				// to grid view.
				jobHistoryViewButton_EnabledChange(false);
			}

			// Replaces any dictation page chosen above and redoes the read-only check for the
			// document.
			if( doc != null )
			{
				if( currentModuleType == ModuleType.RecordingLiteDM )
				{
					setPage = documentPropertyDM;
					documentPropertyDM.Folder = folder;
					documentPropertyDM.Document = doc;
					propertyType = ProperyType.Document;
				}
				else if( currentModuleType == ModuleType.CorrectOriginalTM )
				{
					setPage = documentPropertyTM;
					documentPropertyTM.Folder = folder;
					documentPropertyTM.Document = doc;
					propertyType = ProperyType.Document;
				}

				//アクセス権限
				if( setPage != null )
				{
					if( CommonMethods.GetFOCommandCheck( new System.Collections.Generic.List<DocumentReference>() { doc }, folder, MainCommand.Properties ) )
					{
						setPage.ReadOnly = false;
					}
					else
					{
						setPage.ReadOnly = true;
					}
				}
			}

			// The log page is only chosen in CorrectOriginalTM; whatever setPage holds at this
			// point is made read-only without a permission check.
			if( log != null )
			{
				if( currentModuleType == ModuleType.CorrectOriginalTM )
				{
					setPage = logPropertyTMAdaptationFwd;
					logPropertyTMAdaptationFwd.Folder = folder;
					logPropertyTMAdaptationFwd.Log = log;
					propertyType = ProperyType.Log;
				}

				if( setPage != null )
				{
					//アクセス権限
					List<LogReference> logs = new System.Collections.Generic.List<LogReference>();
					logs.Add( log );
					setPage.ReadOnly = true;
				}
			}

			// The VPN check comes last, so a compliant device forces read-only over every earlier
			// result. The page takes the grid's current sort order before it is assigned, so it
			// appears in the same order the user chose.
			if( setPage != null )
			{
				if( CommonMethods.IsApplyVPNCompliant( device ) )
				{
					setPage.ReadOnly = true;
				}

				//ソート属性設定
				setPage.PropertySort = this._prgdProperty.PropertySort;

				//プロパティ設定
				this._prgdProperty.SelectedObject = setPage;
			}
		}

		/// <summary>
		/// Refills the grid only when an item kind is recorded but nothing is selected, for example
		/// after DeleteItemPropety cleared the shown item; no device is passed, so the VPN check
		/// gets null.
		/// </summary>
		public void AddItemPropety( FolderReference folder, DictationReference dict, DocumentReference doc, LogReference log )
		{
			if( this.propertyType != ProperyType.Dictation &&
				this.propertyType != ProperyType.Document &&
				this.propertyType != ProperyType.Log )
			{
				return;
			}

			if( this._prgdProperty.SelectedObject != null )
			{
				return;
			}
			this.SetItemProperty( folder, dict, doc, log, null );
		}

		/// <summary>
		/// Finds the shown item in the changed lists by ObjectID, swaps in the new reference and
		/// reassigns SelectedObject so the grid reads the values again. The dictation branch stops
		/// at the first match and also rebuilds the history; the document branch goes through the
		/// whole list, reassigning on every match.
		/// </summary>
		public void ChangeItemPropety( List<DictationReference> ditations, List<DocumentReference> docs )
		{
			if( this.propertyType != ProperyType.Dictation &&
				this.propertyType != ProperyType.Document )
			{
				return;
			}

			if( this._prgdProperty.SelectedObject == null )
			{
				return;
			}

			if( this.propertyType == ProperyType.Dictation )
			{
				//Dictation
				DictationFilePropertyPage dpp = this._prgdProperty.SelectedObject as DictationFilePropertyPage;
				if( dpp == null )
				{
					return;
				}

				if( ditations == null )
				{
					return;
				}

				foreach( DictationReference dict in ditations )
				{
					if( dpp.Dictation.ObjectID == dict.ObjectID )
					{
						dpp.Dictation = dict;
						dpp.PropertySort = this._prgdProperty.PropertySort;
						this._prgdProperty.SelectedObject = dpp;

						//ジョブ履歴画面更新
						UpdateListView( dict );
						break;
					}
				}
			}
			else if( this.propertyType == ProperyType.Document )
			{
				//Document
				DocumentFilePropertyPage dpp = this._prgdProperty.SelectedObject as DocumentFilePropertyPage;
				if( dpp == null )
				{
					return;
				}

				if( docs == null )
				{
					return;
				}

				foreach( DocumentReference doc in docs )
				{
					if( dpp.Document.ObjectID == doc.ObjectID )
					{
						dpp.Document = doc;
						dpp.PropertySort = this._prgdProperty.PropertySort;
						this._prgdProperty.SelectedObject = dpp;
					}
				}
			}
		}

		/// <summary>
		/// Empties the grid when the shown item is among those removed, matched by ObjectID;
		/// propertyType is kept so AddItemPropety can fill the grid later. The history list is
		/// cleared whenever the method gets past its early returns, even when nothing matched.
		/// </summary>
		public void DeleteItemPropety( List<DictationReference> ditations, List<DocumentReference> docs )
		{
			if( this.propertyType != ProperyType.Dictation &&
				this.propertyType != ProperyType.Document )
			{
				return;
			}

			if( this._prgdProperty.SelectedObject == null )
			{
				return;
			}

			if( this.propertyType == ProperyType.Dictation )
			{
				//Dictation
				DictationFilePropertyPage dpp = this._prgdProperty.SelectedObject as DictationFilePropertyPage;
				if( dpp == null )
				{
					return;
				}

				if( ditations == null )
				{
					return;
				}

				foreach( DictationReference dict in ditations )
				{
					if( dpp.Dictation.ObjectID == dict.ObjectID )
					{
						this._prgdProperty.SelectedObject = null;
						break;
					}
				}
			}
			else if( this.propertyType == ProperyType.Document )
			{
				//Document
				DocumentFilePropertyPage dpp = this._prgdProperty.SelectedObject as DocumentFilePropertyPage;
				if( dpp == null )
				{
					return;
				}

				if( docs == null )
				{
					return;
				}

				foreach( DocumentReference doc in docs )
				{
					if( dpp.Document.ObjectID == doc.ObjectID )
					{
						this._prgdProperty.SelectedObject = null;
						break;
					}
				}
			}

			//ジョブ履歴画面更新
			UpdateListView( null );
		}

		/// <summary>
		/// Only resets the two buttons' check marks; which control is visible is not changed here.
		/// </summary>
		public override void RestoreOptionManagerData()
		{
			PropertyToolButton.Checked = true;
			jobHistoryViewButton.Checked = false;
		}

		/// <summary>
		/// Returns an empty string when the kind has no string id, when the looked-up text is
		/// empty, when the kind has no case, or when an argument has the wrong type. Most kinds
		/// return the looked-up text unchanged; the UtsWP kinds with arguments fill its
		/// placeholders with String.Format.
		/// </summary>
		private string GetJobHistoryStatus( EditJobHistory.JobKind jobKind, EditJobHistory.HistoryKind category, object originalValue, object afterValue, object additionalValue )
		{
			if( !(jobHistoryString[jobKind] is int) )
			{
				return "";
			}

			String formatName = Glossary.GetString( (int)jobHistoryString[jobKind] );
			if( formatName == "" )
			{//文字列テーブルのマッピング漏れ
				return "";
			}

			string kind = "";
			switch( jobKind )
			{
				case EditJobHistory.JobKind.WP_Create:			//作成			DM/TM
					kind = formatName;
					break;
				case EditJobHistory.JobKind.WP_File_Create:		//ファイル作成	DM/TM
					kind = formatName;
					break;
				case EditJobHistory.JobKind.WP_File_OverWrite:	//上書き		DM/TM
					kind = formatName;
					break;
				case EditJobHistory.JobKind.WP_File_Add:		//追加			DM/TM
					kind = formatName;
					break;
				case EditJobHistory.JobKind.WP_File_Merge:		//作成			DM/TM
					kind = formatName;
					break;
				case EditJobHistory.JobKind.WP_File_Apend:		//作成			DM/TM
					kind = formatName;
					break;
				case EditJobHistory.JobKind.WP_File_Delete:		//削除			DM/TM
					kind = formatName;
					break;
				case EditJobHistory.JobKind.WP_File_Read:		//読み込み		DM/TM
					kind = formatName;
					break;
				case EditJobHistory.JobKind.WP_File_ETC:		//連携ETC		DM/TM
					kind = formatName;
					break;
				case EditJobHistory.JobKind.WP_File_Transform: //連携ETC		DM/TM
					kind = formatName;
					break;
				case EditJobHistory.JobKind.WP_File_TransformSpecified: //連携ユーザー指定		DM/TM
					kind = formatName;
					break;
				case EditJobHistory.JobKind.WP_File_AttributeChanged:	//ファイル属性	DM/TM
					kind = formatName;
					break;
				case EditJobHistory.JobKind.WP_File_Extended_Attibute_Changed:	//拡張ファイル属性	DM/TM
					kind = formatName;
					break;
				case EditJobHistory.JobKind.ST_Create:			//作成			DM/TM
					kind = formatName;
					break;
				case EditJobHistory.JobKind.ST_File_Created:		//ファイル作成	DM/TM
					kind = formatName;
					break;
				case EditJobHistory.JobKind.ST_File_Extended_Attibute_Changed:	//ファイル作成		DM/TM
					kind = formatName;
					break;
				case EditJobHistory.JobKind.ST_File_Add:		//追加			DM/TM
					kind = formatName;
					break;
				case EditJobHistory.JobKind.ST_File_Delete:		//削除			DM/TM
					kind = formatName;
					break;
				case EditJobHistory.JobKind.ST_File_DeleteAll:	//ファイル削除 DM/TM
					kind = formatName;
					break;
				case EditJobHistory.JobKind.ST_File_ChangeNumber:	//個数降格/昇格	DM/TM
					kind = formatName;
					break;
				case EditJobHistory.JobKind.AD_WaitingListCreate:	//ファイル削除 TM
					kind = formatName;
					break;
				case EditJobHistory.JobKind.CT_Attribute:		//状態変更		DM
					kind = formatName;
					break;
				case EditJobHistory.JobKind.CT_Difine:			//優先度		DM
					kind = formatName;
					break;
				case EditJobHistory.JobKind.CT_Other:			//その他		DM/TM
					kind = formatName;
					break;
				case EditJobHistory.JobKind.CM_Create:			//タグ作成		DM
					kind = formatName;
					break;
				case EditJobHistory.JobKind.CM_Delete:			//タグ削除		DM
					kind = formatName;
					break;
				case EditJobHistory.JobKind.UtsWP_Get:			//誰かが予約取得	DM
					//	(WAIT_FOR_UPLOAD 待機中 -> JOB_COMPLETION 待機中以外) とかの表示になる
					if( !(originalValue is DssPriorityStatus) )
					{
						return "";
					}

					if( !(afterValue is DssPriorityStatus) )
					{
						return "";
					}

					DssPriorityStatus ds1 = (DssPriorityStatus)originalValue;
					DssPriorityStatus ds2 = (DssPriorityStatus)afterValue;

					string before, after;

					// Only WAIT_FOR_UPLOAD counts as waiting; every other status gets the
					// not-waiting text. For example, WAIT_FOR_UPLOAD followed by any other status
					// gives the waiting text as {0} and the not-waiting text as {1}.
					if( ds1 != DssPriorityStatus.WAIT_FOR_UPLOAD )
					{
						before = Glossary.GetString( StringTable.ID.str1129 );//待機中じゃない
					}
					else
					{
						before = Glossary.GetString( StringTable.ID.str1090 );//待機中
					}

					if( ds2 != DssPriorityStatus.WAIT_FOR_UPLOAD )
					{
						after = Glossary.GetString( StringTable.ID.str1129 );//待機中じゃない
					}
					else
					{
						after = Glossary.GetString( StringTable.ID.str1090 );//待機中
					}

					kind = String.Format( formatName, before, after );
					break;
				case EditJobHistory.JobKind.UtsWP_ResearveExpired:	//ロックファイル削除Aプロセスの処理 DM
					if( !(originalValue is int) )
					{
						return "";
					}

					if( !(afterValue is int) )
					{
						return "";
					}

					int before1 = (int)originalValue;
					int after1 = (int)afterValue;
					kind = String.Format( formatName, before1, after1 );
					break;
				case EditJobHistory.JobKind.UtsWP_ResearveExpired_unLock:	//ロックファイル削除Aプロセスの処理 DM
					kind = formatName;
					break;
				case EditJobHistory.JobKind.UtsWP_DeleteExpired:	//古いファイル削除Aプロセスの処理 DM
					if( !(originalValue is string) )
					{
						return "";
					}

					if( !(afterValue is string) )
					{
						return "";
					}

					kind = String.Format( formatName, originalValue, afterValue );
					break;
				case EditJobHistory.JobKind.UtsWP_ResearveAutoDelete: //予約ファイル削除Aプロセスの処理 DM
					if( !(originalValue is string) )
					{
						return "";
					}

					if( !(afterValue is string) )
					{
						return "";
					}

					string of = (string)originalValue;
					string af = (string)afterValue;

					kind = String.Format( formatName, of, af );
					break;
				case EditJobHistory.JobKind.UtsWP_LockByAnother:	//マスター取得の際に別ユーザがロック	DM
					if( originalValue == null || !(originalValue is UserInfo) )
					{
						return "";
					}

					if( afterValue == null || !(afterValue is UserInfo) )
					{
						return "";
					}

					UserInfo ui1 = (UserInfo)originalValue;
					UserInfo ui2 = (UserInfo)afterValue;
					kind = String.Format( formatName, ui1.UserName, ui2.UserName );
					break;
				case EditJobHistory.JobKind.UtsWP_ResearveDelayed:	//Notification.ReserveReady DM
					if( originalValue == null || !(originalValue is string) )
					{
						return "";
					}

					if( afterValue == null || !(afterValue is string) )
					{
						return "";
					}

					string s1 = (string)originalValue;
					string s2 = (string)afterValue;
					kind = String.Format( formatName, s1, s2 );
					break;
				case EditJobHistory.JobKind.UtsWP_ReserveReady:	//Notification.ReserveReady DM
					if( originalValue == null || !(originalValue is DssOptionItem) )
					{
						return "";
					}

					if( afterValue == null || !(afterValue is DssOptionItem) )
					{
						return "";
					}

					if( additionalValue == null )
					{
						return "";
					}

					DssOptionItem o = (DssOptionItem)originalValue;
					DssOptionItem a = (DssOptionItem)afterValue;
					// additionalValue goes into {0}, and the Id of the original and of the new
					// option item into {1} and {2}.
					kind = String.Format( formatName, additionalValue, o.Id, a.Id );
					break;
			}

			return kind;
		}

		/// <summary>
		/// Clears first, so a null dictation or an empty history leaves an empty list. Each row
		/// shows the edit date with image index 0, then the editor's name, then the status text
		/// from GetJobHistoryStatus.
		/// </summary>
		private void UpdateListView( DictationReference dictation )
		{
			jobHistoryListView.Items.Clear();

			if( dictation == null )
			{
				return;
			}

			if( dictation.EditHistory == null || dictation.EditHistory.Count == 0 )
			{
				return;
			}

			// The copy is read by index; j is taken from the same history's Count.
			EditJobHistory[] jobs = dictation.EditHistory.ToArray();
			int j = dictation.EditHistory.Count;
			for( int i = 0; i != j; ++i )
			{
				EditJobHistory job = jobs[i];

				ListViewItem lvi = new ListViewItem( job.EditDate.ToString(), 0 );
				lvi.SubItems.Add( job.Editor.UserName );

				string name = GetJobHistoryStatus( job.Kind, job.Category, job.OriginalValue, job.AfterValue, job.AdditionalValue );
				lvi.SubItems.Add( name );

				jobHistoryListView.Items.Add( lvi );
			}
		}

		private void InitListView()
		{
			try
			{
				// In WinForms a width of -2 sizes each column to fit its header text.
				jobHistoryListView.Columns.Add( Glossary.GetString( StringTable.ID.str1370 ), -2, HorizontalAlignment.Left );
				jobHistoryListView.Columns.Add( Glossary.GetString( StringTable.ID.str1269 ), -2, HorizontalAlignment.Left );
				jobHistoryListView.Columns.Add( Glossary.GetString( StringTable.ID.str1014 ), -2, HorizontalAlignment.Left );
			}
			catch( Exception )
			{
			}
		}

		/// <summary>
		/// Empties both lists; nothing in the code shown refills them.
		/// </summary>
		private void InitDictationFolderPropertyPages()
		{
			folderNameList.Clear();
			ropertyPagesList.Clear();

			ModuleType currentModuleType = UtilDataManager.GetInstance().ModuleType;
		}

		/// <summary>
		/// Focuses whichever of the grid and the list is visible, preferring the grid, and returns
		/// false when neither is.
		/// </summary>
		public override bool SelectLastSelectedItem()
		{
			if( this._prgdProperty.Visible )
			{
				this._prgdProperty.Focus();
			}
			else if( this.jobHistoryListView.Visible )
			{
				this.jobHistoryListView.Focus();
			}
			else
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// True for exactly seven tray folder types and false for every other type.
		/// </summary>
		private bool IsDownloadTraysFolder( FolderType folerType )
		{
			if( folerType == FolderType.INCOMING_TRAY
				|| folerType == FolderType.I_OWN_TRAY
				|| folerType == FolderType.I_ASSIGN_TRAY
				|| folerType == FolderType.HOTLINE_SUPPORT_INPUT_TRAY
				|| folerType == FolderType.PERSONAL_INPUT_TRAY
				|| folerType == FolderType.TEAM_TASK_INPUT_TRAY
				|| folerType == FolderType.COMMON_TASK_INPUT_TRAY )
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Reassigning the same page makes the grid rebuild its rows, so the changed
		/// FileNameReadOnly takes effect; the call does nothing when the shown page is not a
		/// dictation page.
		/// </summary>
		public void PropertyGrid_Refresh( bool isReadOnly )
		{
			if( this._prgdProperty.SelectedObject is DictationFilePropertyPage )
			{
				DictationFilePropertyPage dictPropertyPage = this._prgdProperty.SelectedObject as DictationFilePropertyPage;
				dictPropertyPage.FileNameReadOnly = isReadOnly;
				this._prgdProperty.SelectedObject = dictPropertyPage;
			}
		}

		/// <summary>
		/// Enabling only enables the button. Disabling also switches back to the grid view, so the
		/// history list is not left showing for an item without history.
		/// </summary>
		private void jobHistoryViewButton_EnabledChange(bool enabled)
		{
			this.jobHistoryViewButton.Enabled = enabled;
			if (enabled == false)
			{
				titleLabel.Text = Glossary.GetString(StringTable.ID.str1112);
				_prgdProperty.Visible = true;
				jobHistoryListView.Visible = false;
				PropertyToolButton.Checked = true;
				jobHistoryViewButton.Checked = false;
			}
		}

		/// <summary>
		/// Both buttons have CheckOnClick on, so each click handler sets both check marks itself to
		/// keep exactly one of them checked.
		/// </summary>
		private void jobHistoryViewButton_Click( object sender, EventArgs e )
		{
			titleLabel.Text = Glossary.GetString( StringTable.ID.str1447 );
			jobHistoryListView.Visible = true;
			_prgdProperty.Visible = false;
			jobHistoryViewButton.Checked = true;
			PropertyToolButton.Checked = false;
		}

		/// <summary>
		/// Stores the new order on the shown page so that it survives later reassignments, then
		/// redraws the grid.
		/// </summary>
		private void _prgdProperty_PropertySortChanged( object sender, EventArgs e )
		{
			if( this._prgdProperty.SelectedObject == null )
			{
				return;
			}

			PropertyPage pp = this._prgdProperty.SelectedObject as PropertyPage;
			if( pp == null )
			{
				return;
			}

			//ソートを設定
			pp.PropertySort = this._prgdProperty.PropertySort;

			//画面を更新
			this._prgdProperty.Refresh();
		}

		/// <summary>
		/// Searches recursively for a row whose label equals name, looking only under expanded
		/// parents, so collapsed categories are skipped. With items null the search starts from the
		/// root, reached by climbing from the selected row's parent; it returns false when the
		/// selected row has no parent. It returns true on the first label match.
		/// </summary>
		public bool SelectItem( System.Windows.Forms.GridItemCollection items, String name )
		{
			GridItemCollection gic = null;
			if( items != null )
			{
				gic = items;
			}
			else
			{
				GridItem gi = this._prgdProperty.SelectedGridItem.Parent;
				if( gi == null )
				{
					return false;
				}

				while( gi.Parent != null )
				{
					gi = gi.Parent;
				}

				gic = gi.GridItems;
			}

			foreach( GridItem git in gic )
			{
				if( git.Parent.Expanded )
				{
					if( git.Label == name )
					{
						if( git.Parent.Expanded )
						{
							this._prgdProperty.SelectedGridItem = git;
						}
						return true;
					}

					if( git.GridItems != null && git.GridItems.Count > 0 )
					{
						if( SelectItem( git.GridItems, name ) )
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		private void PropertyToolButton_Click( object sender, EventArgs e )
		{
			titleLabel.Text = Glossary.GetString( StringTable.ID.str1112 );
			this._prgdProperty.Visible = true;
			this.jobHistoryListView.Visible = false;
			this.PropertyToolButton.Checked = true;
			this.jobHistoryViewButton.Checked = false;
		}

		/// <summary>
		/// Redraws the grid with the values the shown page holds now.
		/// </summary>
		public void RefreshPropertyGrid()
		{
			this._prgdProperty.Refresh();
		}		

		/// <summary>
		/// The author ids changed in the settings: the dictation pages read the author list from the
		/// settings each time it is opened (DictationOptionItemProperty.GetAuthorIDList), so the shown
		/// page is only laid out again, with the values it shows read anew.
		/// </summary>
		public void ResetDictationAuthorIDList()
		{
			ReloadSelectedPage();
		}

		/// <summary>
		/// The work types changed in the settings: as ResetDictationAuthorIDList, for the work type list.
		/// </summary>
		public void ResetDictationWorktyepIDList()
		{
			ReloadSelectedPage();
		}

		/// <summary>
		/// A dictation page is assigned again so the grid rebuilds its rows; any other page is only
		/// redrawn.
		/// </summary>
		private void ReloadSelectedPage()
		{
			object page = this._prgdProperty.SelectedObject;
			if( page is DictationFilePropertyPage )
			{
				this._prgdProperty.SelectedObject = page;
			}
			this._prgdProperty.Refresh();
		}

		/// <summary>
		/// Passes on whether dictations were moved and the old path to the callback given through
		/// AdaptationWaitingListFolderPath_Changed.
		/// </summary>
		private void OnAdaptaitonFolderPathChanged( bool isMovedDictations, string oldPath )
		{
			if( adaptationWaitingListFolderPath_Changed != null )
			{
				adaptationWaitingListFolderPath_Changed.Invoke( isMovedDictations, oldPath );
			}
		}

		/// <summary>
		/// Paints only the row background, in selectionColor when selected; the text is drawn by
		/// the DrawSubItem handler.
		/// </summary>
		private void jobHistoryListView_DrawItem( object sender, DrawListViewItemEventArgs e )
		{
			if( (e.State & ListViewItemStates.Selected) != 0 )
			{
				System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush( selectionColor );
				e.Graphics.FillRectangle( brush, e.Bounds );
			}
			else
			{
				e.Graphics.FillRectangle( System.Drawing.Brushes.Transparent, e.Bounds );
			}
		}

		/// <summary>
		/// After drawing a cell's text, the first time an item is met (Tag still null) its whole
		/// row is invalidated and tagged, so the repaint happens once per item. Rows built anew by
		/// UpdateListView start untagged again.
		/// </summary>
		private void jobHistoryListView_DrawSubItem( object sender, DrawListViewSubItemEventArgs e )
		{
			e.DrawText();

			ListViewItem itemAt = jobHistoryListView.GetItemAt( e.Bounds.X, e.Bounds.Y );
			if( itemAt != null && itemAt.Tag == null )
			{
				jobHistoryListView.Invalidate( itemAt.Bounds );
				itemAt.Tag = "tagged";
			}
		}

		/// <summary>
		/// NoPrefix makes an ampersand in a header show literally instead of turning into a
		/// mnemonic underline.
		/// </summary>
		private void jobHistoryListView_DrawColumnHeader( object sender, DrawListViewColumnHeaderEventArgs e ) //プロパティ画面のカラムを処理
		{
			e.DrawBackground();
			TextFormatFlags flags;

			flags = TextFormatFlags.NoPrefix;

			e.DrawText( flags );
		}

		/// <summary>
		/// components is null unless the designer created one, so the check avoids calling Dispose
		/// on null.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The grid and the history list both dock Fill over the same area, and their Visible flags
		/// decide which one shows. The tool strip is added last, so WinForms docks it first at the
		/// top and the two Fill controls take the space below.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( PropertyPane ) );
			this._prgdProperty = new DSSPropertyGrid();
			this.titleBarToolStrip = new System.Windows.Forms.ToolStrip();
			this.keepVisibleButton = new System.Windows.Forms.ToolStripButton();
			this.titleLabel = new System.Windows.Forms.ToolStripLabel();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.jobHistoryViewButton = new System.Windows.Forms.ToolStripButton();
			this.PropertyToolButton = new System.Windows.Forms.ToolStripButton();
			this.jobHistoryListView = new System.Windows.Forms.ListView();
			this.titleBarToolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// _prgdProperty
			// 
			this._prgdProperty.Dock = System.Windows.Forms.DockStyle.Fill;
			this._prgdProperty.Location = new System.Drawing.Point( 0, 25 );
			this._prgdProperty.Name = "_prgdProperty";
			this._prgdProperty.Size = new System.Drawing.Size( 218, 133 );
			this._prgdProperty.TabIndex = 1;
			// 
			// titleBarToolStrip
			// 
			this.titleBarToolStrip.BackColor = System.Drawing.SystemColors.ControlDark;
			this.titleBarToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.titleBarToolStrip.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
				this.keepVisibleButton,
				this.titleLabel,
				this.toolStripSeparator1,
				this.jobHistoryViewButton,
				this.PropertyToolButton} );
			this.titleBarToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
			this.titleBarToolStrip.Location = new System.Drawing.Point( 0, 0 );
			this.titleBarToolStrip.Name = "titleBarToolStrip";
			this.titleBarToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.titleBarToolStrip.Size = new System.Drawing.Size( 218, 25 );
			this.titleBarToolStrip.ImageScalingSize = new System.Drawing.Size( 22, 22 );
			this.titleBarToolStrip.TabIndex = 2;
			this.titleBarToolStrip.Text = "toolStrip1";
			// 
			// keepVisibleButton
			// 
			this.keepVisibleButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.keepVisibleButton.CheckOnClick = false;
			this.keepVisibleButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.keepVisibleButton.Image = ( (System.Drawing.Image)( resources.GetObject( "keepVisibleButton.Image" ) ) );
			this.keepVisibleButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.keepVisibleButton.ImageTransparentColor = System.Drawing.Color.Silver;
			this.keepVisibleButton.Name = "keepVisibleButton";
			this.keepVisibleButton.Size = new System.Drawing.Size( 22, 22 );
			this.keepVisibleButton.Text = "Keep Visible";
			// 
			// titleLabel
			// 
			this.titleLabel.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.titleLabel.Name = "titleLabel";
			this.titleLabel.Size = new System.Drawing.Size( 0, 22 );
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size( 6, 25 );
			// 
			// jobHistoryViewButton
			// 
			this.jobHistoryViewButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.jobHistoryViewButton.CheckOnClick = true;
			this.jobHistoryViewButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.jobHistoryViewButton.Image = ( (System.Drawing.Image)( resources.GetObject( "jobHistoryViewButton.Image" ) ) );
			this.jobHistoryViewButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.jobHistoryViewButton.Name = "jobHistoryViewButton";
			this.jobHistoryViewButton.Size = new System.Drawing.Size( 22, 22 );
			this.jobHistoryViewButton.Text = "toolStripButton1";
			this.jobHistoryViewButton.Click += new System.EventHandler( this.jobHistoryViewButton_Click );
			// 
			// PropertyToolButton
			// 
			this.PropertyToolButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.PropertyToolButton.CheckOnClick = true;
			this.PropertyToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.PropertyToolButton.Image = ( (System.Drawing.Image)( resources.GetObject( "PropertyToolButton.Image" ) ) );
			this.PropertyToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.PropertyToolButton.Name = "PropertyToolButton";
			this.PropertyToolButton.Size = new System.Drawing.Size( 22, 22 );
			this.PropertyToolButton.Text = "toolStripButton1";
			this.PropertyToolButton.Click += new System.EventHandler( this.PropertyToolButton_Click );
			// 
			// jobHistoryListView
			// 
			this.jobHistoryListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.jobHistoryListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.jobHistoryListView.FullRowSelect = true;
			this.jobHistoryListView.GridLines = true;
			this.jobHistoryListView.Location = new System.Drawing.Point( 0, 25 );
			this.jobHistoryListView.Name = "jobHistoryListView";
			this.jobHistoryListView.Size = new System.Drawing.Size( 218, 133 );
			this.jobHistoryListView.TabIndex = 3;
			this.jobHistoryListView.UseCompatibleStateImageBehavior = false;
			this.jobHistoryListView.View = System.Windows.Forms.View.Details;
			this.jobHistoryListView.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler( this.jobHistoryListView_DrawItem );
			this.jobHistoryListView.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler( this.jobHistoryListView_DrawSubItem );
			this.jobHistoryListView.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler( this.jobHistoryListView_DrawColumnHeader );
			// 
			// PropertyPane
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 7F, 15F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( this._prgdProperty );
			this.Controls.Add( this.jobHistoryListView );
			this.Controls.Add( this.titleBarToolStrip );
			this.Name = "PropertyPane";
			this.Size = new System.Drawing.Size( 218, 158 );
			this.titleBarToolStrip.ResumeLayout( false );
			this.titleBarToolStrip.PerformLayout();
			this.ResumeLayout( false );
			this.PerformLayout();
		}

		/// <summary>
		/// Stays null here, which Dispose checks before disposing it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private DSSPropertyGrid _prgdProperty;
		private System.Windows.Forms.ToolStrip titleBarToolStrip;
		private System.Windows.Forms.ToolStripButton keepVisibleButton;
		private System.Windows.Forms.ToolStripLabel titleLabel;
		private System.Windows.Forms.ListView jobHistoryListView;
		private System.Windows.Forms.ToolStripButton jobHistoryViewButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton PropertyToolButton;
	}
}
