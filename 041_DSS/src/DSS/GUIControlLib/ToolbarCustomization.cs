/*
 * A dialog that lets the user choose which buttons each toolbar of one of two editor modules
 * shows, and in what order; the module is picked by the Modid passed to the constructor, 1 or 2.
 * ListSet builds three lists for each toolbar category: a catalog of real buttons, a catalog that
 * keeps blank separators, and a reset layout. Data_Format loads the saved flags and positions from
 * the module's option object into the use lists and shows the first toolbar. From then on the two
 * ListViews hold the live layout: CloseData copies nowUseListView back into the current use list,
 * writes it through one of the *Set methods and raises Custom. Switching toolbars saves the one
 * being left before showing the next one.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using OptionManagement;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// Every array, list and option branch in this form is built only for module ids 1 and 2, so
	/// the constructor must receive one of those two values.
	/// </summary>
	public class ToolbarCustomization : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label IconSizeLabel;
		// ツールバーリスト1
		private List<ToolData>[] allToolButtonList;
		// ツールバーリスト2
		private List<ToolData>[] useToolButtonList;

		/// <summary>
		/// Per-category catalog that keeps blank separator entries at their array positions;
		/// CanUseFormat offers its non-blank names as available buttons. Alongside it,
		/// allToolButtonList holds only the real buttons, which CloseData and addButton look up by
		/// name, and useToolButtonList holds the buttons currently placed. Each array has one slot
		/// per combo box item: 7 for module 1 and 5 for module 2.
		/// </summary>
		private List<ToolData>[] defaultToolButtonList;
		/// <summary>
		/// Reset layout for each category, shown by ResetToolbar. For most categories it equals
		/// defaultToolButtonList, but the file list, and in module 1 also the edit list, comes from
		/// the shorter defaultFileToolID and defaultEditToolID arrays.
		/// </summary>
		private List<ToolData>[] defaultToolButtonList2;
		/// <summary>
		/// Scratch reference for building and rebuilding list entries; every use assigns it first,
		/// so no value is carried from one call to the next.
		/// </summary>
		private ToolData oToolData;						//構造体宣言

		//ファイル
		private int[] fileToolID;						//ツールボタンID
		//編集
		private int[] editToolID;						//ツールボタンID

		//音声情報
		private int[] voiceInfoToolID;					//ツールボタンID

		//口述
		private int[] dictationToolID;					//ツールボタンID

		//音声認識
		private int[] dragonToolID;						//ツールボタンID

		//フォント整形
		private int[] fontToolID;						//ツールボタンの文字列ID

		//テンプレート
		private int[] templateToolID;					//ツールボタンの文字列ID
			
		//ファイル
		private string[] fileImageFileList;				//ボタンイメージファイル
		//編集
		private string[] editImageFileList;				//ボタンイメージファイル
		//音声情報
		private string[] voiceInfoImageFileList;		//ボタンイメージファイル
		//口述
		private string[] dictationImageFileList;		//ボタンイメージファイル
		//音声認識
		private string[] dragonImageFileList;			//ボタンイメージファイル
		//フォント整形
		private string[] fontImageFileList;				//ボタンイメージファイル
		//テンプレート
		private string[] templateImageFileList;			//ボタンイメージファイル
		/// <summary>
		/// Option objects that Data_Format reads and the *Set methods write. Only the one that
		/// matches iModule_Id is assigned. It may be null, in which case the dialog starts from the
		/// reset layout and CloseData writes nothing.
		/// </summary>
		private UsrWcVREditor optionManagerVRE;
		private UsrWcTextCorrectionWindow optionManagerTCW;
		/// <summary>
		/// Current category: the combo box position, which is also the slot in every list array (0
		/// file, 1 edit, 2 dictation, then module-specific slots). CloseData and CanUseFormat act
		/// on this slot, so it must still name the old toolbar when CloseData runs during a switch.
		/// </summary>
		private int index;
		private System.Windows.Forms.ComboBox IconSizeCombo;
		private System.Windows.Forms.Label selectToolLabel;
		private System.Windows.Forms.ComboBox _cmbToolBarName;
		private System.Windows.Forms.Label nowUseCommentLabel;
		private System.Windows.Forms.Label canUseCommnetLabel;
		private System.Windows.Forms.Button upButton;
		private System.Windows.Forms.Button downButton;
		private System.Windows.Forms.Button resetButton;
		private System.Windows.Forms.Button closeButton;
		/// <summary>
		/// The rows of this view, blank rows included, are the authoritative layout of the current
		/// toolbar; CloseData turns them back into useToolButtonList[index].
		/// </summary>
		private System.Windows.Forms.ListView nowUseListView;
		private System.Windows.Forms.Button deleteButton;
		private System.Windows.Forms.Button addButton;
		/// <summary>
		/// Always starts with one blank row, followed by the catalog buttons that are not already
		/// shown in nowUseListView, as rebuilt by CanUseFormat.
		/// </summary>
		private System.Windows.Forms.ListView canUseListView;

		/// <summary>
		/// Module selector taken from the constructor argument; 1 and 2 select different button
		/// sets, slot counts and option objects.
		/// </summary>
		private int iModule_Id;

		/// <summary>
		/// Reset preset for the file toolbar. In both modules it is fileToolID without its last
		/// entry, so the reset layout leaves that last button in the available list.
		/// </summary>
		private int[] defaultFileToolID;				//ツールボタンID
		private string[] defaultFileImageFileList;		//ボタンイメージファイル
		/// <summary>
		/// Reset preset for module 1's edit toolbar: the first six entries of editToolID, one of
		/// them the blank separator.
		/// </summary>
		private int[] defaultEditToolID;				//ツールボタンID
		private string[] defaultEditImageFileList;		//ボタンイメージファイル
		/// <summary>
		/// Icons keyed by file name. ToolData.FileImageName is used as the ListView ImageKey, so a
		/// name that has no key here gives a row with no icon.
		/// </summary>
		private System.Windows.Forms.ImageList iconImageList;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Raised at the end of CloseData once the option object has been updated; it is not raised
		/// when the option object is null, because CloseData returns before that point.
		/// </summary>
		public event System.EventHandler Custom;

		/// <summary>
		/// The order of calls matters here: ListSet must run before Data_Format or ResetToolbar,
		/// because both of them index the list arrays it creates. The final combo selection must
		/// come last, because it runs the switch logic on lists that are already filled.
		/// </summary>
		public ToolbarCustomization( int Modid )
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			//iModuleID
			iModule_Id = Modid;

			nowUseListView.Columns.Add("item", 220, HorizontalAlignment.Left);		//カラム幅は固定長で指定してやらないと再ビルド時に委譲が発生する
			canUseListView.Columns.Add("item", 220, HorizontalAlignment.Left);		//カラム幅は固定長で指定してやらないと再ビルド時に委譲が発生する

			// Same silver as the one set in InitializeComponent; pixels of this colour in the
			// icons are drawn transparent.
			iconImageList.TransparentColor = Color.FromArgb(192, 192, 192);

			// Adds the customize icon under its file name only when the resource stream did not
			// already supply that key; module 2's dictation catalog refers to it by this name.
			if (!iconImageList.Images.ContainsKey("VRE_TB_User_customize_22.png"))
			{
				iconImageList.Images.Add("VRE_TB_User_customize_22.png", DSS.GUIResourceLib.Accessor.GetImage("VRE_TB_User_customize_22"));
			}

			//ウィンドウタイトル表示
			this.Text = GUIResourceLib.Glossary.GetString( 3281 );						//3281:カスタマイズ

			// Material Design UI 仕様に準拠してラベル表示変更
			canUseCommnetLabel.Text = GUIResourceLib.Glossary.GetString( 3279 );		// 3279:利用可能なボタン
			nowUseCommentLabel.Text = GUIResourceLib.Glossary.GetString( 3280 );		// 3280:現在のボタン

			// Material Design UI 仕様に準拠してボタン名の末尾の「...」を削除
			addButton.Text = GUIResourceLib.Glossary.GetString( 3273 );					//3273:　追加　
			deleteButton.Text = GUIResourceLib.Glossary.GetString( 3275 );				//3275:　削除　
			closeButton.Text = GUIResourceLib.Glossary.GetString( 3274 );				//3274:　完了　

			resetButton.Text = GUIResourceLib.Glossary.GetString( 3277 );				//3277:デフォルト値に戻す
			upButton.Text = GUIResourceLib.Glossary.GetString( 3278 );					//3278:上　へ
			downButton.Text = GUIResourceLib.Glossary.GetString( 3276 );				//3276:下　へ
			

			//コンボボックス８のセットアップ
			_cmbToolBarName.Items.Add( GUIResourceLib.Glossary.GetStringTrimAccesskey( 3228 ) );				//3228:ファイル(&F)
			_cmbToolBarName.Items.Add( GUIResourceLib.Glossary.GetStringTrimAccesskey( 3229 ) );				//3229:編集(VR)(&E)
			_cmbToolBarName.Items.Add( GUIResourceLib.Glossary.GetStringTrimAccesskey( 3230 ) );				//3230:口述(&D)
			// Only module 1 gets these two extra categories, at slots 3 and 4. That moves voice
			// info and formatting to slots 5 and 6, against 3 and 4 in module 2.
			if( iModule_Id == 1 )
			{
				_cmbToolBarName.Items.Add( GUIResourceLib.Glossary.GetStringTrimAccesskey( 3231 ) );				//3231:音声認識(&S)
				_cmbToolBarName.Items.Add( GUIResourceLib.Glossary.GetStringTrimAccesskey( 3286 ) );				//3286:テンプレート(&T)
			}
			_cmbToolBarName.Items.Add( GUIResourceLib.Glossary.GetStringTrimAccesskey( 3232 ) );				//3232:音声情報(&V)
			_cmbToolBarName.Items.Add( GUIResourceLib.Glossary.GetStringTrimAccesskey( 3259 ) );				//3259:フォント整形(&Z)
			//コンボボックス８のindex番号はファイルにセットしておく
			index = 0;

			//ツールバーアイコンサイズラベル表示
			IconSizeLabel.Text = GUIResourceLib.Glossary.GetString( 3301 );				//3301:アイコンサイズ：
			// Item 0 and item 1 are the two choices the IconSize property maps to its enum values.
			IconSizeCombo.Items.Add( GUIResourceLib.Glossary.GetString( 1207 ) );
			IconSizeCombo.Items.Add( GUIResourceLib.Glossary.GetString( 1208 ) );

			//リストの中から選ばれているものだけを使用するリストに格納する
			if( iModule_Id == 1 )
			{
				// The option object may come back null; ListSet still runs, so the lists exist for
				// the reset path below.
				optionManagerVRE = UtilDataManager.GetInstance().UserVREditor;
				ListSet();
			}
			else if( iModule_Id == 2 )
			{
				optionManagerTCW = UtilDataManager.GetInstance().UserTextCorrectionWindow;
				ListSet();
			}

			//登録して使われているかどうかの判定
			//リストが存在しない場合はデフォルトとなり0より小さくなる
			//リストの先頭－１位置のデータにするとuiItemOrderが0になるため、
			//登録されているか判定できない。
			//よって、登録されていない場合はこのメソッド内で処理を行うようにした。
			if( iModule_Id == 1 )
			{
				// With no stored options, the dialog starts from the file toolbar's reset layout,
				// and the use lists of the other toolbars stay empty.
				if ( optionManagerVRE == null ) 
				{
					ResetToolbar();
				}
				else 
				{
					Data_Format();			//すべてのデータが登録されている
				}
			}
			else if( iModule_Id == 2 )
			{
				if ( optionManagerTCW == null ) 
				{
					ResetToolbar();
				}
				else 
				{
					Data_Format();			//すべてのデータが登録されている
				}
			}

			// Sorting again before the switch below; the display loop in DisplayToolBarChange
			// walks each use list expecting ItemOrder to rise with list position.
			ListSort();

			// Clearing slot 0 is harmless here, because DisplayToolBarChange first runs CloseData,
			// which refills slot 0 from the rows now shown in nowUseListView.
			useToolButtonList[0].Clear();
			// Switching to slot 1 stores the file rows (and writes them when options exist), then
			// shows the edit toolbar and clears its use list.
			DisplayToolBarChange( 1 );
			// In a DropDownList combo, setting Text selects item 0, which raises
			// SelectedIndexChanged. The handler saves the edit rows and shows the file toolbar
			// again, so the dialog opens on the file toolbar with slots 0 and 1 both rebuilt from
			// the view.
			_cmbToolBarName.Text = (string)_cmbToolBarName.Items[0];
		}

		/// <summary>
		/// Maps the combo's two items to the icon size enum. The getter reads item 0 as Size32 and
		/// item 1, or no selection (-1), as Size22. The setter picks item 1 for the enum's zero
		/// value and item 0 for any other value.
		/// </summary>
		public CommonMethods.IconSize IconSize
		{
			get
			{
				return IconSizeCombo.SelectedIndex == 0
					? CommonMethods.IconSize.Size32
					: CommonMethods.IconSize.Size22;
			}
			set => IconSizeCombo.SelectedIndex = value == default( CommonMethods.IconSize ) ? 1 : 0;
		}

		///<summary>
		///リストセット処理
		/// allToolButtonList					: すべてのボタンリスト
		/// useToolButtonList					: 使用中のボタンリスト
		///</summary>
		private void ListSet()
		{
			// Builds the ID and image arrays for the module, gives each of the four list arrays
			// one empty list per category, then turns every ID into a ToolData entry named by its
			// glossary text. An ID whose text equals the blank text (entry 1939) becomes a
			// separator in the default catalogs only. Real entries get ItemOrder equal to their
			// array position, blanks counted, so module 1's file array 2409, 1939, 3213, 3216
			// yields catalog orders 0, 2 and 3.
			if( iModule_Id == 1 )
			{
				// The ID and image arrays run in parallel: fileImageFileList[i] is the icon for
				// fileToolID[i]. Blank slots carry a placeholder name that is never stored,
				// because blanks get an empty image.
				fileToolID = new int[4]	{	2409,
											1939,
											3213,
											3216,
				};		//ファイル:コピーして〜
				fileImageFileList = new string[4]{	"VRE_TB_CopyToClipboard_22.PNG",
													".png",
													"VRE_TB_SendforCorrection_22.png",
													"VRE_TB_Cancel_22.png"
				};	

				// Reset preset for slot 0; ResetToolbar shows these three entries, the blank among
				// them, in this order.
				defaultFileToolID = new int[3]	{	2409,
													1939,
													3213,
				};		//ファイル
				defaultFileImageFileList	= new string[3]	{	"VRE_TB_CopyToClipboard_22.PNG",
																".png",
																"VRE_TB_SendforCorrection_22.png"
				};	

				// Dropping the one blank leaves eleven real buttons in DMEditenum order, which
				// Data_Format uses as list indexes. The adjacent pair 3224, 3223 is matched by
				// EditvrSet to SelectPreviousWord and SelectNextWord, in that order.
				editToolID = new int[12]	{	3218,
												3219,
												1939,
												3220,
												3221,
												3222,
												3224,
												3223,
												3296,
												3297,
												3225,
												3285,
				};		//編集
				editImageFileList = new string[12]{	"VRE_TB_Undo_22.png",
													"VRE_TB_Redo_22.png",
													".png",
													"DM_TM_Icon_TB_Cut_22.png",
													"DM_TM_Icon_TB_Copy_22.png",
													"DM_TM_Icon_TB_Paste_22.png",
													"DM_TM_Icon_VR_SelectPreviousWord_22.png",
													"DM_TM_Icon_VR_SelectNextWord_22.png",
													"DM_TM_Icon_VR_MoveCursorBackward_22.png",
													"DM_TM_Icon_VR_MoveCursorForward_22.png",
													"DM_TM_Icon_VR_CapitalizeWord_22.png",
													"DM_TM_Icon_VR_CompoundWords_22.png"
				};	

				// Module 1's edit reset layout: undo, redo, a blank, then the three entries that
				// EditvrSet maps to cut, copy and paste.
				defaultEditToolID = new int[6]	{	3218,
													3219,
													1939,
													3220,
													3221,
													3222,
				};		//編集
				defaultEditImageFileList	= new string[6]	{	"VRE_TB_Undo_22.png",
																"VRE_TB_Redo_22.png",
																".png",
																"DM_TM_Icon_TB_Cut_22.png",
																"DM_TM_Icon_TB_Copy_22.png",
																"DM_TM_Icon_TB_Paste_22.png"
				};	

				// The two blanks leave eight real buttons. DictationSet matches 3236 to Record and
				// 3237 to PlayStop, which is why DMDictationenum lists PlayStop second.
				dictationToolID= new int [10]	{	3236,
													3237,
													3238,
													3239,
													3240,
													3241,
													1939,
													3242,
													1939,
													3289,
				};		//口述
				dictationImageFileList= new string [10]	{	"VRE_TB_REC_22.png",
															"VRE_TB_PLAY_22.png",
															"VRE_TB_HOME_22.png",
															"VRE_TB_REW_22.png",
															"VRE_TB_FF_22.png",
															"VRE_TB_END_22.png",
															".png",
															"VRE_TB_Volume_22.png",
															".png",
															"DM_TM_Icon_VR_VRModes_22.png"
				};	

				// One blank leaves six real buttons, one for each DMDragonenum value that
				// Data_Format indexes.
				dragonToolID= new int [7]	{	3246,
												3247,
												3248,
												3249,
												3250,
												1939,
												3295,
				};		//音声認識
				dragonImageFileList= new string [7]	{	"VRE_TB_ShowCorrectionDialog_22.png",
														"VRE_TB_ShowSpellDialog_22.png",
														"VRE_TB_TrainWord_22.png",
														"VRE_TB_AddNewWord_22.png",
														"VRE_TB_DNSStartUpWizard_22.png",
														".png",
														"DM_TM_Icon_VR_CreateNewCommand_22.png",
				};	

				voiceInfoToolID= new int [4]	{	3252,
													1939,
													3255,
													3256,
				};		//音声情報
				// Because of the blank at position 1, the second and third real buttons get
				// catalog ItemOrder 2 and 3.
				voiceInfoImageFileList= new string [4]	{	"VRE_TB_Priority_Normal_22.png",
															".png",
															"VRE_TB_Information_22.png",
															"DM_TM_Icon_TB_EditJobData_22.png",
				};	

				// Both modules share this formatting list. The first two entries have no icon
				// file, so their rows show text only, and the order matches Fontenum, with 3268
				// (Color) last.
				fontToolID = new int[10]	{	3259,
												3260,
												3261,
												3262,
												3263,
												3264,
												3265,
												3266,
												3267,
												3268,
				};		//フォント整形
				fontImageFileList = new string[10]	{	"",
														"",
														"VRE_TB_Bold_22.png",
														"VRE_TB_Italic_22.png",
														"VRE_TB_Underbar_22.png",
														"VRE_TB_Left_22.png",
														"VRE_TB_Central_22.png",
														"VRE_TB_Right_22.png",
														"VRE_TB_Bullet_22.png",
														"VRE_TB_Color_22.png"
				};	

				// Only module 1 defines a template category. Its first entry has no icon file and
				// no blanks, so the catalog orders are 0 to 3.
				templateToolID = new int[4]	{	3308,
												3283,
												3282,
												3284
				};		//テンプレート
				templateImageFileList = new string[4]	{	"",
															"DM_TM_Icon_VR_PreviousField_22.png",
															"DM_TM_Icon_VR_NextField_22.png",
															"DM_TM_Icon_VR_ClearFieldDelimiters_22.png"
				};

				// Seven slots for module 1, one per combo box item. Every slot must exist, because
				// ListSort sorts all seven.
				allToolButtonList = new List<ToolData>[7];
				allToolButtonList[0] = new List<ToolData>();
				allToolButtonList[1] = new List<ToolData>();
				allToolButtonList[2] = new List<ToolData>();
				allToolButtonList[3] = new List<ToolData>();
				allToolButtonList[4] = new List<ToolData>();
				allToolButtonList[5] = new List<ToolData>();
				allToolButtonList[6] = new List<ToolData>();

				useToolButtonList = new List<ToolData>[7];
				useToolButtonList[0] = new List<ToolData>();
				useToolButtonList[1] = new List<ToolData>();
				useToolButtonList[2] = new List<ToolData>();
				useToolButtonList[3] = new List<ToolData>();
				useToolButtonList[4] = new List<ToolData>();
				useToolButtonList[5] = new List<ToolData>();
				useToolButtonList[6] = new List<ToolData>();

				defaultToolButtonList = new List<ToolData>[7];
				defaultToolButtonList[0] = new List<ToolData>();
				defaultToolButtonList[1] = new List<ToolData>();
				defaultToolButtonList[2] = new List<ToolData>();
				defaultToolButtonList[3] = new List<ToolData>();
				defaultToolButtonList[4] = new List<ToolData>();
				defaultToolButtonList[5] = new List<ToolData>();
				defaultToolButtonList[6] = new List<ToolData>();

				defaultToolButtonList2 = new List<ToolData>[7];
				defaultToolButtonList2[0] = new List<ToolData>();
				defaultToolButtonList2[1] = new List<ToolData>();
				defaultToolButtonList2[2] = new List<ToolData>();
				defaultToolButtonList2[3] = new List<ToolData>();
				defaultToolButtonList2[4] = new List<ToolData>();
				defaultToolButtonList2[5] = new List<ToolData>();
				defaultToolButtonList2[6] = new List<ToolData>();

				oToolData = new ToolData();					//構造体宣言
			}
			else if( iModule_Id == 2 )
			{
				// The two blanks leave five real buttons in TMFileenum order. The reset preset
				// below drops the last one.
				fileToolID = new int[7]	{	2410,
											1939,
											2257,
											1939,
											3166,
											2258,
											3167,
				};		//ファイル:コピーして〜
				fileImageFileList = new string[7]{	"VRE_TB_CopyToClipboard_22.PNG",
													".png",
													"VRE_TB_Save_22.png",
													".png",
													"VRE_TB_Print_22.png",
													"VRE_TB_PrintPrev_22.png",
													"VRE_TB_Cancel_22.png"
				};	

				defaultFileToolID = new int[6]	{	2410,
													1939,
													2257,
													1939,
													3166,
													2258,
				};		//ファイル
				defaultFileImageFileList	= new string[6]	{	"VRE_TB_CopyToClipboard_22.PNG",
																".png",
																"VRE_TB_Save_22.png",
																".png",
																"VRE_TB_Print_22.png",
																"VRE_TB_PrintPrev_22.png"
				};	

				// The two blanks leave six real buttons in TMEditenum order. In module 2 both
				// default catalogs take this whole list.
				editToolID = new int[8]	{	3169,
											3170,
											1939,
											3171,
											3172,
											3173,
											1939,
											3174,
				};		//編集
				editImageFileList = new string[8]{	"VRE_TB_Undo_22.png",
													"VRE_TB_Redo_22.png",
													".png",
													"DM_TM_Icon_TB_Cut_22.png",
													"DM_TM_Icon_TB_Copy_22.png",
													"DM_TM_Icon_TB_Paste_22.png",
													".png",
													"VRE_TB_Find_22.png"
				};	

				// The two blanks leave nine real buttons, one per TMDictationenum value. The last
				// one uses the customize icon that the constructor adds to iconImageList.
				dictationToolID= new int [11]	{	3184,
													1939,
													3185,
													3186,
													3187,
													3188,
													1939,
													3189,
													3192,
													3195,
													3345,
				};		//口述
				dictationImageFileList= new string [11]	{	"VRE_TB_PLAY_22.png",
															".png",
															"VRE_TB_HOME_22.png",
															"VRE_TB_REW_22.png",
															"VRE_TB_FF_22.png",
															"VRE_TB_END_22.png",
															".png",
															"VRE_TB_Volume_22.png",
															"VRE_TB_Speed_22.png",
															"VRE_TB_Tone_22.png",
															"VRE_TB_User_customize_22.png",
				};	

				// Module 2 has a single voice info button; it lands in slot 3.
				voiceInfoToolID= new int [1]	{	3199,
				};		//音声情報
				voiceInfoImageFileList= new string [1]{	"VRE_TB_Information_22.png",
				};	

				fontToolID = new int[10]	{	3259,
												3260,
												3261,
												3262,
												3263,
												3264,
												3265,
												3266,
												3267,
												3268,
				};		//フォント整形
				fontImageFileList = new string[10]	{	"",
														"",
														"VRE_TB_Bold_22.png",
														"VRE_TB_Italic_22.png",
														"VRE_TB_Underbar_22.png",
														"VRE_TB_Left_22.png",
														"VRE_TB_Central_22.png",
														"VRE_TB_Right_22.png",
														"VRE_TB_Bullet_22.png",
														"VRE_TB_Color_22.png"
				};	


				// Five slots for module 2: voice info sits at 3 and formatting at 4, where module
				// 1 uses 5 and 6.
				allToolButtonList = new List<ToolData>[5];
				allToolButtonList[0] = new List<ToolData>();
				allToolButtonList[1] = new List<ToolData>();
				allToolButtonList[2] = new List<ToolData>();
				allToolButtonList[3] = new List<ToolData>();
				allToolButtonList[4] = new List<ToolData>();

				useToolButtonList = new List<ToolData>[5];
				useToolButtonList[0] = new List<ToolData>();
				useToolButtonList[1] = new List<ToolData>();
				useToolButtonList[2] = new List<ToolData>();
				useToolButtonList[3] = new List<ToolData>();
				useToolButtonList[4] = new List<ToolData>();

				defaultToolButtonList = new List<ToolData>[5];
				defaultToolButtonList[0] = new List<ToolData>();
				defaultToolButtonList[1] = new List<ToolData>();
				defaultToolButtonList[2] = new List<ToolData>();
				defaultToolButtonList[3] = new List<ToolData>();
				defaultToolButtonList[4] = new List<ToolData>();

				defaultToolButtonList2 = new List<ToolData>[5];
				defaultToolButtonList2[0] = new List<ToolData>();
				defaultToolButtonList2[1] = new List<ToolData>();
				defaultToolButtonList2[2] = new List<ToolData>();
				defaultToolButtonList2[3] = new List<ToolData>();
				defaultToolButtonList2[4] = new List<ToolData>();

				oToolData = new ToolData();					//構造体宣言
			}

			// Both modules build the file category the same way. The glossary text, not the ID
			// value, decides whether an entry is a blank or a button.
			for( int i = 0; i < fileToolID.Length; i++ )
			{
				// A new instance per entry keeps the list entries from sharing one object's
				// fields.
				oToolData = new ToolData();
				if( GUIResourceLib.Glossary.GetStringTrimAccesskey( fileToolID[i] ) != GUIResourceLib.Glossary.GetString( 1939 ) )					//1939:Blank
				{
					oToolData.ToolName = GUIResourceLib.Glossary.GetStringTrimAccesskey( fileToolID[i] );
					oToolData.FileImageName = fileImageFileList[i];
					// Counting blanks in i keeps each separator's place as a gap in ItemOrder.
					// Entry 3 of module 1's file array gets ItemOrder 3, although it is only the
					// third real button.
					oToolData.ItemOrder = (uint)i;
					//全リストstListAlldataへ、このボタン構造体を付ける。
					allToolButtonList[0].Add( oToolData );	
					//全リストstListAlldataへ、このボタン構造体を付ける。
					defaultToolButtonList[0].Add( oToolData );	
				}
				else
				{
					// Blanks hold the blank text, no image and the default ItemOrder. They never
					// enter allToolButtonList, so CloseData and addButton cannot match them by
					// name.
					oToolData.ToolName = GUIResourceLib.Glossary.GetString( 1939 );
					oToolData.FileImageName = "";
					defaultToolButtonList[0].Add( oToolData );	
				}
			}

			// The reset preset is taken as it stands, blank included, with ItemOrder equal to the
			// position; its blank is named with the trimmed glossary text.
			for( int i = 0; i < defaultFileToolID.Length; i++ )
			{
				oToolData = new ToolData();
				oToolData.ToolName = DSS.GUIResourceLib.Glossary.GetStringTrimAccesskey( defaultFileToolID[i] );
				oToolData.FileImageName = defaultFileImageFileList[i];
				oToolData.ItemOrder = (uint)i;
				//defaultリストstListDefaultdata1へ、このボタン構造体を付ける。
				defaultToolButtonList2[0].Add( oToolData );
			}

			// Module 1 takes its edit reset layout from the shorter defaultEditToolID. Module 2
			// puts the full editToolID list, blanks included, into both default catalogs.
			if( iModule_Id == 1 )
			{
				for( int i = 0; i < editToolID.Length; i++ )
				{
					//編集	
					oToolData = new ToolData();
					if( GUIResourceLib.Glossary.GetStringTrimAccesskey( editToolID[i] ) != GUIResourceLib.Glossary.GetString( 1939 ) )					//Blank
					{
						oToolData.ToolName = GUIResourceLib.Glossary.GetStringTrimAccesskey( editToolID[i] );
						oToolData.FileImageName = editImageFileList[i];
						oToolData.ItemOrder = (uint)i;
						//全リストstListAlldataへ、このボタン構造体を付ける。
						allToolButtonList[1].Add( oToolData );	
						//全リストstListAlldataへ、このボタン構造体を付ける。
						defaultToolButtonList[1].Add( oToolData );	
					}
					else
					{
						oToolData.ToolName = GUIResourceLib.Glossary.GetString( 1939 );
						oToolData.FileImageName = "";
						defaultToolButtonList[1].Add( oToolData );	
					}
				}
				for( int i = 0; i < defaultEditToolID.Length; i++ )
				{
					oToolData = new ToolData();
					oToolData.ToolName = DSS.GUIResourceLib.Glossary.GetStringTrimAccesskey( defaultEditToolID[i] );
					oToolData.FileImageName = defaultEditImageFileList[i];
					oToolData.ItemOrder = (uint)i;
					//defaultリストstListDefaultdata1へ、このボタン構造体を付ける。
					defaultToolButtonList2[1].Add( oToolData );
				}
			}
			else
			{
				for( int i = 0; i < editToolID.Length; i++ )
				{
					//編集	
					oToolData = new ToolData();
					if( GUIResourceLib.Glossary.GetStringTrimAccesskey( editToolID[i] ) != GUIResourceLib.Glossary.GetString( 1939 ) )					//Blank
					{
						oToolData.ToolName = GUIResourceLib.Glossary.GetStringTrimAccesskey( editToolID[i] );
						oToolData.FileImageName = editImageFileList[i];
						oToolData.ItemOrder = (uint)i;
						//全リストstListAlldataへ、このボタン構造体を付ける。
						allToolButtonList[1].Add( oToolData );	
						//全リストstListAlldataへ、このボタン構造体を付ける。
						defaultToolButtonList[1].Add( oToolData );	
						//全リストstListAlldataへ、このボタン構造体を付ける。
						defaultToolButtonList2[1].Add( oToolData );	
					}
					else
					{
						oToolData.ToolName = GUIResourceLib.Glossary.GetString( 1939 );
						oToolData.FileImageName = "";
						defaultToolButtonList[1].Add( oToolData );	
						defaultToolButtonList2[1].Add( oToolData );	
					}
				}
			}

			// Both modules have dictation at slot 2, and there the reset layout is the full list
			// with its blanks.
			for( int i = 0; i < dictationToolID.Length; i++ )
			{
				//口述
				oToolData = new ToolData();
				if( GUIResourceLib.Glossary.GetStringTrimAccesskey( dictationToolID[i] ) != GUIResourceLib.Glossary.GetString( 1939 ) )					//Blank
				{
					oToolData.ToolName = GUIResourceLib.Glossary.GetStringTrimAccesskey( dictationToolID[i] );
					oToolData.FileImageName = dictationImageFileList[i];
					oToolData.ItemOrder = (uint)i;
					//全リストstListAlldataへ、このボタン構造体を付ける。
					allToolButtonList[2].Add( oToolData );	
					//全リストstListAlldataへ、このボタン構造体を付ける。
					defaultToolButtonList[2].Add( oToolData );	
					//default2リストstListAlldataへ、このボタン構造体を付ける。
					defaultToolButtonList2[2].Add( oToolData );	
				}
				else
				{
					oToolData.ToolName = GUIResourceLib.Glossary.GetString( 1939 );
					oToolData.FileImageName = "";
					defaultToolButtonList[2].Add( oToolData );		
					defaultToolButtonList2[2].Add( oToolData );		
				}
			}

			// The remaining categories sit in different slots per module. Module 1 uses 3 for
			// dragonToolID, 4 for template, 5 for voice info and 6 for formatting; module 2 uses 3
			// for voice info and 4 for formatting.
			if( iModule_Id == 1 )
			{
				for( int i = 0; i < dragonToolID.Length; i++ )
				{
					//音声認識	
					oToolData = new ToolData();
					if( GUIResourceLib.Glossary.GetStringTrimAccesskey( dragonToolID[i] ) != GUIResourceLib.Glossary.GetString( 1939 ) )					//Blank
					{
						oToolData.ToolName = GUIResourceLib.Glossary.GetStringTrimAccesskey( dragonToolID[i] );
						oToolData.FileImageName = dragonImageFileList[i];
						oToolData.ItemOrder = (uint)i;
						//全リストstListAlldataへ、このボタン構造体を付ける。
						allToolButtonList[3].Add( oToolData );	
						//全リストstListAlldataへ、このボタン構造体を付ける。
						defaultToolButtonList[3].Add( oToolData );	
						//全リストstListAlldataへ、このボタン構造体を付ける。
						defaultToolButtonList2[3].Add( oToolData );	
					}
					else
					{
						oToolData.ToolName = GUIResourceLib.Glossary.GetString( 1939 );
						oToolData.FileImageName = "";
						defaultToolButtonList[3].Add( oToolData );	
						defaultToolButtonList2[3].Add( oToolData );		
					}
				}
				for( int j = 0; j < templateToolID.Length; j++ )
				{
					//テンプレート	
					oToolData = new ToolData();
					if( GUIResourceLib.Glossary.GetStringTrimAccesskey( templateToolID[j] ) != GUIResourceLib.Glossary.GetString( 1939 ) )					//Blank
					{
						oToolData.ToolName = GUIResourceLib.Glossary.GetStringTrimAccesskey( templateToolID[j] );
						oToolData.FileImageName = templateImageFileList[j];
						oToolData.ItemOrder = (uint)j;
						//全リストstListAlldataへ、このボタン構造体を付ける。
						allToolButtonList[4].Add( oToolData );	
						//全リストstListAlldataへ、このボタン構造体を付ける。
						defaultToolButtonList[4].Add( oToolData );	
						//全リストstListAlldataへ、このボタン構造体を付ける。
						defaultToolButtonList2[4].Add( oToolData );	
					}
					else
					{
						oToolData.ToolName = GUIResourceLib.Glossary.GetString( 1939 );
						oToolData.FileImageName = "";
						defaultToolButtonList[4].Add( oToolData );		
						defaultToolButtonList2[4].Add( oToolData );		
					}
				}
				// Module 1's voice info goes to slot 5, matching the fifth combo item added in the
				// constructor.
				for( int i = 0; i < voiceInfoToolID.Length; i++ )
				{
					//音声情報
					oToolData = new ToolData();
					if( GUIResourceLib.Glossary.GetStringTrimAccesskey( voiceInfoToolID[i] ) != GUIResourceLib.Glossary.GetString( 1939 ) )				//Blank
					{
						oToolData.ToolName = GUIResourceLib.Glossary.GetStringTrimAccesskey( voiceInfoToolID[i] );
						oToolData.FileImageName = voiceInfoImageFileList[i];
						oToolData.ItemOrder = (uint)i;
						//全リストstListAlldataへ、このボタン構造体を付ける。
						allToolButtonList[5].Add( oToolData );	
						//全リストstListAlldataへ、このボタン構造体を付ける。
						defaultToolButtonList[5].Add( oToolData );	
						//全リストstListAlldataへ、このボタン構造体を付ける。
						defaultToolButtonList2[5].Add( oToolData );	
					}
					else
					{
						oToolData.ToolName = GUIResourceLib.Glossary.GetString( 1939 );
						oToolData.FileImageName = "";
						defaultToolButtonList[5].Add( oToolData );		
						defaultToolButtonList2[5].Add( oToolData );		
					}
				}
				for( int i = 0; i < fontToolID.Length; i++ )
				{
					//フォント整形
					oToolData = new ToolData();
					if( GUIResourceLib.Glossary.GetStringTrimAccesskey( fontToolID[i] ) != GUIResourceLib.Glossary.GetString( 1939 ) )					//Blank
					{
						oToolData.ToolName = GUIResourceLib.Glossary.GetStringTrimAccesskey( fontToolID[i] );
						oToolData.FileImageName = fontImageFileList[i];
						oToolData.ItemOrder = (uint)i;
						//全リストstListAlldataへ、このボタン構造体を付ける。
						allToolButtonList[6].Add( oToolData );	
						//全リストstListAlldataへ、このボタン構造体を付ける。
						defaultToolButtonList[6].Add( oToolData );	
						//全リストstListAlldataへ、このボタン構造体を付ける。
						defaultToolButtonList2[6].Add( oToolData );	
					}
					else
					{
						oToolData.ToolName = GUIResourceLib.Glossary.GetString( 1939 );
						oToolData.FileImageName = "";
						defaultToolButtonList[6].Add( oToolData );
						defaultToolButtonList2[6].Add( oToolData );	
					}
				}
			}
			else if( iModule_Id == 2 )
			{
				// Module 2's voice info goes to slot 3, matching its fourth combo item.
				for( int i = 0; i < voiceInfoToolID.Length; i++ )
				{
					//音声情報
					oToolData = new ToolData();
					if( GUIResourceLib.Glossary.GetStringTrimAccesskey( voiceInfoToolID[i] ) != GUIResourceLib.Glossary.GetString( 1939 ) )				//Blank
					{
						oToolData.ToolName = GUIResourceLib.Glossary.GetStringTrimAccesskey( voiceInfoToolID[i] );
						oToolData.FileImageName = voiceInfoImageFileList[i];
						oToolData.ItemOrder = (uint)i;
						//全リストstListAlldataへ、このボタン構造体を付ける。
						allToolButtonList[3].Add( oToolData );	
						//全リストstListAlldataへ、このボタン構造体を付ける。
						defaultToolButtonList[3].Add( oToolData );	
						//全リストstListAlldataへ、このボタン構造体を付ける。
						defaultToolButtonList2[3].Add( oToolData );	
					}
					else
					{
						oToolData.ToolName = GUIResourceLib.Glossary.GetString( 1939 );
						oToolData.FileImageName = "";
						defaultToolButtonList[3].Add( oToolData );		
						defaultToolButtonList2[3].Add( oToolData );		
					}
				}
				for( int i = 0; i < fontToolID.Length; i++ )
				{
					//フォント整形
					oToolData = new ToolData();
					if( GUIResourceLib.Glossary.GetStringTrimAccesskey( fontToolID[i] ) != GUIResourceLib.Glossary.GetString( 1939 ) )					//Blank
					{
						oToolData.ToolName = GUIResourceLib.Glossary.GetStringTrimAccesskey( fontToolID[i] );
						oToolData.FileImageName = fontImageFileList[i];
						oToolData.ItemOrder = (uint)i;
						//全リストstListAlldataへ、このボタン構造体を付ける。
						allToolButtonList[4].Add( oToolData );	
						//全リストstListAlldataへ、このボタン構造体を付ける。
						defaultToolButtonList[4].Add( oToolData );	
						//全リストstListAlldataへ、このボタン構造体を付ける。
						defaultToolButtonList2[4].Add( oToolData );	
					}
					else
					{
						oToolData.ToolName = GUIResourceLib.Glossary.GetString( 1939 );
						oToolData.FileImageName = "";
						defaultToolButtonList[4].Add( oToolData );
						defaultToolButtonList2[4].Add( oToolData );	
					}
				}
			}



		}
		
		///<summary>
		///保存されている設定からツールバーの項目をセットする。
		/// </summary>
		private void Data_Format()
		{
			// Loads the saved layout. For each real button the stored position is copied into
			// ItemOrder, and each flag equal to 1 adds that button to its category's use list. The
			// method then sorts, shows the file toolbar with blank rows filling the gaps in
			// ItemOrder, and fills the available list. The enum casts index allToolButtonList by
			// insertion order, so this must run before anything reorders those lists; the ListSort
			// call comes only after the loading.
			if( iModule_Id == 1 )
			{
				// DMFileenum values 0, 1 and 2 are the positions of the three real file buttons as
				// ListSet added them.
				allToolButtonList[0][(int)DMFileenum.CopyToClipboard].ItemOrder = optionManagerVRE.clsTbFile.uiCopyToClipboardOrder;
				allToolButtonList[0][(int)DMFileenum.SendForCorrection].ItemOrder = optionManagerVRE.clsTbFile.uiSendForCorrectionOrder;
				allToolButtonList[0][(int)DMFileenum.Cancel].ItemOrder = optionManagerVRE.clsTbFile.uiCancelOrder;

				// A flag of 1 places the button. Any other value leaves it out of the use list,
				// though its ItemOrder has already been overwritten above.
				if( optionManagerVRE.clsTbFile.uiCopyToClipboard == 1 )
					useToolButtonList[0].Add(allToolButtonList[0][(int)DMFileenum.CopyToClipboard]);
				if( optionManagerVRE.clsTbFile.uiSendForCorrection == 1 )
					useToolButtonList[0].Add(allToolButtonList[0][(int)DMFileenum.SendForCorrection]);
				if( optionManagerVRE.clsTbFile.uiCancel == 1 )
					useToolButtonList[0].Add(allToolButtonList[0][(int)DMFileenum.Cancel]);

				// Positions are loaded for all eleven edit buttons before any flag is tested, so
				// unplaced buttons still carry a stored position.
				allToolButtonList[1][(int)DMEditenum.Undo].ItemOrder = optionManagerVRE.clsTbEdit.uiUndoOrder;
				allToolButtonList[1][(int)DMEditenum.Redo].ItemOrder = optionManagerVRE.clsTbEdit.uiRedoOrder;
				allToolButtonList[1][(int)DMEditenum.Cut].ItemOrder = optionManagerVRE.clsTbEdit.uiCutOrder;
				allToolButtonList[1][(int)DMEditenum.Copy].ItemOrder = optionManagerVRE.clsTbEdit.uiCopyOrder;
				allToolButtonList[1][(int)DMEditenum.Paste].ItemOrder = optionManagerVRE.clsTbEdit.uiPasteOrder;
				allToolButtonList[1][(int)DMEditenum.SelectPreviousWord].ItemOrder = optionManagerVRE.clsTbEdit.uiSelectPreviousWordOrder;
				allToolButtonList[1][(int)DMEditenum.SelectNextWord].ItemOrder = optionManagerVRE.clsTbEdit.uiSelectNextWordOrder;
				allToolButtonList[1][(int)DMEditenum.MoveCursorBackward].ItemOrder = optionManagerVRE.clsTbEdit.uiMoveCursorBackwardOrder;
				allToolButtonList[1][(int)DMEditenum.MoveCursorForward].ItemOrder = optionManagerVRE.clsTbEdit.uiMoveCursorForwardOrder;
				allToolButtonList[1][(int)DMEditenum.CapitalizeWord].ItemOrder = optionManagerVRE.clsTbEdit.uiCapitalizeWordOrder;
				allToolButtonList[1][(int)DMEditenum.CompoundWords].ItemOrder = optionManagerVRE.clsTbEdit.uiCompoundWordOrder;

				if( optionManagerVRE.clsTbEdit.uiUndo == 1 )
					useToolButtonList[1].Add(allToolButtonList[1][(int)DMEditenum.Undo]);
				if( optionManagerVRE.clsTbEdit.uiRedo == 1 )
					useToolButtonList[1].Add(allToolButtonList[1][(int)DMEditenum.Redo]);
				if( optionManagerVRE.clsTbEdit.uiCut == 1 )
					useToolButtonList[1].Add(allToolButtonList[1][(int)DMEditenum.Cut]);
				if( optionManagerVRE.clsTbEdit.uiCopy == 1 )
					useToolButtonList[1].Add(allToolButtonList[1][(int)DMEditenum.Copy]);
				if( optionManagerVRE.clsTbEdit.uiPaste == 1 )
					useToolButtonList[1].Add(allToolButtonList[1][(int)DMEditenum.Paste]);
				if( optionManagerVRE.clsTbEdit.uiSelectPreviousWord == 1 )
					useToolButtonList[1].Add(allToolButtonList[1][(int)DMEditenum.SelectPreviousWord]);
				if( optionManagerVRE.clsTbEdit.uiSelectNextWord == 1 )
					useToolButtonList[1].Add(allToolButtonList[1][(int)DMEditenum.SelectNextWord]);
				if( optionManagerVRE.clsTbEdit.uiMoveCursorBackward == 1 )
					useToolButtonList[1].Add(allToolButtonList[1][(int)DMEditenum.MoveCursorBackward]);
				if( optionManagerVRE.clsTbEdit.uiMoveCursorForward == 1 )
					useToolButtonList[1].Add(allToolButtonList[1][(int)DMEditenum.MoveCursorForward]);
				if( optionManagerVRE.clsTbEdit.uiCapitalizeWord == 1 )
					useToolButtonList[1].Add(allToolButtonList[1][(int)DMEditenum.CapitalizeWord]);
				if( optionManagerVRE.clsTbEdit.uiCompoundWord == 1 )
					useToolButtonList[1].Add(allToolButtonList[1][(int)DMEditenum.CompoundWords]);

				// Eight dictation positions are read, matching the eight real entries in slot 2.
				allToolButtonList[2][(int)DMDictationenum.Record].ItemOrder = optionManagerVRE.clsTbDictation.uiRecordOrder;
				allToolButtonList[2][(int)DMDictationenum.Home].ItemOrder = optionManagerVRE.clsTbDictation.uiHomeOrder;
				allToolButtonList[2][(int)DMDictationenum.Rewind].ItemOrder = optionManagerVRE.clsTbDictation.uiRewindOrder;
				allToolButtonList[2][(int)DMDictationenum.PlayStop].ItemOrder = optionManagerVRE.clsTbDictation.uiPlayStopOrder;
				allToolButtonList[2][(int)DMDictationenum.FastForward].ItemOrder = optionManagerVRE.clsTbDictation.uiFastForwardOrder;
				allToolButtonList[2][(int)DMDictationenum.End].ItemOrder = optionManagerVRE.clsTbDictation.uiEndOrder;
				allToolButtonList[2][(int)DMDictationenum.Volume].ItemOrder = optionManagerVRE.clsTbDictation.uiVolumeOrder;
				allToolButtonList[2][(int)DMDictationenum.Modes].ItemOrder = optionManagerVRE.clsTbDictation.uiModesOrder;

				if( optionManagerVRE.clsTbDictation.uiRecord == 1 )
					useToolButtonList[2].Add(allToolButtonList[2][(int)DMDictationenum.Record]);
				if( optionManagerVRE.clsTbDictation.uiHome == 1 )
					useToolButtonList[2].Add(allToolButtonList[2][(int)DMDictationenum.Home]);
				if( optionManagerVRE.clsTbDictation.uiRewind == 1 )
					useToolButtonList[2].Add(allToolButtonList[2][(int)DMDictationenum.Rewind]);
				if( optionManagerVRE.clsTbDictation.uiPlayStop == 1 )
					useToolButtonList[2].Add(allToolButtonList[2][(int)DMDictationenum.PlayStop]);
				if( optionManagerVRE.clsTbDictation.uiFastForward == 1 )
					useToolButtonList[2].Add(allToolButtonList[2][(int)DMDictationenum.FastForward]);
				if( optionManagerVRE.clsTbDictation.uiEnd == 1 )
					useToolButtonList[2].Add(allToolButtonList[2][(int)DMDictationenum.End]);
				if( optionManagerVRE.clsTbDictation.uiVolume == 1 )
					useToolButtonList[2].Add(allToolButtonList[2][(int)DMDictationenum.Volume]);
				if( optionManagerVRE.clsTbDictation.uiModes == 1 )
					useToolButtonList[2].Add(allToolButtonList[2][(int)DMDictationenum.Modes]);

				// The dragonToolID category gets fixed positions 0 to 5, and nothing is added to
				// its use list here, so that toolbar opens with no current buttons.
				allToolButtonList[3][(int)DMDragonenum.ShowCorrectionDialog].ItemOrder = 0;
				allToolButtonList[3][(int)DMDragonenum.ShowSpellDialog].ItemOrder = 1;
				allToolButtonList[3][(int)DMDragonenum.TrainWord].ItemOrder = 2;
				allToolButtonList[3][(int)DMDragonenum.AddNewWord].ItemOrder = 3;
				allToolButtonList[3][(int)DMDragonenum.StartDragonAudioSetupWizard].ItemOrder = 4;
				allToolButtonList[3][(int)DMDragonenum.CreateNewCommand].ItemOrder = 5;

				// Template positions and flags go to slot 4 and voice info to slot 5, following
				// module 1's slot layout.
				allToolButtonList[4][(int)DMTemplateenum.TemplateDocument].ItemOrder = optionManagerVRE.clsTbTemplate.uiTemplateDocumentOrder;
				allToolButtonList[4][(int)DMTemplateenum.PreviousField].ItemOrder = optionManagerVRE.clsTbTemplate.uiPreviousFieldOrder;
				allToolButtonList[4][(int)DMTemplateenum.NextField].ItemOrder = optionManagerVRE.clsTbTemplate.uiNextFieldOrder;
				allToolButtonList[4][(int)DMTemplateenum.ClearFieldDelimiters].ItemOrder = optionManagerVRE.clsTbTemplate.uiClearFieldDelimitersOrder;

				// Voice info positions for module 1 are read here; the flags that place these
				// buttons are tested below, after the template flags.
				allToolButtonList[5][(int)DMVoiceInfoenum.ChangePriority].ItemOrder = optionManagerVRE.clsTbVoiceInfo.uiPriorityOrder;
				allToolButtonList[5][(int)DMVoiceInfoenum.ShowInformationWindow].ItemOrder = optionManagerVRE.clsTbVoiceInfo.uiInformationOrder;
				allToolButtonList[5][(int)DMVoiceInfoenum.ShowEditJobData].ItemOrder = optionManagerVRE.clsTbVoiceInfo.uiEditJobDataOrder;

				if( optionManagerVRE.clsTbTemplate.uiTemplateDocument == 1 )
					useToolButtonList[4].Add(allToolButtonList[4][(int)DMTemplateenum.TemplateDocument]);
				if( optionManagerVRE.clsTbTemplate.uiPreviousField == 1 )
					useToolButtonList[4].Add(allToolButtonList[4][(int)DMTemplateenum.PreviousField]);
				if( optionManagerVRE.clsTbTemplate.uiNextField == 1 )
					useToolButtonList[4].Add(allToolButtonList[4][(int)DMTemplateenum.NextField]);
				if( optionManagerVRE.clsTbTemplate.uiClearFieldDelimiters == 1 )
					useToolButtonList[4].Add(allToolButtonList[4][(int)DMTemplateenum.ClearFieldDelimiters]);

				if( optionManagerVRE.clsTbVoiceInfo.uiPriority == 1 )
					useToolButtonList[5].Add(allToolButtonList[5][(int)DMVoiceInfoenum.ChangePriority]);
				if( optionManagerVRE.clsTbVoiceInfo.uiInformation == 1 )
					useToolButtonList[5].Add(allToolButtonList[5][(int)DMVoiceInfoenum.ShowInformationWindow]);
				if( optionManagerVRE.clsTbVoiceInfo.uiEditJobData == 1 )
					useToolButtonList[5].Add(allToolButtonList[5][(int)DMVoiceInfoenum.ShowEditJobData]);


				// For module 1, formatting goes to slot 6; module 2 reads the same fields into
				// slot 4.
				allToolButtonList[6][(int)Fontenum.FontName].ItemOrder = optionManagerVRE.clsTbFormatting.uiFontOrder;
				allToolButtonList[6][(int)Fontenum.FontSize].ItemOrder = optionManagerVRE.clsTbFormatting.uiFontSizeOrder;
				allToolButtonList[6][(int)Fontenum.Bold].ItemOrder = optionManagerVRE.clsTbFormatting.uiBoldOrder;
				allToolButtonList[6][(int)Fontenum.Italic].ItemOrder = optionManagerVRE.clsTbFormatting.uiItalicOrder;
				allToolButtonList[6][(int)Fontenum.Underline].ItemOrder = optionManagerVRE.clsTbFormatting.uiUnderlineOrder;
				allToolButtonList[6][(int)Fontenum.Color].ItemOrder = optionManagerVRE.clsTbFormatting.uiFontColorOrder;
				allToolButtonList[6][(int)Fontenum.LeftAlign].ItemOrder = optionManagerVRE.clsTbFormatting.uiAlignLeftOrder;
				allToolButtonList[6][(int)Fontenum.CentralAlign].ItemOrder = optionManagerVRE.clsTbFormatting.uiCenterOrder;
				allToolButtonList[6][(int)Fontenum.RightAlign].ItemOrder = optionManagerVRE.clsTbFormatting.uiAlignRightOrder;
				allToolButtonList[6][(int)Fontenum.Bullet].ItemOrder = optionManagerVRE.clsTbFormatting.uiBulletsOrder;

				if( optionManagerVRE.clsTbFormatting.uiFont == 1 )
					useToolButtonList[6].Add(allToolButtonList[6][(int)Fontenum.FontName]);
				if( optionManagerVRE.clsTbFormatting.uiFontSize == 1 )
					useToolButtonList[6].Add(allToolButtonList[6][(int)Fontenum.FontSize]);
				if( optionManagerVRE.clsTbFormatting.uiBold == 1 )
					useToolButtonList[6].Add(allToolButtonList[6][(int)Fontenum.Bold]);
				if( optionManagerVRE.clsTbFormatting.uiItalic == 1 )
					useToolButtonList[6].Add(allToolButtonList[6][(int)Fontenum.Italic]);
				if( optionManagerVRE.clsTbFormatting.uiUnderline == 1 )
					useToolButtonList[6].Add(allToolButtonList[6][(int)Fontenum.Underline]);
				if( optionManagerVRE.clsTbFormatting.uiFontColor == 1 )
					useToolButtonList[6].Add(allToolButtonList[6][(int)Fontenum.Color]);
				if( optionManagerVRE.clsTbFormatting.uiAlignLeft == 1 )
					useToolButtonList[6].Add(allToolButtonList[6][(int)Fontenum.LeftAlign]);
				if( optionManagerVRE.clsTbFormatting.uiCenter == 1 )
					useToolButtonList[6].Add(allToolButtonList[6][(int)Fontenum.CentralAlign]);
				if( optionManagerVRE.clsTbFormatting.uiAlignRight == 1 )
					useToolButtonList[6].Add(allToolButtonList[6][(int)Fontenum.RightAlign]);
				if( optionManagerVRE.clsTbFormatting.uiBullets == 1 )
					useToolButtonList[6].Add(allToolButtonList[6][(int)Fontenum.Bullet]);
			}
			else if( iModule_Id == 2 )
			{
				// Module 2's five real file buttons, indexed through TMFileenum, with the same
				// load pattern of positions first and flags second.
				allToolButtonList[0][(int)TMFileenum.CopyToClipboard].ItemOrder = optionManagerTCW.clsTbFile.uiCopyToClipboardOrder;
				allToolButtonList[0][(int)TMFileenum.Save].ItemOrder = optionManagerTCW.clsTbFile.uiSaveOrder;
				allToolButtonList[0][(int)TMFileenum.Print].ItemOrder = optionManagerTCW.clsTbFile.uiPrintOrder;
				allToolButtonList[0][(int)TMFileenum.PrintPreview].ItemOrder = optionManagerTCW.clsTbFile.uiPrintPreviewOrder;
				allToolButtonList[0][(int)TMFileenum.Cancel].ItemOrder = optionManagerTCW.clsTbFile.uiCancelOrder;

				if( optionManagerTCW.clsTbFile.uiCopyToClipboard == 1 )
					useToolButtonList[0].Add(allToolButtonList[0][(int)TMFileenum.CopyToClipboard]);
				if( optionManagerTCW.clsTbFile.uiSave == 1 )
					useToolButtonList[0].Add(allToolButtonList[0][(int)TMFileenum.Save]);
				if( optionManagerTCW.clsTbFile.uiPrint == 1 )
					useToolButtonList[0].Add(allToolButtonList[0][(int)TMFileenum.Print]);
				if( optionManagerTCW.clsTbFile.uiPrintPreview == 1 )
					useToolButtonList[0].Add(allToolButtonList[0][(int)TMFileenum.PrintPreview]);
				if( optionManagerTCW.clsTbFile.uiCancel == 1 )
					useToolButtonList[0].Add(allToolButtonList[0][(int)TMFileenum.Cancel]);

				allToolButtonList[1][(int)TMEditenum.Undo].ItemOrder = optionManagerTCW.clsTbEdit.uiUndoOrder;
				allToolButtonList[1][(int)TMEditenum.Redo].ItemOrder = optionManagerTCW.clsTbEdit.uiRedoOrder;
				allToolButtonList[1][(int)TMEditenum.Cut].ItemOrder = optionManagerTCW.clsTbEdit.uiCutOrder;
				allToolButtonList[1][(int)TMEditenum.Copy].ItemOrder = optionManagerTCW.clsTbEdit.uiCopyOrder;
				allToolButtonList[1][(int)TMEditenum.Paste].ItemOrder = optionManagerTCW.clsTbEdit.uiPasteOrder;
				allToolButtonList[1][(int)TMEditenum.Find].ItemOrder = optionManagerTCW.clsTbEdit.uiFindOrder;

				if( optionManagerTCW.clsTbEdit.uiUndo == 1 )
					useToolButtonList[1].Add(allToolButtonList[1][(int)TMEditenum.Undo]);
				if( optionManagerTCW.clsTbEdit.uiRedo == 1 )
					useToolButtonList[1].Add(allToolButtonList[1][(int)TMEditenum.Redo]);
				if( optionManagerTCW.clsTbEdit.uiCut == 1 )
					useToolButtonList[1].Add(allToolButtonList[1][(int)TMEditenum.Cut]);
				if( optionManagerTCW.clsTbEdit.uiCopy == 1 )
					useToolButtonList[1].Add(allToolButtonList[1][(int)TMEditenum.Copy]);
				if( optionManagerTCW.clsTbEdit.uiPaste == 1 )
					useToolButtonList[1].Add(allToolButtonList[1][(int)TMEditenum.Paste]);
				if( optionManagerTCW.clsTbEdit.uiFind == 1 )
					useToolButtonList[1].Add(allToolButtonList[1][(int)TMEditenum.Find]);

				allToolButtonList[2][(int)TMDictationenum.Home].ItemOrder = optionManagerTCW.clsTbDictation.uiHomeOrder;
				allToolButtonList[2][(int)TMDictationenum.Rewind].ItemOrder = optionManagerTCW.clsTbDictation.uiRewindOrder;
				allToolButtonList[2][(int)TMDictationenum.PlayStop].ItemOrder = optionManagerTCW.clsTbDictation.uiPlayStopOrder;
				allToolButtonList[2][(int)TMDictationenum.FastForward].ItemOrder = optionManagerTCW.clsTbDictation.uiFastForwardOrder;
				allToolButtonList[2][(int)TMDictationenum.End].ItemOrder = optionManagerTCW.clsTbDictation.uiEndOrder;
				allToolButtonList[2][(int)TMDictationenum.Volume].ItemOrder = optionManagerTCW.clsTbDictation.uiVolumeOrder;
				allToolButtonList[2][(int)TMDictationenum.Speed].ItemOrder = optionManagerTCW.clsTbDictation.uiSpeedOrder;
				allToolButtonList[2][(int)TMDictationenum.Tone].ItemOrder = optionManagerTCW.clsTbDictation.uiToneOrder;

				if( optionManagerTCW.clsTbDictation.uiHome == 1 )
					useToolButtonList[2].Add(allToolButtonList[2][(int)TMDictationenum.Home]);
				if( optionManagerTCW.clsTbDictation.uiRewind == 1 )
					useToolButtonList[2].Add(allToolButtonList[2][(int)TMDictationenum.Rewind]);
				if( optionManagerTCW.clsTbDictation.uiPlayStop == 1 )
					useToolButtonList[2].Add(allToolButtonList[2][(int)TMDictationenum.PlayStop]);
				if( optionManagerTCW.clsTbDictation.uiFastForward == 1 )
					useToolButtonList[2].Add(allToolButtonList[2][(int)TMDictationenum.FastForward]);
				if( optionManagerTCW.clsTbDictation.uiEnd == 1 )
					useToolButtonList[2].Add(allToolButtonList[2][(int)TMDictationenum.End]);
				if( optionManagerTCW.clsTbDictation.uiVolume == 1 )
					useToolButtonList[2].Add(allToolButtonList[2][(int)TMDictationenum.Volume]);
				if( optionManagerTCW.clsTbDictation.uiSpeed == 1 )
					useToolButtonList[2].Add(allToolButtonList[2][(int)TMDictationenum.Speed]);
				if( optionManagerTCW.clsTbDictation.uiTone == 1 )
					useToolButtonList[2].Add(allToolButtonList[2][(int)TMDictationenum.Tone]);
				// SelectSpeaker is added by its flag, but no stored position is loaded for it, so
				// it keeps the ItemOrder that ListSet gave it, 10.
				if( optionManagerTCW.clsTbDictation.uiSelectSpeaker == 1 )
					useToolButtonList[2].Add(allToolButtonList[2][(int)TMDictationenum.SelectSpeaker]);

				// Module 2's only voice info button, at slot 3.
				allToolButtonList[3][(int)TMVoiceInfoenum.ShowInformationWindow].ItemOrder = optionManagerTCW.clsTbVoiceInfo.uiInformationOrder;

				if( optionManagerTCW.clsTbVoiceInfo.uiInformation == 1 )
					useToolButtonList[3].Add(allToolButtonList[3][(int)TMVoiceInfoenum.ShowInformationWindow]);

				// Module 2's formatting lives in slot 4, indexed with the same Fontenum as module
				// 1.
				allToolButtonList[4][(int)Fontenum.FontName].ItemOrder = optionManagerTCW.clsTbFormatting.uiFontOrder;
				allToolButtonList[4][(int)Fontenum.FontSize].ItemOrder = optionManagerTCW.clsTbFormatting.uiFontSizeOrder;
				allToolButtonList[4][(int)Fontenum.Bold].ItemOrder = optionManagerTCW.clsTbFormatting.uiBoldOrder;
				allToolButtonList[4][(int)Fontenum.Italic].ItemOrder = optionManagerTCW.clsTbFormatting.uiItalicOrder;
				allToolButtonList[4][(int)Fontenum.Underline].ItemOrder = optionManagerTCW.clsTbFormatting.uiUnderlineOrder;
				allToolButtonList[4][(int)Fontenum.Color].ItemOrder = optionManagerTCW.clsTbFormatting.uiFontColorOrder;
				allToolButtonList[4][(int)Fontenum.LeftAlign].ItemOrder = optionManagerTCW.clsTbFormatting.uiAlignLeftOrder;
				allToolButtonList[4][(int)Fontenum.CentralAlign].ItemOrder = optionManagerTCW.clsTbFormatting.uiCenterOrder;
				allToolButtonList[4][(int)Fontenum.RightAlign].ItemOrder = optionManagerTCW.clsTbFormatting.uiAlignRightOrder;
				allToolButtonList[4][(int)Fontenum.Bullet].ItemOrder = optionManagerTCW.clsTbFormatting.uiBulletsOrder;

				if( optionManagerTCW.clsTbFormatting.uiFont == 1 )
					useToolButtonList[4].Add(allToolButtonList[4][(int)Fontenum.FontName]);
				if( optionManagerTCW.clsTbFormatting.uiFontSize == 1 )
					useToolButtonList[4].Add(allToolButtonList[4][(int)Fontenum.FontSize]);
				if( optionManagerTCW.clsTbFormatting.uiBold == 1 )
					useToolButtonList[4].Add(allToolButtonList[4][(int)Fontenum.Bold]);
				if( optionManagerTCW.clsTbFormatting.uiItalic == 1 )
					useToolButtonList[4].Add(allToolButtonList[4][(int)Fontenum.Italic]);
				if( optionManagerTCW.clsTbFormatting.uiUnderline == 1 )
					useToolButtonList[4].Add(allToolButtonList[4][(int)Fontenum.Underline]);
				if( optionManagerTCW.clsTbFormatting.uiFontColor == 1 )
					useToolButtonList[4].Add(allToolButtonList[4][(int)Fontenum.Color]);
				if( optionManagerTCW.clsTbFormatting.uiAlignLeft == 1 )
					useToolButtonList[4].Add(allToolButtonList[4][(int)Fontenum.LeftAlign]);
				if( optionManagerTCW.clsTbFormatting.uiCenter == 1 )
					useToolButtonList[4].Add(allToolButtonList[4][(int)Fontenum.CentralAlign]);
				if( optionManagerTCW.clsTbFormatting.uiAlignRight == 1 )
					useToolButtonList[4].Add(allToolButtonList[4][(int)Fontenum.RightAlign]);
				if( optionManagerTCW.clsTbFormatting.uiBullets == 1 )
					useToolButtonList[4].Add(allToolButtonList[4][(int)Fontenum.Bullet]);
			}



			//useToolButtonListのソートする
			ListSort();
			
			int iItemOrder = -1;
			int k;

			//リストの中からor条件のItemOrderを１プラスして重ならないようにする
			for( k = 0; k < useToolButtonList[index].Count; k++ )
			{
				if( useToolButtonList[index][k].ItemOrder == iItemOrder )
				{
					useToolButtonList[index][k].ItemOrder = useToolButtonList[index][k].ItemOrder + 1;
					iItemOrder = (int)useToolButtonList[index][k].ItemOrder;
				}
			}


			//追加したデータを表示する
			int j=0;
			// Rebuilds the rows from positions: j counts rows and i walks the sorted use list.
			// When the next button's ItemOrder equals j, the button is shown; otherwise a blank
			// row fills the gap and i steps back to try the same button again. Example: orders 0
			// and 2 give the rows Undo, Blank, Cut.
			for( int i = 0; i < useToolButtonList[index].Count; i++ )
			{
				// Stops once j passes the last button's ItemOrder. This ends the loop when
				// ItemOrder values repeat or fall, which would otherwise keep adding blank rows;
				// returning here also skips the CanUseFormat call below.
				if( j >= (int)(useToolButtonList[index][useToolButtonList[index].Count - 1].ItemOrder + 1) )		//表示したら脱出
				{
					return;
				}
				if( useToolButtonList[index][i].ItemOrder == j )
				{
					nowUseListView.Items.Add( useToolButtonList[index][i].ToolName, useToolButtonList[index][i].FileImageName );
				}
				else																				//ましになっていなかったら
				{
					nowUseListView.Items.Add( GUIResourceLib.Glossary.GetString( 1939 ) );		//Blank
					// Stepping i back re-tests the same button on the next row, after j has
					// advanced.
					i = i - 1;
				}
				j++;
			}
			
			// Fills the available list from the rows now shown, so buttons that are already placed
			// are left out.
			CanUseFormat();

		}
		
		
		/// <summary>
		/// デフォルト値に戻す
		/// </summary>
		public void ResetToolbar()
		{
			// Replaces the rows of the current toolbar with its preset from defaultToolButtonList2
			// and rebuilds the available list. It only changes the views; the use list and the
			// options follow only when CloseData runs afterwards, as resetButton_Click does.
			canUseListView.Items.Clear();
			nowUseListView.Items.Clear();
			// This blank row is thrown away when CanUseFormat clears the list at the end.
			canUseListView.Items.Add( GUIResourceLib.Glossary.GetString( 1939 ) );		//Blank

			for( int i = 0; i < defaultToolButtonList2[index].Count; i++ )
			{
				// Blank entries are added as text only, so the separator row shows no icon.
				if( defaultToolButtonList2[index][i].ToolName == GUIResourceLib.Glossary.GetString( 1939 ) )		//Blank
				{
					nowUseListView.Items.Add( defaultToolButtonList2[index][i].ToolName );
				}
				else
				{
					nowUseListView.Items.Add( defaultToolButtonList2[index][i].ToolName, defaultToolButtonList2[index][i].FileImageName );
				}
			}
			CanUseFormat();
		}


		/// <summary>
		/// 情報をソート
		/// </summary>
		public void ListSort()
		{
			// Sorts every catalog and use list with CompareToobar. The display loops treat list
			// position and ItemOrder as rising together. The slot counts are written out per
			// module, so a new category needs a line in both branches.
			if( iModule_Id == 1 )
			{
				//変数ソート用のクラス
				CompareToobar comp = new CompareToobar();
				allToolButtonList[0].Sort( comp );
				allToolButtonList[1].Sort( comp );
				allToolButtonList[2].Sort( comp );
				allToolButtonList[3].Sort( comp );
				allToolButtonList[4].Sort( comp );
				allToolButtonList[5].Sort( comp );
				allToolButtonList[6].Sort( comp );

				useToolButtonList[0].Sort( comp );
				useToolButtonList[1].Sort( comp );
				useToolButtonList[2].Sort( comp );
				useToolButtonList[3].Sort( comp );
				useToolButtonList[4].Sort( comp );
				useToolButtonList[5].Sort( comp );
				useToolButtonList[6].Sort( comp );
			}
			else if( iModule_Id == 2 )
			{
				//変数ソート用のクラス
				CompareToobar comp = new CompareToobar();
				allToolButtonList[0].Sort( comp );
				allToolButtonList[1].Sort( comp );
				allToolButtonList[2].Sort( comp );
				allToolButtonList[3].Sort( comp );
				allToolButtonList[4].Sort( comp );

				useToolButtonList[0].Sort( comp );
				useToolButtonList[1].Sort( comp );
				useToolButtonList[2].Sort( comp );
				useToolButtonList[3].Sort( comp );
				useToolButtonList[4].Sort( comp );
			}

		}

		/// <summary>
		/// ツールバーの切り替え
		/// </summary>
		/// <param name="selectNo">index番号セット</param>
		private void DisplayToolBarChange( int selectNo )
		{
			// Switches the dialog to toolbar selectNo. CloseData runs while index still names the
			// old toolbar and saves its rows; then index moves, both views are cleared and the new
			// toolbar's rows are rebuilt from its use list with the same gap-filling loop as
			// Data_Format. The use list is cleared afterwards because the rows are now the live
			// copy, and the next CloseData refills it.
			ListSort();											//モードが変わるときにソートする

			// This must come before index changes; afterwards, CloseData would overwrite the new
			// toolbar's use list with the old toolbar's rows.
			CloseData();				//シーケンスを挟んで使用リストに入れる

			//カレントのメニューを付ける
			index = selectNo;

			//表示クリアしてから、データ表示する。
			canUseListView.Items.Clear();
			// Both views are emptied so that rows from the previous toolbar cannot mix with the
			// new one.
			nowUseListView.Items.Clear();
			ListSort();

			//データを再現する
			int i = 0;
  			ListSort();
			// j walks the use list and i counts rows; a button whose ItemOrder is ahead of i gets
			// blank rows inserted before it.
			for( int j = 0; j < useToolButtonList[index].Count; j++ )
			{
				// Same stop rule as in Data_Format. Returning here also skips the CanUseFormat
				// call and the clear below.
				if( i >= (int)(useToolButtonList[index][useToolButtonList[index].Count - 1].ItemOrder + 1) )		//表示したら脱出
				{
					return;
				}

				if( useToolButtonList[index][j].ItemOrder == i )
				{
					nowUseListView.Items.Add( useToolButtonList[index][j].ToolName, useToolButtonList[index][j].FileImageName );
				}
				else																				//ましになっていなかったら
				{
					nowUseListView.Items.Add( GUIResourceLib.Glossary.GetString( 1939 ) );		//Blank
					j = j - 1;
				}
				i++;
			}

			CanUseFormat();
			// From here until the next CloseData, nowUseListView is the only record of this
			// toolbar's layout.
			useToolButtonList[index].Clear();
		}
		
		/// <summary>
		/// 現在のツールバーをリストから除いた数のものを「使用可能ボタン」へ
		/// </summary>
		private void CanUseFormat()
		{
			// Rebuilds canUseListView: one blank row first, then each real button of
			// defaultToolButtonList[index] whose name matches the text of no row in
			// nowUseListView. Blanks are never filtered out, so the user can add any number of
			// separators.
			canUseListView.Items.Clear();
			canUseListView.Items.Add( GUIResourceLib.Glossary.GetString( 1939 ) );		//Blank
			// Reset to true after each catalog entry, so that a match for one button does not hide
			// the buttons after it.
			bool available = true;

			//デフォルトで持っているツール
			for( int k = 0; k < defaultToolButtonList[index].Count; k++ )
			{
				if( defaultToolButtonList[index][k].ToolName != GUIResourceLib.Glossary.GetString( 1939 ) )		//Blank
				{
					//現在使われているツールかどうか判定する
					for( int j = 0; j < nowUseListView.Items.Count; j++ )
					{
						// The match is on display text, the same text that CloseData later uses to
						// find the button in allToolButtonList.
						if( defaultToolButtonList[index][k].ToolName == nowUseListView.Items[j].Text )
							{
							available = false;
							break;
						}
					}
					if( available == true )
					{
						canUseListView.Items.Add( defaultToolButtonList[index][k].ToolName, defaultToolButtonList[index][k].FileImageName );
					}
					available = true;
				}
			}
			
		}
		
		/// <summary>
		/// リストに入れ替えて要素を並び替える
		/// </summary>
		private void CloseData()
		{
			//シーケンスを挟んで使用リストに入れる
			ListSort();

			// Copies the rows of nowUseListView into useToolButtonList[index]. Each non-blank row
			// is found by name in allToolButtonList and given ItemOrder equal to its row number,
			// so blank rows become gaps: the rows Undo, Blank, Cut give orders 0 and 2. The
			// toolbar is then written to the option object through the matching *Set method and
			// Custom is raised; with no option object the method returns right after rebuilding
			// the list.
			useToolButtonList[index].Clear();
			for( int i = 0; i < nowUseListView.Items.Count; i++ )
			{
				// Blank rows are skipped but still count in i; that keeps them as gaps in the
				// stored positions.
				if( nowUseListView.Items[i].Text != GUIResourceLib.Glossary.GetString( 1939 ) )		//Blank
				{
					for( int j = 0; j < allToolButtonList[index].Count; j++ )
					{
						if( nowUseListView.Items[i].Text == allToolButtonList[index][j].ToolName )
						{
							// Data_Format assigns ItemOrder through the List indexer, which the
							// language allows only for a reference type. So this line changes the
							// catalog entry itself, and that same object is added to the use list.
							oToolData = allToolButtonList[index][j];
							oToolData.ItemOrder = (uint)i;
							useToolButtonList[index].Add( oToolData );
						}
					}
				}
			}



			//モードによって分離する
			if( iModule_Id == 1 )
			{
				// With no option object there is nothing to write, and Custom is not raised
				// either.
				if( optionManagerVRE == null )
					return;

				// The cases follow module 1's slot layout. Slot 3 has no case, so nothing is
				// written for it.
				switch( index )
				{
					case 0:					//ファイル
						FileSet();
						break;

					case 1:					//編集
						EditvrSet();
						break;

					case 2:				//口述
						DictationSet();
						break;

					case 4:				//テンプレート
						TemplateSet();
						break;
					case 5:				//音声情報
						VoiceInfoSet();
						break;

					case 6:					//フォント整形
						FontSet();
						break;
				}
			}
			else if( iModule_Id == 2 )
			{
				if( optionManagerTCW == null )
					return;

				// Module 2's slot layout: voice info at 3, formatting at 4.
				switch( index )
				{
					case 0							:					//ファイル
						FileSet();
						break;

					case 1							:				//編集
						EditvrSet();
						break;

					case 2						:			//口述
						DictationSet();
						break;

					case 3						:			//音声情報
						VoiceInfoSet();
						break;

					case 4							:					//フォント整形
						FontSet();
						break;
				}
			}

			// 現在の設定を反映させるためにボタン情報を更新する
			if( Custom != null )
			{
				// Raised after the write, so handlers see option values that match the rows now
				// shown.
				Custom( this, System.EventArgs.Empty );
			}
		}
		
		/// <summary>
		/// Writes the file toolbar from useToolButtonList[0] into the option object. All flags are
		/// cleared first; then each placed button whose name matches a glossary entry sets its flag
		/// to 1 and its order to ItemOrder. Clearing first is what drops buttons the user removed.
		/// The option object for iModule_Id must not be null.
		/// </summary>
		public void FileSet()
		{
			if( iModule_Id == 1 )
			{
				//初期化
				optionManagerVRE.clsTbFile.uiCopyToClipboard = 0;
				optionManagerVRE.clsTbFile.uiSendForCorrection = 0;
				optionManagerVRE.clsTbFile.uiFinished = 0;
				optionManagerVRE.clsTbFile.uiPending = 0;
				optionManagerVRE.clsTbFile.uiCancel = 0;
				//xmlへ現在セットされているボタンの名前とポジションをセットしなおす。
				for( int i = 0; i < useToolButtonList[0].Count; i++ )
				{
					// A button counts only when its name equals the glossary text of one of the
					// IDs below; the checks are independent ifs, so every matching branch runs.
					if( useToolButtonList[0][i].ToolName != GUIResourceLib.Glossary.GetStringTrimAccesskey( 1939 ) )		//Blank
					{
						if( useToolButtonList[0][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 2409 ) )
						{
							optionManagerVRE.clsTbFile.uiCopyToClipboard = 1;
							optionManagerVRE.clsTbFile.uiCopyToClipboardOrder = useToolButtonList[0][i].ItemOrder;
						}
						if( useToolButtonList[0][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3213 ) )
						{
							optionManagerVRE.clsTbFile.uiSendForCorrection = 1;
							optionManagerVRE.clsTbFile.uiSendForCorrectionOrder = useToolButtonList[0][i].ItemOrder;
						}
						if( useToolButtonList[0][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3214 ) )
						{
							optionManagerVRE.clsTbFile.uiFinished = 1;
							optionManagerVRE.clsTbFile.uiFinishedOrder = useToolButtonList[0][i].ItemOrder;
						}
						if( useToolButtonList[0][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3215 ) )
						{
							optionManagerVRE.clsTbFile.uiPending = 1;
							optionManagerVRE.clsTbFile.uiPendingOrder = useToolButtonList[0][i].ItemOrder;
						}
						if( useToolButtonList[0][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3216 ) )
						{
							optionManagerVRE.clsTbFile.uiCancel = 1;
							optionManagerVRE.clsTbFile.uiCancelOrder = useToolButtonList[0][i].ItemOrder;
						}
					}
				}
			}
			else if( iModule_Id == 2 )
			{
				//初期化
				optionManagerTCW.clsTbFile.uiCopyToClipboard = 0;
				optionManagerTCW.clsTbFile.uiSave = 0;
				optionManagerTCW.clsTbFile.uiFinished = 0;
				optionManagerTCW.clsTbFile.uiPending = 0;
				optionManagerTCW.clsTbFile.uiCancel = 0;
				optionManagerTCW.clsTbFile.uiPrint = 0;
				optionManagerTCW.clsTbFile.uiPrintPreview = 0;

				//xmlへ現在セットされているボタンの名前とポジションをセットしなおす。
				for( int i = 0; i < useToolButtonList[0].Count; i++ )
				{
					// Same matching for module 2. ItemOrder is the row number, blanks included,
					// which Data_Format reads back as the position.
					if( useToolButtonList[0][i].ToolName != GUIResourceLib.Glossary.GetStringTrimAccesskey( 1939 ) )		//Blank
					{
						if( useToolButtonList[0][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 2410 ) )
						{
							optionManagerTCW.clsTbFile.uiCopyToClipboard = 1;
							optionManagerTCW.clsTbFile.uiCopyToClipboardOrder = useToolButtonList[0][i].ItemOrder;
						}
						if( useToolButtonList[0][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 2257 ) )
						{
							optionManagerTCW.clsTbFile.uiSave = 1;
							optionManagerTCW.clsTbFile.uiSaveOrder = useToolButtonList[0][i].ItemOrder;
						}
						if( useToolButtonList[0][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3164 ) )
						{
							optionManagerTCW.clsTbFile.uiFinished = 1;
							optionManagerTCW.clsTbFile.uiFinishedOrder = useToolButtonList[0][i].ItemOrder;
						}
						if( useToolButtonList[0][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3165 ) )
						{
							optionManagerTCW.clsTbFile.uiPending = 1;
							optionManagerTCW.clsTbFile.uiPendingOrder = useToolButtonList[0][i].ItemOrder;
						}
						if( useToolButtonList[0][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3166 ) )
						{
							optionManagerTCW.clsTbFile.uiPrint = 1;
							optionManagerTCW.clsTbFile.uiPrintOrder = useToolButtonList[0][i].ItemOrder;
						}
						if( useToolButtonList[0][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 2258 ) )
						{
							optionManagerTCW.clsTbFile.uiPrintPreview = 1;
							optionManagerTCW.clsTbFile.uiPrintPreviewOrder = useToolButtonList[0][i].ItemOrder;
						}
						if( useToolButtonList[0][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3167 ) )
						{
							optionManagerTCW.clsTbFile.uiCancel = 1;
							optionManagerTCW.clsTbFile.uiCancelOrder = useToolButtonList[0][i].ItemOrder;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Same pattern as FileSet, for the edit toolbar in slot 1; the module 2 branch is tested
		/// first.
		/// </summary>
		private void EditvrSet()
		{
			// Every edit flag is cleared before the rows are matched, so a button absent from the
			// use list is stored as not shown.
			if( iModule_Id == 2 )
			{
				//初期化
				optionManagerTCW.clsTbEdit.uiFind = 0;
				optionManagerTCW.clsTbEdit.uiUndo = 0;
				optionManagerTCW.clsTbEdit.uiRedo = 0;
				optionManagerTCW.clsTbEdit.uiCut = 0;
				optionManagerTCW.clsTbEdit.uiCopy = 0;
				optionManagerTCW.clsTbEdit.uiPaste = 0;

				//xmlへ現在セットされているボタンの名前とポジションをセットしなおす。
				for( int i = 0; i < useToolButtonList[1].Count; i++ )
				{
					if( useToolButtonList[1][i].ToolName != GUIResourceLib.Glossary.GetStringTrimAccesskey( 1939 ) )		//Blank
					{
						if( useToolButtonList[1][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3218 ) )
						{
							optionManagerTCW.clsTbEdit.uiUndo = 1;
							optionManagerTCW.clsTbEdit.uiUndoOrder = useToolButtonList[1][i].ItemOrder;
						}
						if( useToolButtonList[1][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3219 ) )
						{
							optionManagerTCW.clsTbEdit.uiRedo = 1;
							optionManagerTCW.clsTbEdit.uiRedoOrder = useToolButtonList[1][i].ItemOrder;
						}
						if( useToolButtonList[1][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3220 ) )
						{
							optionManagerTCW.clsTbEdit.uiCut = 1;
							optionManagerTCW.clsTbEdit.uiCutOrder = useToolButtonList[1][i].ItemOrder;
						}
						if( useToolButtonList[1][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3221 ) )
						{
							optionManagerTCW.clsTbEdit.uiCopy = 1;
							optionManagerTCW.clsTbEdit.uiCopyOrder = useToolButtonList[1][i].ItemOrder;
						}
						if( useToolButtonList[1][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3222 ) )
						{
							optionManagerTCW.clsTbEdit.uiPaste = 1;
							optionManagerTCW.clsTbEdit.uiPasteOrder = useToolButtonList[1][i].ItemOrder;
						}
						if( useToolButtonList[1][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3174 ) )
						{
							optionManagerTCW.clsTbEdit.uiFind = 1;
							optionManagerTCW.clsTbEdit.uiFindOrder = useToolButtonList[1][i].ItemOrder;
						}
					}
				}
			}
			else if( iModule_Id == 1 )
			{
				//初期化
				optionManagerVRE.clsTbEdit.uiUndo = 0;
				optionManagerVRE.clsTbEdit.uiRedo = 0;
				optionManagerVRE.clsTbEdit.uiCut = 0;
				optionManagerVRE.clsTbEdit.uiCopy = 0;
				optionManagerVRE.clsTbEdit.uiPaste = 0;
				optionManagerVRE.clsTbEdit.uiSelectPreviousWord = 0;
				optionManagerVRE.clsTbEdit.uiSelectNextWord = 0;
				optionManagerVRE.clsTbEdit.uiMoveCursorBackward = 0;
				optionManagerVRE.clsTbEdit.uiMoveCursorForward = 0;
				optionManagerVRE.clsTbEdit.uiCapitalizeWord = 0;
				optionManagerVRE.clsTbEdit.uiCompoundWord = 0;

				//xmlへ現在セットされているボタンの名前とポジションをセットしなおす。
				for( int i = 0; i < useToolButtonList[1].Count; i++ )
				{
					if( useToolButtonList[1][i].ToolName != GUIResourceLib.Glossary.GetStringTrimAccesskey( 1939 ) )		//Blank
					{
						if( useToolButtonList[1][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3218 ) )
						{
							optionManagerVRE.clsTbEdit.uiUndo = 1;
							optionManagerVRE.clsTbEdit.uiUndoOrder = useToolButtonList[1][i].ItemOrder;
						}
						if( useToolButtonList[1][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3219 ) )
						{
							optionManagerVRE.clsTbEdit.uiRedo = 1;
							optionManagerVRE.clsTbEdit.uiRedoOrder = useToolButtonList[1][i].ItemOrder;
						}
						if( useToolButtonList[1][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3220 ) )
						{
							optionManagerVRE.clsTbEdit.uiCut = 1;
							optionManagerVRE.clsTbEdit.uiCutOrder = useToolButtonList[1][i].ItemOrder;
						}
						if( useToolButtonList[1][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3221 ) )
						{
							optionManagerVRE.clsTbEdit.uiCopy = 1;
							optionManagerVRE.clsTbEdit.uiCopyOrder = useToolButtonList[1][i].ItemOrder;
						}
						if( useToolButtonList[1][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3222 ) )
						{
							optionManagerVRE.clsTbEdit.uiPaste = 1;
							optionManagerVRE.clsTbEdit.uiPasteOrder = useToolButtonList[1][i].ItemOrder;
						}
						if( useToolButtonList[1][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3224 ) )
						{
							optionManagerVRE.clsTbEdit.uiSelectPreviousWord = 1;
							optionManagerVRE.clsTbEdit.uiSelectPreviousWordOrder = useToolButtonList[1][i].ItemOrder;
						}
						if( useToolButtonList[1][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3223 ) )
						{
							optionManagerVRE.clsTbEdit.uiSelectNextWord = 1;
							optionManagerVRE.clsTbEdit.uiSelectNextWordOrder = useToolButtonList[1][i].ItemOrder;
						}
						if( useToolButtonList[1][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3296 ) )
						{
							optionManagerVRE.clsTbEdit.uiMoveCursorBackward = 1;
							optionManagerVRE.clsTbEdit.uiMoveCursorBackwardOrder = useToolButtonList[1][i].ItemOrder;
						}
						if( useToolButtonList[1][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3297 ) )
						{
							optionManagerVRE.clsTbEdit.uiMoveCursorForward = 1;
							optionManagerVRE.clsTbEdit.uiMoveCursorForwardOrder = useToolButtonList[1][i].ItemOrder;
						}
						if( useToolButtonList[1][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3225 ) )
						{
							optionManagerVRE.clsTbEdit.uiCapitalizeWord = 1;
							optionManagerVRE.clsTbEdit.uiCapitalizeWordOrder = useToolButtonList[1][i].ItemOrder;
						}
						if( useToolButtonList[1][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3285 ) )
						{
							optionManagerVRE.clsTbEdit.uiCompoundWord = 1;
							optionManagerVRE.clsTbEdit.uiCompoundWordOrder = useToolButtonList[1][i].ItemOrder;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Same pattern for dictation in slot 2. The switch picks the option object, and any
		/// iModule_Id other than 1 or 2 writes nothing.
		/// </summary>
		public void DictationSet()
		{
			switch( iModule_Id )
			{
				case 1 :
				{
					//初期化
					optionManagerVRE.clsTbDictation.uiRecord = 0;
					optionManagerVRE.clsTbDictation.uiHome = 0;
					optionManagerVRE.clsTbDictation.uiRewind = 0;
					optionManagerVRE.clsTbDictation.uiPlayStop = 0;
					optionManagerVRE.clsTbDictation.uiFastForward = 0;
					optionManagerVRE.clsTbDictation.uiEnd = 0;
					optionManagerVRE.clsTbDictation.uiVolume = 0;
					optionManagerVRE.clsTbDictation.uiModes = 0;


					//xmlへ現在セットされているボタンの名前とポジションをセットしなおす。
					for( int i = 0; i < useToolButtonList[2].Count; i++ )
					{
						if( useToolButtonList[2][i].ToolName != GUIResourceLib.Glossary.GetStringTrimAccesskey( 1939 ) )		//Blank
						{
							if( useToolButtonList[2][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3236 ) )
							{
								optionManagerVRE.clsTbDictation.uiRecord = 1;
								optionManagerVRE.clsTbDictation.uiRecordOrder = useToolButtonList[2][i].ItemOrder;
							}
							if( useToolButtonList[2][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3238 ) )
							{
								optionManagerVRE.clsTbDictation.uiHome = 1;
								optionManagerVRE.clsTbDictation.uiHomeOrder = useToolButtonList[2][i].ItemOrder;
							}
							if( useToolButtonList[2][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3239 ) )
							{
								optionManagerVRE.clsTbDictation.uiRewind = 1;
								optionManagerVRE.clsTbDictation.uiRewindOrder = useToolButtonList[2][i].ItemOrder;
							}
							if( useToolButtonList[2][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3237 ) )
							{
								optionManagerVRE.clsTbDictation.uiPlayStop = 1;
								optionManagerVRE.clsTbDictation.uiPlayStopOrder = useToolButtonList[2][i].ItemOrder;
							}
							if( useToolButtonList[2][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3240 ) )
							{
								optionManagerVRE.clsTbDictation.uiFastForward = 1;
								optionManagerVRE.clsTbDictation.uiFastForwardOrder = useToolButtonList[2][i].ItemOrder;
							}
							if( useToolButtonList[2][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3241 ) )
							{
								optionManagerVRE.clsTbDictation.uiEnd = 1;
								optionManagerVRE.clsTbDictation.uiEndOrder = useToolButtonList[2][i].ItemOrder;
							}
							if( useToolButtonList[2][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3242 ) )
							{
								optionManagerVRE.clsTbDictation.uiVolume = 1;
								optionManagerVRE.clsTbDictation.uiVolumeOrder = useToolButtonList[2][i].ItemOrder;
							}
							if( useToolButtonList[2][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3289 ) )
							{
								optionManagerVRE.clsTbDictation.uiModes = 1;
								optionManagerVRE.clsTbDictation.uiModesOrder = useToolButtonList[2][i].ItemOrder;
							}
						}
					}
					break;
				}
				case 2 :
				{
					//初期化
					optionManagerTCW.clsTbDictation.uiHome = 0;
					optionManagerTCW.clsTbDictation.uiRewind = 0;
					optionManagerTCW.clsTbDictation.uiPlayStop = 0;
					optionManagerTCW.clsTbDictation.uiFastForward = 0;
					optionManagerTCW.clsTbDictation.uiEnd = 0;
					optionManagerTCW.clsTbDictation.uiVolume = 0;
					optionManagerTCW.clsTbDictation.uiSpeed = 0;
					optionManagerTCW.clsTbDictation.uiTone = 0;
					optionManagerTCW.clsTbDictation.uiSelectSpeaker = 0;


					//xmlへ現在セットされているボタンの名前とポジションをセットしなおす。
					for( int i = 0; i < useToolButtonList[2].Count; i++ )
					{
						if( useToolButtonList[2][i].ToolName != GUIResourceLib.Glossary.GetStringTrimAccesskey( 1939 ) )		//Blank
						{
							if( useToolButtonList[2][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3238 ) )
							{
								optionManagerTCW.clsTbDictation.uiHome = 1;
								optionManagerTCW.clsTbDictation.uiHomeOrder = useToolButtonList[2][i].ItemOrder;
							}
							if( useToolButtonList[2][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3239 ) )
							{
								optionManagerTCW.clsTbDictation.uiRewind = 1;
								optionManagerTCW.clsTbDictation.uiRewindOrder = useToolButtonList[2][i].ItemOrder;
							}
							if( useToolButtonList[2][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3237 ) )
							{
								optionManagerTCW.clsTbDictation.uiPlayStop = 1;
								optionManagerTCW.clsTbDictation.uiPlayStopOrder = useToolButtonList[2][i].ItemOrder;
							}
							if( useToolButtonList[2][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3240 ) )
							{
								optionManagerTCW.clsTbDictation.uiFastForward = 1;
								optionManagerTCW.clsTbDictation.uiFastForwardOrder = useToolButtonList[2][i].ItemOrder;
							}
							if( useToolButtonList[2][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3241 ) )
							{
								optionManagerTCW.clsTbDictation.uiEnd = 1;
								optionManagerTCW.clsTbDictation.uiEndOrder = useToolButtonList[2][i].ItemOrder;
							}
							if( useToolButtonList[2][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3189 ) )
							{
								optionManagerTCW.clsTbDictation.uiVolume = 1;
								optionManagerTCW.clsTbDictation.uiVolumeOrder = useToolButtonList[2][i].ItemOrder;
							}
							if( useToolButtonList[2][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3192 ) )
							{
								optionManagerTCW.clsTbDictation.uiSpeed = 1;
								optionManagerTCW.clsTbDictation.uiSpeedOrder = useToolButtonList[2][i].ItemOrder;
							}
							if( useToolButtonList[2][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3195 ) )
							{
								optionManagerTCW.clsTbDictation.uiTone = 1;
								optionManagerTCW.clsTbDictation.uiToneOrder = useToolButtonList[2][i].ItemOrder;
							}
							if( useToolButtonList[2][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3345 ) )
							{
								optionManagerTCW.clsTbDictation.uiSelectSpeaker = 1;
								optionManagerTCW.clsTbDictation.uiSelectSpeakerOrder = useToolButtonList[2][i].ItemOrder;
							}
						}
					}
					break;
				}
			}
		}
		
		/// <summary>
		/// Writes slot 4 into module 1's template options. The loop uses optionManagerVRE whatever
		/// the module; CloseData and closeButton_Click_1 call this method only when iModule_Id is
		/// 1.
		/// </summary>
		public void TemplateSet()
		{
			if( iModule_Id == 1 )
			{
				//初期化
				optionManagerVRE.clsTbTemplate.uiTemplateDocument = 0;
				optionManagerVRE.clsTbTemplate.uiPreviousField = 0;
				optionManagerVRE.clsTbTemplate.uiNextField = 0;
				optionManagerVRE.clsTbTemplate.uiClearFieldDelimiters = 0;
			}

			//xmlへ現在セットされているボタンの名前とポジションをセットしなおす。
			for( int i = 0; i < useToolButtonList[4].Count; i++ )
			{
				// The template buttons are matched by the glossary text of the four templateToolID
				// entries.
				if( useToolButtonList[4][i].ToolName != GUIResourceLib.Glossary.GetStringTrimAccesskey( 1939 ) )		//Blank
				{
					if( useToolButtonList[4][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3308 ) )
					{
						optionManagerVRE.clsTbTemplate.uiTemplateDocument = 1;
						optionManagerVRE.clsTbTemplate.uiTemplateDocumentOrder = useToolButtonList[4][i].ItemOrder;
					}
					if( useToolButtonList[4][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3283 ) )
					{
						optionManagerVRE.clsTbTemplate.uiPreviousField = 1;
						optionManagerVRE.clsTbTemplate.uiPreviousFieldOrder = useToolButtonList[4][i].ItemOrder;
					}
					if( useToolButtonList[4][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3282 ) )
					{
						optionManagerVRE.clsTbTemplate.uiNextField = 1;
						optionManagerVRE.clsTbTemplate.uiNextFieldOrder = useToolButtonList[4][i].ItemOrder;
					}
					if( useToolButtonList[4][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3284 ) )
					{
						optionManagerVRE.clsTbTemplate.uiClearFieldDelimiters = 1;
						optionManagerVRE.clsTbTemplate.uiClearFieldDelimitersOrder = useToolButtonList[4][i].ItemOrder;
					}
				}
			}
		}
		
		/// <summary>
		/// Voice info lives in slot 5 for module 1 and slot 3 for module 2, so each case reads a
		/// different use list.
		/// </summary>
		private void VoiceInfoSet()
		{
			switch( iModule_Id )
			{
				case 1 :
				{
					//初期化
					optionManagerVRE.clsTbVoiceInfo.uiPriority = 0;
					optionManagerVRE.clsTbVoiceInfo.uiEditJobData = 0;
					optionManagerVRE.clsTbVoiceInfo.uiInformation = 0;

					//xmlへ現在セットされているボタンの名前とポジションをセットしなおす。
					for( int i = 0; i < useToolButtonList[5].Count; i++ )
					{
						if( useToolButtonList[5][i].ToolName != GUIResourceLib.Glossary.GetStringTrimAccesskey( 1939 ) )		//Blank
						{
							if( useToolButtonList[5][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3252 ) )
							{
								optionManagerVRE.clsTbVoiceInfo.uiPriority = 1;
								optionManagerVRE.clsTbVoiceInfo.uiPriorityOrder = useToolButtonList[5][i].ItemOrder;
							}
							if( useToolButtonList[5][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3255 ) )
							{
								optionManagerVRE.clsTbVoiceInfo.uiInformation = 1;
								optionManagerVRE.clsTbVoiceInfo.uiInformationOrder = useToolButtonList[5][i].ItemOrder;
							}
							if( useToolButtonList[5][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3256 ) )
							{
								optionManagerVRE.clsTbVoiceInfo.uiEditJobData = 1;
								optionManagerVRE.clsTbVoiceInfo.uiEditJobDataOrder = useToolButtonList[5][i].ItemOrder;
							}
						}
					}
					break;
				}
				case 2 :
				{
					//初期化
					optionManagerTCW.clsTbVoiceInfo.uiInformation = 0;

					//xmlへ現在セットされているボタンの名前とポジションをセットしなおす。
					for( int i = 0; i < useToolButtonList[3].Count; i++ )
					{
						// Module 2 has one voice info button, so a single name test covers the
						// list.
						if( useToolButtonList[3][i].ToolName != GUIResourceLib.Glossary.GetStringTrimAccesskey( 1939 ) )		//Blank
						{
							if( useToolButtonList[3][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3199 ) )
							{
								optionManagerTCW.clsTbVoiceInfo.uiInformation = 1;
								optionManagerTCW.clsTbVoiceInfo.uiInformationOrder = useToolButtonList[3][i].ItemOrder;
							}
						}
					}
					break;
				}
			}
		}
		
		/// <summary>
		/// Formatting lives in slot 6 for module 1 and slot 4 for module 2. closeButton_Click_1
		/// does not call this method, so formatting is written only when CloseData runs with index
		/// on that slot, which happens after every change there.
		/// </summary>
		private void FontSet()
		{
			switch( iModule_Id )
			{
				case 1 :
				{
					//初期化
					optionManagerVRE.clsTbFormatting.uiFont = 0;
					optionManagerVRE.clsTbFormatting.uiFontSize = 0;
					optionManagerVRE.clsTbFormatting.uiBold = 0;
					optionManagerVRE.clsTbFormatting.uiItalic = 0;
					optionManagerVRE.clsTbFormatting.uiUnderline = 0;
					optionManagerVRE.clsTbFormatting.uiFontColor = 0;
					optionManagerVRE.clsTbFormatting.uiAlignLeft = 0;
					optionManagerVRE.clsTbFormatting.uiCenter = 0;
					optionManagerVRE.clsTbFormatting.uiAlignRight = 0;
					optionManagerVRE.clsTbFormatting.uiBullets = 0;

					//xmlへ現在セットされているボタンの名前とポジションをセットしなおす。
					for( int i = 0; i < useToolButtonList[6].Count; i++ )
					{
						if( useToolButtonList[6][i].ToolName != GUIResourceLib.Glossary.GetStringTrimAccesskey( 1939 ) )		//Blank
						{
							if( useToolButtonList[6][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3259 ) )
							{
								optionManagerVRE.clsTbFormatting.uiFont = 1;
								optionManagerVRE.clsTbFormatting.uiFontOrder = useToolButtonList[6][i].ItemOrder;
							}
							if( useToolButtonList[6][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3260 ) )
							{
								optionManagerVRE.clsTbFormatting.uiFontSize = 1;
								optionManagerVRE.clsTbFormatting.uiFontSizeOrder = useToolButtonList[6][i].ItemOrder;
							}
							if( useToolButtonList[6][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3261 ) )
							{
								optionManagerVRE.clsTbFormatting.uiBold = 1;
								optionManagerVRE.clsTbFormatting.uiBoldOrder = useToolButtonList[6][i].ItemOrder;
							}
							if( useToolButtonList[6][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3262 ) )
							{
								optionManagerVRE.clsTbFormatting.uiItalic = 1;
								optionManagerVRE.clsTbFormatting.uiItalicOrder = useToolButtonList[6][i].ItemOrder;
							}
							if( useToolButtonList[6][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3263 ) )
							{
								optionManagerVRE.clsTbFormatting.uiUnderline = 1;
								optionManagerVRE.clsTbFormatting.uiUnderlineOrder = useToolButtonList[6][i].ItemOrder;
							}
							if( useToolButtonList[6][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3268 ) )
							{
								optionManagerVRE.clsTbFormatting.uiFontColor = 1;
								optionManagerVRE.clsTbFormatting.uiFontColorOrder = useToolButtonList[6][i].ItemOrder;
							}
							if( useToolButtonList[6][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3264 ) )
							{
								optionManagerVRE.clsTbFormatting.uiAlignLeft = 1;
								optionManagerVRE.clsTbFormatting.uiAlignLeftOrder = useToolButtonList[6][i].ItemOrder;
							}
							if( useToolButtonList[6][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3265 ) )
							{
								optionManagerVRE.clsTbFormatting.uiCenter = 1;
								optionManagerVRE.clsTbFormatting.uiCenterOrder = useToolButtonList[6][i].ItemOrder;
							}
							if( useToolButtonList[6][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3266 ) )
							{
								optionManagerVRE.clsTbFormatting.uiAlignRight = 1;
								optionManagerVRE.clsTbFormatting.uiAlignRightOrder = useToolButtonList[6][i].ItemOrder;
							}
							if( useToolButtonList[6][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3267 ) )
							{
								optionManagerVRE.clsTbFormatting.uiBullets = 1;
								optionManagerVRE.clsTbFormatting.uiBulletsOrder = useToolButtonList[6][i].ItemOrder;
							}
						}
					}
					break;
				}

				case 2 :
				{
					//初期化
					optionManagerTCW.clsTbFormatting.uiFont = 0;
					optionManagerTCW.clsTbFormatting.uiFontSize = 0;
					optionManagerTCW.clsTbFormatting.uiBold = 0;
					optionManagerTCW.clsTbFormatting.uiItalic = 0;
					optionManagerTCW.clsTbFormatting.uiUnderline = 0;
					optionManagerTCW.clsTbFormatting.uiFontColor = 0;
					optionManagerTCW.clsTbFormatting.uiAlignLeft = 0;
					optionManagerTCW.clsTbFormatting.uiCenter = 0;
					optionManagerTCW.clsTbFormatting.uiAlignRight = 0;
					optionManagerTCW.clsTbFormatting.uiBullets = 0;

					//xmlへ現在セットされているボタンの名前とポジションをセットしなおす。
					for( int i = 0; i < useToolButtonList[4].Count; i++ )
					{
						if( useToolButtonList[4][i].ToolName != GUIResourceLib.Glossary.GetStringTrimAccesskey( 1939 ) )		//Blank
						{
							if( useToolButtonList[4][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3259 ) )
							{
								optionManagerTCW.clsTbFormatting.uiFont = 1;
								optionManagerTCW.clsTbFormatting.uiFontOrder = useToolButtonList[4][i].ItemOrder;
							}
							if( useToolButtonList[4][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3260 ) )
							{
								optionManagerTCW.clsTbFormatting.uiFontSize = 1;
								optionManagerTCW.clsTbFormatting.uiFontSizeOrder = useToolButtonList[4][i].ItemOrder;
							}
							if( useToolButtonList[4][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3261 ) )
							{
								optionManagerTCW.clsTbFormatting.uiBold = 1;
								optionManagerTCW.clsTbFormatting.uiBoldOrder = useToolButtonList[4][i].ItemOrder;
							}
							if( useToolButtonList[4][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3262 ) )
							{
								optionManagerTCW.clsTbFormatting.uiItalic = 1;
								optionManagerTCW.clsTbFormatting.uiItalicOrder = useToolButtonList[4][i].ItemOrder;
							}
							if( useToolButtonList[4][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3263 ) )
							{
								optionManagerTCW.clsTbFormatting.uiUnderline = 1;
								optionManagerTCW.clsTbFormatting.uiUnderlineOrder = useToolButtonList[4][i].ItemOrder;
							}
							if( useToolButtonList[4][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3268 ) )
							{
								optionManagerTCW.clsTbFormatting.uiFontColor = 1;
								optionManagerTCW.clsTbFormatting.uiFontColorOrder = useToolButtonList[4][i].ItemOrder;
							}
							if( useToolButtonList[4][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3264 ) )
							{
								optionManagerTCW.clsTbFormatting.uiAlignLeft = 1;
								optionManagerTCW.clsTbFormatting.uiAlignLeftOrder = useToolButtonList[4][i].ItemOrder;
							}
							if( useToolButtonList[4][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3265 ) )
							{
								optionManagerTCW.clsTbFormatting.uiCenter = 1;
								optionManagerTCW.clsTbFormatting.uiCenterOrder = useToolButtonList[4][i].ItemOrder;
							}
							if( useToolButtonList[4][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3266 ) )
							{
								optionManagerTCW.clsTbFormatting.uiAlignRight = 1;
								optionManagerTCW.clsTbFormatting.uiAlignRightOrder = useToolButtonList[4][i].ItemOrder;
							}
							if( useToolButtonList[4][i].ToolName == GUIResourceLib.Glossary.GetStringTrimAccesskey( 3267 ) )
							{
								optionManagerTCW.clsTbFormatting.uiBullets = 1;
								optionManagerTCW.clsTbFormatting.uiBulletsOrder = useToolButtonList[4][i].ItemOrder;
							}
						}
					}
					break;
				}
			}
		}
		
		/// <summary>
		/// Saves the current toolbar through CloseData. If options exist, it then rewrites file,
		/// edit, voice info and dictation, plus template for module 1, from their use lists, and
		/// closes the form. The use lists of toolbars the user left were rebuilt when they were
		/// left; the others still hold what Data_Format loaded.
		/// </summary>
		private void closeButton_Click_1(object sender, System.EventArgs e)
		{
			CloseData();
			// Without an option object there is nothing to write, so the dialog just closes.
			if( ( iModule_Id == 1 && optionManagerVRE == null ) || ( iModule_Id == 2 && optionManagerTCW == null ) )
			{
				this.Close();
				return;
			}
			// Each call clears its category's flags and sets them again from the use list, so
			// repeating a write that CloseData already made stores the same values.
			FileSet();
			EditvrSet();
			VoiceInfoSet();
			DictationSet();
			if( iModule_Id == 1 )
			{
				TemplateSet();
			}
			this.Close();
		}

		/// <summary>
		/// Moves the selected available button into the rows, above the selected row if there is
		/// one and otherwise at the end. It then removes the button from the available list and
		/// stores the change with CloseData. A blank is inserted as a plain text row and stays
		/// available. Both ListViews have MultiSelect off, so the loop handles at most one item.
		/// </summary>
		private void addButton_Click_1(object sender, System.EventArgs e)
		{
			//選択されたリストをnowUseに入れて行く

			//途中Blankをどうするか。需要判断地点。
			int j = 0, t = 0;
			foreach( ListViewItem item in canUseListView.SelectedItems )
			{
				// j finds the item's row, so that the selection can be restored at the same place
				// after removal; the loop bound stops j at the last row even when there is no
				// match.
				j = 0;
				//Blank判断材料
				while( j < canUseListView.Items.Count - 1 )
				{
					if( item.Text == canUseListView.Items[j].Text )
					{
						break;
					}
					j++;
				}
				//Blankを除いてコピーする。
				if( item.Text != GUIResourceLib.Glossary.GetString( 1939 ) )		//Blank
				{
					// t scans the catalog for the button with this name, to get its image key.
					t = 0;
					//Blankを除いている作業
					while( t < allToolButtonList[index].Count )
					{
						if( item.Text == allToolButtonList[index][t].ToolName )
						{
							if( nowUseListView.SelectedItems.Count != 0 )
							{
								// Insert puts the new row at the selected row's index and pushes
								// the selected row down by one, so SelectedItems[0].Index - 1 is
								// the new row.
								nowUseListView.Items.Insert( nowUseListView.SelectedItems[0].Index, allToolButtonList[index][t].ToolName );
								nowUseListView.Items[nowUseListView.SelectedItems[0].Index - 1].ImageKey = allToolButtonList[index][t].FileImageName;
								nowUseListView.Items[nowUseListView.SelectedItems[0].Index].Selected = true;
								nowUseListView.EnsureVisible( nowUseListView.SelectedItems[0].Index );
							}
							else
							{
								nowUseListView.Items.Add( allToolButtonList[index][t].ToolName, allToolButtonList[index][t].FileImageName );
								nowUseListView.Items[nowUseListView.Items.Count - 1].Selected = true;
								nowUseListView.EnsureVisible( nowUseListView.Items.Count - 1 );
							}
							canUseListView.Items.Remove(item);
						}
						t++;
					}
				}
				else
				{
					// A blank is inserted as text with no image and is not removed from the
					// available list.
					if( nowUseListView.SelectedItems.Count != 0 )
					{
						nowUseListView.Items.Insert( nowUseListView.SelectedItems[0].Index, item.Text );
					}
					else
					{
						nowUseListView.Items.Add( item.Text );
					}

				}
				//リストで消えた選択状態といまフォーカスされているとこに持っていきたい
				if( j <= canUseListView.Items.Count - 1 )
				{
					// Keeps the selection at the same position in the available list after the
					// removal.
					canUseListView.Items[j].Selected = true;
					canUseListView.Items[j].Focused = true;
				}
				else if( j == 0 )
				{
					canUseListView.Items[j].Selected = true;
					canUseListView.Items[j].Focused = true;
				}
				else
				{
					// Reached when the last row was removed. With rows Blank, A, B and B added, j
					// is 2, two rows remain, and row 1 (A) is selected.
					canUseListView.Items[j - 1].Selected = true;
					canUseListView.Items[j - 1].Focused = true;
				}
				// Gives focus back to the available list, so repeated adds need no extra click.
				canUseListView.Select();
			}
			// Stores the new rows in the use list and the options.
			CloseData();
		}

		/// <summary>
		/// Removes the selected row. A real button reappears in the available list through
		/// CanUseFormat, while a deleted blank leaves that list unchanged. The selection then moves
		/// to the row now at the removed position, or to the last row if the removed one was last,
		/// and the matching available entry is selected.
		/// </summary>
		private void deleteButton_Click_1(object sender, System.EventArgs e)
		{
			//選択された現在の設定からのデータを削除
			int j=0;
			foreach( ListViewItem item in nowUseListView.SelectedItems )
			{
				j = 0;
				// j is the first row with the same text, so for a blank it is the first blank row,
				// not necessarily the one being removed.
				while( j < nowUseListView.Items.Count - 1 )
				{
					if( item.Text == nowUseListView.Items[j].Text )
					{
						break;
					}
					j++;
				}
				nowUseListView.Items.Remove( item );
				// Only a real button changes the available list; blanks are always offered there
				// anyway.
				if( item.Text != GUIResourceLib.Glossary.GetString( 1939 ) )		//Blank
				{
					CanUseFormat();
				}
				if( nowUseListView.Items.Count != 0 )
				{
					if( j < nowUseListView.Items.Count )
					{
						nowUseListView.Items[j].Selected = true;
						nowUseListView.Items[j].Focused = true;
					}
					else
					{
						// Removing the last row leaves j equal to Count, so the new last row, j -
						// 1, is selected.
						nowUseListView.Items[j-1].Selected = true;
						nowUseListView.Items[j-1].Focused = true;

					}
					nowUseListView.Select();
				}
				//選択していたものが選択状態になるように
				for( int i = 0; i < canUseListView.Items.Count; i++ )
				{
					// The match is on text, so after deleting a blank this selects the blank at
					// the top of the available list.
					if( canUseListView.Items[i].Text == item.Text )
					{
						canUseListView.Items[i].Selected = true;
						canUseListView.EnsureVisible( i );
					}
				}
			}
			CloseData();
		}

		/// <summary>
		/// Swaps the selected row's text and icon with the row above, moves the selection up and
		/// stores the order with CloseData. Rows keep their ListViewItem objects; only their text
		/// and image key move. On the top row nothing happens.
		/// </summary>
		private void upButton_Click_1(object sender, System.EventArgs e)
		{
			if( nowUseListView.SelectedItems.Count == 0 )
			{
				return;
			}
			// This local hides the index field; CloseData still reads the field, which is the
			// current toolbar.
			int index = nowUseListView.SelectedItems[0].Index;
			if( index == -1 )
			{
				return;
			}
			if( index != 0 )
			{
				// The clones keep the original text and key, because the first pair of assignments
				// overwrites one of the two rows.
				ListViewItem header = (ListViewItem)(nowUseListView.Items[index].Clone());
				ListViewItem target = (ListViewItem)(nowUseListView.Items[index - 1].Clone());
				nowUseListView.Items[index - 1].Text = header.Text;
				nowUseListView.Items[index - 1].ImageKey = header.ImageKey;
				nowUseListView.Items[index].Text = target.Text;
				nowUseListView.Items[index].ImageKey = target.ImageKey;
				nowUseListView.Items[index - 1].Selected = true;
				nowUseListView.Items[index - 1].Focused = true;
				if( index - 1 >= 0 )
				{
					nowUseListView.EnsureVisible( index - 1 );
				}
				CloseData();
			}
		}

		/// <summary>
		/// Mirror of upButton for the row below. The bottom row does not move, and CloseData runs
		/// even when nothing moved.
		/// </summary>
		private void downButton_Click_1(object sender, System.EventArgs e)
		{
			if( nowUseListView.SelectedItems.Count == 0 )
			{
				return;
			}
			int index = nowUseListView.SelectedItems[0].Index;
			if( index == -1 )
			{
				return;
			}
			// index is the selected row. The swap happens only when a row exists below it, that is
			// when index < Count - 1.
			if( index != nowUseListView.Items.Count - 1 )
			{
				ListViewItem header = (ListViewItem)(nowUseListView.Items[index].Clone());
				ListViewItem target = (ListViewItem)(nowUseListView.Items[index + 1].Clone());
				nowUseListView.Items[index + 1].Text = header.Text;
				nowUseListView.Items[index + 1].ImageKey = header.ImageKey;
				nowUseListView.Items[index].Text = target.Text;
				nowUseListView.Items[index].ImageKey = target.ImageKey;
				nowUseListView.Items[index + 1].Selected = true;
				nowUseListView.Items[index + 1].Focused = true;
				if( index + 1 <= nowUseListView.Items.Count - 1 )
				{
					nowUseListView.EnsureVisible( index + 1 );
				}
			}

			CloseData();
		}

		/// <summary>
		/// Shows the preset rows; CloseData then stores them to the use list and the options. The
		/// reset applies to the current toolbar only.
		/// </summary>
		private void resetButton_Click(object sender, System.EventArgs e)
		{
			//デフォルト値を入れる場所現在の設定へ
			ResetToolbar();
			CloseData();
		}

		/// <summary>
		/// Clears the use list of the toolbar being left, then switches. CloseData inside
		/// DisplayToolBarChange refills that list from the rows before index changes, so the rows
		/// still on screen are what gets saved.
		/// </summary>
		private void _cmbToolBarName_SelectedIndexChanged_1(object sender, System.EventArgs e)
		{
			//現在のツールバーを変更する
			useToolButtonList[index].Clear();

			DisplayToolBarChange( _cmbToolBarName.SelectedIndex );
		}
		
		/// <summary>
		/// Disposes the designer container, which owns iconImageList, then lets the form dispose
		/// itself.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// Designer layout: creates the controls, loads iconImageList from the form's resources and
		/// names each image by index so that ImageKey strings can find them, and wires the Click
		/// and SelectedIndexChanged handlers. The placeholder button texts set here are replaced by
		/// glossary strings in the constructor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( ToolbarCustomization ) );
			this.IconSizeLabel = new System.Windows.Forms.Label();
			this.IconSizeCombo = new System.Windows.Forms.ComboBox();
			this.selectToolLabel = new System.Windows.Forms.Label();
			this._cmbToolBarName = new System.Windows.Forms.ComboBox();
			this.nowUseCommentLabel = new System.Windows.Forms.Label();
			this.canUseCommnetLabel = new System.Windows.Forms.Label();
			this.upButton = new System.Windows.Forms.Button();
			this.downButton = new System.Windows.Forms.Button();
			this.resetButton = new System.Windows.Forms.Button();
			this.closeButton = new System.Windows.Forms.Button();
			this.nowUseListView = new System.Windows.Forms.ListView();
			this.iconImageList = new System.Windows.Forms.ImageList( this.components );
			this.deleteButton = new System.Windows.Forms.Button();
			this.addButton = new System.Windows.Forms.Button();
			this.canUseListView = new System.Windows.Forms.ListView();
			this.SuspendLayout();
			// 
			// IconSizeLabel
			// 
			this.IconSizeLabel.Font = new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.IconSizeLabel.Location = new System.Drawing.Point( 11, 286 );
			this.IconSizeLabel.Name = "IconSizeLabel";
			this.IconSizeLabel.Size = new System.Drawing.Size( 320, 14 );
			this.IconSizeLabel.TabIndex = 26;
			this.IconSizeLabel.Text = "label1";
			this.IconSizeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// IconSizeCombo
			// 
			this.IconSizeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.IconSizeCombo.Font = new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.IconSizeCombo.FormattingEnabled = true;
			this.IconSizeCombo.Location = new System.Drawing.Point( 367, 282 );
			this.IconSizeCombo.Name = "IconSizeCombo";
			this.IconSizeCombo.Size = new System.Drawing.Size( 168, 23 );
			this.IconSizeCombo.TabIndex = 27;
			// 
			// selectToolLabel
			// 
			this.selectToolLabel.AutoSize = true;
			this.selectToolLabel.Location = new System.Drawing.Point( 11, 14 );
			this.selectToolLabel.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
			this.selectToolLabel.Name = "selectToolLabel";
			this.selectToolLabel.Size = new System.Drawing.Size( 0, 12 );
			this.selectToolLabel.TabIndex = 14;
			// 
			// _cmbToolBarName
			// 
			this._cmbToolBarName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._cmbToolBarName.Font = new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this._cmbToolBarName.FormattingEnabled = true;
			this._cmbToolBarName.Location = new System.Drawing.Point( 11, 30 );
			this._cmbToolBarName.Margin = new System.Windows.Forms.Padding( 2 );
			this._cmbToolBarName.Name = "_cmbToolBarName";
			this._cmbToolBarName.Size = new System.Drawing.Size( 168, 23 );
			this._cmbToolBarName.TabIndex = 15;
			this._cmbToolBarName.SelectedIndexChanged += new System.EventHandler( this._cmbToolBarName_SelectedIndexChanged_1 );
			// 
			// nowUseCommentLabel
			// 
			this.nowUseCommentLabel.Font = new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.nowUseCommentLabel.Location = new System.Drawing.Point( 363, 70 );
			this.nowUseCommentLabel.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
			this.nowUseCommentLabel.Name = "nowUseCommentLabel";
			this.nowUseCommentLabel.Size = new System.Drawing.Size( 260, 42 );
			this.nowUseCommentLabel.TabIndex = 22;
			// 
			// canUseCommnetLabel
			// 
			this.canUseCommnetLabel.Font = new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.canUseCommnetLabel.Location = new System.Drawing.Point( 9, 70 );
			this.canUseCommnetLabel.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
			this.canUseCommnetLabel.Name = "canUseCommnetLabel";
			this.canUseCommnetLabel.Size = new System.Drawing.Size( 260, 42 );
			this.canUseCommnetLabel.TabIndex = 18;
			// 
			// upButton
			// 
			this.upButton.Font = new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.upButton.Location = new System.Drawing.Point( 542, 216 );
			this.upButton.Margin = new System.Windows.Forms.Padding( 2 );
			this.upButton.Name = "upButton";
			this.upButton.Size = new System.Drawing.Size( 105, 23 );
			this.upButton.TabIndex = 24;
			this.upButton.Text = "aaa";
			this.upButton.UseVisualStyleBackColor = true;
			this.upButton.Click += new System.EventHandler( this.upButton_Click_1 );
			// 
			// downButton
			// 
			this.downButton.Font = new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.downButton.Location = new System.Drawing.Point( 542, 245 );
			this.downButton.Margin = new System.Windows.Forms.Padding( 2 );
			this.downButton.Name = "downButton";
			this.downButton.Size = new System.Drawing.Size( 105, 23 );
			this.downButton.TabIndex = 25;
			this.downButton.Text = "aaa";
			this.downButton.UseVisualStyleBackColor = true;
			this.downButton.Click += new System.EventHandler( this.downButton_Click_1 );
			// 
			// resetButton
			// 
			this.resetButton.Font = new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.resetButton.Location = new System.Drawing.Point( 544, 40 );
			this.resetButton.Margin = new System.Windows.Forms.Padding( 2 );
			this.resetButton.Name = "resetButton";
			this.resetButton.Size = new System.Drawing.Size( 105, 23 );
			this.resetButton.TabIndex = 17;
			this.resetButton.Text = "aaa";
			this.resetButton.UseVisualStyleBackColor = true;
			this.resetButton.Click += new System.EventHandler( this.resetButton_Click );
			// 
			// closeButton
			// 
			this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.closeButton.Font = new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.closeButton.Location = new System.Drawing.Point( 544, 16 );
			this.closeButton.Margin = new System.Windows.Forms.Padding( 2 );
			this.closeButton.Name = "closeButton";
			this.closeButton.Size = new System.Drawing.Size( 105, 23 );
			this.closeButton.TabIndex = 16;
			this.closeButton.Text = "aaa";
			this.closeButton.UseVisualStyleBackColor = true;
			this.closeButton.Click += new System.EventHandler( this.closeButton_Click_1 );
			// 
			// nowUseListView
			// 
			this.nowUseListView.Font = new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.nowUseListView.FullRowSelect = true;
			this.nowUseListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.nowUseListView.HideSelection = false;
			this.nowUseListView.LargeImageList = this.iconImageList;
			this.nowUseListView.Location = new System.Drawing.Point( 367, 114 );
			this.nowUseListView.Margin = new System.Windows.Forms.Padding( 2 );
			this.nowUseListView.MultiSelect = false;
			this.nowUseListView.Name = "nowUseListView";
			this.nowUseListView.ShowItemToolTips = true;
			this.nowUseListView.Size = new System.Drawing.Size( 168, 154 );
			this.nowUseListView.SmallImageList = this.iconImageList;
			this.nowUseListView.TabIndex = 23;
			this.nowUseListView.UseCompatibleStateImageBehavior = false;
			this.nowUseListView.View = System.Windows.Forms.View.Details;
			// 
			// iconImageList
			// 
			this.iconImageList.ImageStream = ( (System.Windows.Forms.ImageListStreamer)( resources.GetObject( "iconImageList.ImageStream" ) ) );
			this.iconImageList.TransparentColor = System.Drawing.Color.Silver;
			this.iconImageList.Images.SetKeyName( 0, "DM_TM_Icon_TB_Copy_22.png" );
			this.iconImageList.Images.SetKeyName( 1, "DM_TM_Icon_TB_Cut_22.png" );
			this.iconImageList.Images.SetKeyName( 2, "DM_TM_Icon_TB_EditJobData_22.png" );
			this.iconImageList.Images.SetKeyName( 3, "DM_TM_Icon_TB_Paste_22.png" );
			this.iconImageList.Images.SetKeyName( 4, "VRE_TB_AddNewWord_22.png" );
			this.iconImageList.Images.SetKeyName( 5, "VRE_TB_Bold_22.png" );
			this.iconImageList.Images.SetKeyName( 6, "VRE_TB_Bullet_22.png" );
			this.iconImageList.Images.SetKeyName( 7, "VRE_TB_Cancel_22.png" );
			this.iconImageList.Images.SetKeyName( 8, "VRE_TB_Central_22.png" );
			this.iconImageList.Images.SetKeyName( 9, "VRE_TB_Color_22.png" );
			this.iconImageList.Images.SetKeyName( 10, "VRE_TB_CopyToClipboard_22.png" );
			this.iconImageList.Images.SetKeyName( 11, "VRE_TB_DNSStartUpWizard_22.png" );
			this.iconImageList.Images.SetKeyName( 12, "VRE_TB_END_22.png" );
			this.iconImageList.Images.SetKeyName( 13, "VRE_TB_FF_22.png" );
			this.iconImageList.Images.SetKeyName( 14, "VRE_TB_Find_22.png" );
			this.iconImageList.Images.SetKeyName( 15, "VRE_TB_Finished_22.png" );
			this.iconImageList.Images.SetKeyName( 16, "VRE_TB_HOME_22.png" );
			this.iconImageList.Images.SetKeyName( 17, "VRE_TB_Information_22.png" );
			this.iconImageList.Images.SetKeyName( 18, "VRE_TB_Italic_22.png" );
			this.iconImageList.Images.SetKeyName( 19, "VRE_TB_Left_22.png" );
			this.iconImageList.Images.SetKeyName( 20, "VRE_TB_Pending_22.png" );
			this.iconImageList.Images.SetKeyName( 21, "VRE_TB_PLAY_22.png" );
			this.iconImageList.Images.SetKeyName( 22, "VRE_TB_Print_22.png" );
			this.iconImageList.Images.SetKeyName( 23, "VRE_TB_PrintPrev_22.png" );
			this.iconImageList.Images.SetKeyName( 24, "VRE_TB_Priority_Normal_22.png" );
			this.iconImageList.Images.SetKeyName( 25, "VRE_TB_REC_22.png" );
			this.iconImageList.Images.SetKeyName( 26, "VRE_TB_Redo_22.png" );
			this.iconImageList.Images.SetKeyName( 27, "VRE_TB_REW_22.png" );
			this.iconImageList.Images.SetKeyName( 28, "VRE_TB_Right_22.png" );
			this.iconImageList.Images.SetKeyName( 29, "VRE_TB_Save_22.png" );
			this.iconImageList.Images.SetKeyName( 30, "VRE_TB_SendforCorrection_22.png" );
			this.iconImageList.Images.SetKeyName( 31, "VRE_TB_ShowCorrectionDialog_22.png" );
			this.iconImageList.Images.SetKeyName( 32, "VRE_TB_ShowSpellDialog_22.png" );
			this.iconImageList.Images.SetKeyName( 33, "VRE_TB_Speed_22.png" );
			this.iconImageList.Images.SetKeyName( 34, "VRE_TB_STOP_22.png" );
			this.iconImageList.Images.SetKeyName( 35, "VRE_TB_Tone_22.png" );
			this.iconImageList.Images.SetKeyName( 36, "VRE_TB_TrainWord_22.png" );
			this.iconImageList.Images.SetKeyName( 37, "VRE_TB_Underbar_22.png" );
			this.iconImageList.Images.SetKeyName( 38, "VRE_TB_Undo_22.png" );
			this.iconImageList.Images.SetKeyName( 39, "VRE_TB_Volume_22.png" );
			this.iconImageList.Images.SetKeyName( 40, "DM_TM_Icon_TB_EditJobData_22.png" );
			this.iconImageList.Images.SetKeyName( 41, "DM_TM_Icon_TB_SendReceive_22.png" );
			this.iconImageList.Images.SetKeyName( 42, "DM_TM_Icon_TB_SubmitEmail_22.png" );
			this.iconImageList.Images.SetKeyName( 43, "DM_TM_Icon_TB_SubmitFTP_22.png" );
			this.iconImageList.Images.SetKeyName( 44, "DM_TM_Icon_VR_CapitalizeWord_22.PNG" );
			this.iconImageList.Images.SetKeyName( 45, "DM_TM_Icon_VR_ClearFieldDelimiters_22.PNG" );
			this.iconImageList.Images.SetKeyName( 46, "DM_TM_Icon_VR_CompoundWords_22.PNG" );
			this.iconImageList.Images.SetKeyName( 47, "DM_TM_Icon_VR_CreateNewCommand_22.PNG" );
			this.iconImageList.Images.SetKeyName( 48, "DM_TM_Icon_VR_MoveCursorBackward_22.PNG" );
			this.iconImageList.Images.SetKeyName( 49, "DM_TM_Icon_VR_MoveCursorForward_22.PNG" );
			this.iconImageList.Images.SetKeyName( 50, "DM_TM_Icon_VR_NextField_22.PNG" );
			this.iconImageList.Images.SetKeyName( 51, "DM_TM_Icon_VR_PreviousField_22.PNG" );
			this.iconImageList.Images.SetKeyName( 52, "DM_TM_Icon_VR_SelectNextWord_22.PNG" );
			this.iconImageList.Images.SetKeyName( 53, "DM_TM_Icon_VR_SelectPreviousWord_22.PNG" );
			this.iconImageList.Images.SetKeyName( 54, "DM_TM_Icon_VR_VRModes_22.PNG" );
			// 
			// deleteButton
			// 
			this.deleteButton.Font = new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.deleteButton.Location = new System.Drawing.Point( 224, 184 );
			this.deleteButton.Margin = new System.Windows.Forms.Padding( 2 );
			this.deleteButton.Name = "deleteButton";
			this.deleteButton.Size = new System.Drawing.Size( 105, 23 );
			this.deleteButton.TabIndex = 21;
			this.deleteButton.Text = "aaa";
			this.deleteButton.UseVisualStyleBackColor = true;
			this.deleteButton.Click += new System.EventHandler( this.deleteButton_Click_1 );
			// 
			// addButton
			// 
			this.addButton.Font = new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.addButton.Location = new System.Drawing.Point( 224, 160 );
			this.addButton.Margin = new System.Windows.Forms.Padding( 2 );
			this.addButton.Name = "addButton";
			this.addButton.Size = new System.Drawing.Size( 105, 23 );
			this.addButton.TabIndex = 20;
			this.addButton.Text = "aaa";
			this.addButton.UseVisualStyleBackColor = true;
			this.addButton.Click += new System.EventHandler( this.addButton_Click_1 );
			// 
			// canUseListView
			// 
			this.canUseListView.Font = new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.canUseListView.FullRowSelect = true;
			this.canUseListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.canUseListView.HideSelection = false;
			this.canUseListView.LargeImageList = this.iconImageList;
			this.canUseListView.Location = new System.Drawing.Point( 11, 114 );
			this.canUseListView.Margin = new System.Windows.Forms.Padding( 2 );
			this.canUseListView.MultiSelect = false;
			this.canUseListView.Name = "canUseListView";
			this.canUseListView.ShowItemToolTips = true;
			this.canUseListView.Size = new System.Drawing.Size( 168, 154 );
			this.canUseListView.SmallImageList = this.iconImageList;
			this.canUseListView.TabIndex = 19;
			this.canUseListView.UseCompatibleStateImageBehavior = false;
			this.canUseListView.View = System.Windows.Forms.View.Details;
			// 
			// ToolbarCustomization
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 662, 327 );
			this.Controls.Add( this.IconSizeLabel );
			this.Controls.Add( this.IconSizeCombo );
			this.Controls.Add( this.selectToolLabel );
			this.Controls.Add( this._cmbToolBarName );
			this.Controls.Add( this.nowUseCommentLabel );
			this.Controls.Add( this.canUseCommnetLabel );
			this.Controls.Add( this.upButton );
			this.Controls.Add( this.downButton );
			this.Controls.Add( this.resetButton );
			this.Controls.Add( this.closeButton );
			this.Controls.Add( this.nowUseListView );
			this.Controls.Add( this.deleteButton );
			this.Controls.Add( this.addButton );
			this.Controls.Add( this.canUseListView );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ToolbarCustomization";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.ResumeLayout( false );
			this.PerformLayout();

		}

		#region Enum
		/// <summary>
		/// Positions of module 1's three real file buttons in allToolButtonList[0], in the order
		/// ListSet added them. Data_Format uses the values as list indexes, so the member order
		/// must follow the non-blank order of fileToolID.
		/// </summary>
		private enum DMFileenum
		{
			CopyToClipboard,						// コピーして文節編集へ
			SendForCorrection,						// 訂正依頼
			Cancel
		}
		/// <summary>
		/// Indexes into module 1's edit catalog: the eleven non-blank editToolID entries, in array
		/// order.
		/// </summary>
		private enum DMEditenum
		{
			Undo,									// 元に戻す
			Redo,									// やり直し
			Cut,									// きりとり
			Copy,									// コピー
			Paste,									// 貼り付け
			SelectPreviousWord,						// 前の単語を選択
			SelectNextWord,							// 次の単語を選択
			MoveCursorBackward,						// カーソルが動く形式                                                              
			MoveCursorForward,						// カーソルが動く形式                                                              
			CapitalizeWord,							// 単語の始め                                                              
			CompoundWords							// 合成語                                                              
		}

		/// <summary>
		/// Indexes into module 1's dictation catalog. PlayStop is 1 because 3237 comes right after
		/// 3236 in dictationToolID.
		/// </summary>
		private enum DMDictationenum
		{
			Record,									// 録音
			PlayStop,								// 再生      
			Home,									// 巻き戻し：頭だし（１回目）
			Rewind,									// 巻き戻し：巻き戻し（１回目）
			FastForward,							// 早送り                                                              
			End,									// 終わり                                                              
			Volume,									// 音声サウンド                                                              
			Modes									// モード                                                              
		}

		/// <summary>
		/// Used only to set the fixed positions 0 to 5 for slot 3 in Data_Format.
		/// </summary>
		private enum DMDragonenum
		{
			ShowCorrectionDialog,					// 訂正ダイアログの表示                                                              
			ShowSpellDialog,						// 単語の追加登録                                                              
			TrainWord,								// 単語調整                                                              
			AddNewWord,								// 単語登録                                                              
			StartDragonAudioSetupWizard,			// DNSStartUpWizard                                                              
			CreateNewCommand						// Creates a new voice command, macro, or calculation.
		}

		/// <summary>
		/// Indexes into module 1's template catalog, which has no blanks, so the values equal the
		/// array positions.
		/// </summary>
		private enum DMTemplateenum
		{
			TemplateDocument,						// テンプレート読み込み                                                              
			PreviousField,							// 前のフィールドへ移動                                                              
			NextField,								// 次のフィールドへ移動                                                              
			ClearFieldDelimiters,					// フィールド区切りの解除                                                              
		}

		/// <summary>
		/// Indexes into module 1's voice info catalog: three real buttons after the one blank is
		/// dropped.
		/// </summary>
		private enum DMVoiceInfoenum
		{
			ChangePriority,							// 優先度変更画面                                                              
			ShowInformationWindow,					// 音声情報                                                              
			ShowEditJobData							// JobData情報                                                              
		}

		/// <summary>
		/// Both modules use this for their formatting catalogs (slot 6 in module 1, slot 4 in
		/// module 2). Color is last because 3268 is the last fontToolID entry.
		/// </summary>
		private enum Fontenum
		{
			FontName,								// フォント                                                              
			FontSize,								// フォントサイズ                                                              
			Bold,									// 太字                                                              
			Italic,									// 斜体                                                              
			Underline,								// 下線                                                              
			LeftAlign,								// 左そろえ                                                              
			CentralAlign,							// 中央そろえ                                                              
			RightAlign,								// 右そろえ                                                              
			Bullet,									// 行頭文字                                                              
			Color									// 色                                                              
		}

		/// <summary>
		/// Indexes into module 2's file catalog: five real buttons after the two blanks are
		/// dropped.
		/// </summary>
		public enum TMFileenum
		{
			CopyToClipboard,						// ｺﾋﾟｰﾙしてﾃｷｽﾄｴﾃｨﾀへ
			Save,									// 保存
			Print,									// 印刷
			PrintPreview,							// 印刷プレビュー
			Cancel									// キャンセル
		}
		/// <summary>
		/// Indexes into module 2's edit catalog: six real buttons after the two blanks are dropped.
		/// </summary>
		private enum TMEditenum
		{
			Undo,									// 元に戻す
			Redo,									// やり直し
			Cut,									// きりとり
			Copy,									// コピー
			Paste,									// 貼り付け
			Find									// 検索                                                              
		}

		/// <summary>
		/// Indexes into module 2's dictation catalog. SelectSpeaker is list index 8 but has
		/// ItemOrder 10 from ListSet, because two blanks come before it in dictationToolID.
		/// </summary>
		private enum TMDictationenum
		{
			PlayStop,								// 再生      
			Home,									// ﾎｰﾑ                                                              
			Rewind,									// 巻き戻し
			FastForward,							// 早送り                                                              
			End,									// おしまい                                                              
			Volume,									// 音声ｻｳﾝﾄﾞ                                                              
			Speed, 									// 再生速度                                                              
			Tone,									// 音の高さ                                                              
			SelectSpeaker							// 話者の選択                                                              
		}

		/// <summary>
		/// Module 2's only voice info button, at index 0 of slot 3.
		/// </summary>
		private enum TMVoiceInfoenum
		{
			ShowInformationWindow					// 音声情報                                                              
		}
		#endregion
	}

}
