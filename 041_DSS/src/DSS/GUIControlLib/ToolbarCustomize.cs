/*
 * Lets the user choose and order the buttons of four toolbars and writes the result into the user
 * window options. A combo box picks the toolbar slot. ListSet builds a catalogue of ToolData per
 * slot from Glossary IDs and icon keys. Data_Format then loads the saved flags and orders, or
 * ResetToolbar loads the defaults when there are no options. While a slot is shown, the rows of
 * nowUseListView are the working copy. Every add, delete, move, reset or slot switch calls
 * CloseData, which rebuilds useToolList from those rows, copies flags and orders through the Set
 * methods and raises ToolBarCustomized.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSS.GUIResourceLib;
using Label = System.Windows.Forms.Label;
using OptionManagement;

namespace DSS.GUIControlLib
{
/// <summary>
/// Form to customize toolbar
/// 2007/01/29
/// </summary>
public class ToolbarCustomize : Form
{
	/// <summary>
	/// Positions of the DM standard tools in the Standard list of allToolList as ListSet builds it,
	/// with separator IDs skipped. For example, Split is 5 because the two separators before it in
	/// standardToolID are not added. These values match the list only before ListSort reorders it,
	/// which is why Data_Format uses them before any sort. Adding an ID to the DM standardToolID
	/// array means updating every later member here.
	/// </summary>
	private enum DMStandardenum
	{
		NewDictation = 0,
		EditDictation = 1,
		ConvertDictation = 2,
		ImportDictation = 3,
		ExportDictation = 4,
		Split = 5,
		Join = 6,
		Encrypt = 7,
		Decrypt = 8,
		OpenDocument = 9,
		AssociateWithDocument = 10, //2020/06/01 add
		RemoveAssociate = 11, //2020/06/01 add
		InsertIndexMark = 12,
		DeleteIndexMark = 13,
		ViewIndexMark = 14,
		IntroScan = 15, //2018/08/29 Add
		EditJobData = 16,
		ChangeStatus = 17,
		Refresh = 18,
		SwitchPlayback = 19,
		HotkeyONOFF = 20,
		SelectSpearker = 21,
	}  //DM StandardBar 種類 20081120
	
	/// <summary>
	/// The same role for the TM module: positions in the Standard list built from the TM
	/// standardToolID array. The two TM-only start commands take 0 and 1, and FootSwitchSettings,
	/// the last non-separator entry, is 21.
	/// </summary>
	public enum TMStandardenum
	{
		StartTranscirption = 0,
		StartAudioCapture = 1,
		ConvertDictation = 2,
		ImportDictation = 3,
		ExportDictation = 4,
		Split = 5,
		Join = 6,
		Decrypt = 7,
		OpenDocument = 8, //2020/03/02 add
		AssociateWithDocument = 9, //2020/06/01 add
		RemoveAssociate = 10, //2020/06/01 add
		InsertIndexMark = 11,
		DeleteIndexMark = 12,
		ViewAllIndexMark = 13,
		IntroScan = 14, //2018/08/29 Add
		EditJobData = 15,
		ChangeStatus = 16,
		Refresh = 17,
		SwitchToPlaybackControl = 18,
		HotkeysOnOff = 19,
		SelectSpeaker = 20,
		FootSwitchSettings = 21,//2021/01/26 add
	}  //TM StandardBar 種類 20081120
	
	/// <summary>
	/// Positions in the Edit list. The separator between Delete and the folder commands is skipped,
	/// so CopyToFolder is 4 although it is the sixth ID in editToolID.
	/// </summary>
	private enum Editenum
	{
		Cut = 0,
		Copy = 1, 
		Paste = 2, 
		Delete = 3, 
		CopyToFolder = 4, 
		MoveToFolder = 5,
	}  //Edit 種類 20081120
	
	/// <summary>
	/// Positions in the Email list. mailToolID holds no separator ID, so each value equals the
	/// array index and the order of the three IDs must not change.
	/// </summary>
	private enum Mailenum
	{
		SubmitForEmail = 0,
		SubmitForFTP = 1, 
		SendAndReceive = 2
	}  //Mail 種類 20081120
	
	/// <summary>
	/// Positions in the DM Voice list. The DM voiceToolID has no separators, so each value is the
	/// array index of the matching ID.
	/// </summary>
	private enum VoiceenumDM
	{
		DoOnlineVoiceRecognition = 0,
		AddToRecognitionQueue = 1,
		StartRecognitionQueue = 2, 
		StopRecognitionQueue = 3, 
		Requeue = 4, 
		AddToAdaptation = 5,
		AdaptAllFiles = 6,
		DoVocabularyAdaptation = 7,
		DoAcousticAdaptation = 8,
		RemoveFromQueue = 9,
		ClearQueue = 10,
		CheckAllItems = 11,
		UncheckAllItems = 12,
		AddFieldsToTemplate = 13,
	}  //DM Voice種類
	
	/// <summary>
	/// TM voice positions. The TM voiceToolID lacks the first DM entry, so every shared command
	/// sits one lower here than in VoiceenumDM.
	/// </summary>
	private enum VoiceenumTM
	{
		AddToRecognitionQueue = 0,
		StartRecognitionQueue = 1, 
		StopRecognitionQueue = 2, 
		Requeue = 3, 
		AddToAdaptation = 4,
		AdaptAllFiles = 5,
		DoVocabularyAdaptation = 6,
		DoAcousticAdaptation = 7,
		RemoveFromQueue = 8,
		ClearQueue = 9,
		CheckAllItems = 10,
		UncheckAllItems = 11,
		AddFieldsToTemplate = 12,
	}  //TM Voice種類

	/// <summary>
	/// Per slot, every real tool of the catalogue, with no separators. The entries are the same
	/// ToolData objects held by defaultToolList and useToolList, because Data_Format assigns
	/// ItemOrder through a list indexer, which requires a reference type. A change to ItemOrder on
	/// one list is therefore seen through all of them.
	/// </summary>
	private List<ToolData>[] allToolList;//all tool list
	/// <summary>
	/// Per slot, the tools on the toolbar. ItemOrder gives the row position, and a gap between two
	/// orders stands for separator rows. For the shown slot, CloseData rebuilds this list and
	/// DisplayToolBarChange empties it, so nowUseListView holds the live state.
	/// </summary>
	private List<ToolData>[] useToolList;
	/// <summary>
	/// Per slot, every catalogue entry in array order, separator placeholders included.
	/// CanUseFormat walks it to decide which tools the available list offers.
	/// </summary>
	private List<ToolData>[] defaultToolList;
	/// <summary>
	/// Per slot, the layout that ResetToolbar restores. It is built from the default ID and image
	/// arrays, except the Email slot, which reuses the full mail catalogue.
	/// </summary>
	private List<ToolData>[] defaultToolList2;
	/// <summary>
	/// Scratch reference reused by every build loop and by CloseData. After CloseData it points at
	/// a shared catalogue entry, not a private copy.
	/// </summary>
	private ToolData toolData;//tool data

	/// <summary>
	/// Glossary string IDs per toolbar. An ID whose text equals Glossary 2627, the text the code
	/// uses for separator rows, marks a separator position.
	/// </summary>
	private int[] standardToolID;
	private int[] editToolID;
	private int[] mailToolID;
	private int[] voiceToolID;
	/// <summary>
	/// Icon keys parallel by index to the ID arrays. Entries at separator positions are
	/// placeholders that ListSet replaces with an empty key.
	/// </summary>
	private string[] standardImageFileList;
	private string[] editImageFileList;
	private string[] mailImageFileList;
	private string[] voiceImageFileList;
	/// <summary>
	/// Saved toolbar options. When null, the constructor uses ResetToolbar instead of Data_Format,
	/// and CloseData skips writing back and skips the event.
	/// </summary>
	private OptionManagement.UsrWcMainWindow optionManager;//user window manager
	/// <summary>
	/// Slot shown in the two list views, used to index every per-slot array. CloseData saves the
	/// slot this names, so it must change only after CloseData has run.
	/// </summary>
	private int index;//tool bar standard=0,edit=1,mail=2
	/// <summary>
	/// Default layouts for the Standard, Edit and Voice slots, as parallel ID and icon arrays. Only
	/// ListSet reads them, into defaultToolList2.
	/// </summary>
	private int[] defaultStandardID;
	private string[] defaultStandardImage;
	private int[] defaultEditID;
	private string[] defaultEditImage;
	private int[] defaultVoiceID;
	private string[] defaultVoiceImage;

	private System.ComponentModel.IContainer components;
	/// <summary>
	/// Left list: one separator row followed by the catalogue tools not already on the toolbar.
	/// CanUseFormat and ResetToolbar rebuild it.
	/// </summary>
	private ListView canUseListView;//can use list view
	private Button addButton;
	private Button deleteButton;
	/// <summary>
	/// Right list: the toolbar layout row by row, separators included. CloseData reads it back by
	/// row text, so a tool name that appears twice in a slot would be stored twice.
	/// </summary>
	private ListView nowUseListView;
	private Button closeButton;
	private Button resetButton;
	private Button downButton;
	private Button upButton;
	private Label canUseCommnetLabel;
	private Label nowUseCommentLabel;
	/// <summary>
	/// Shared by both list views. An item's ImageKey is looked up against the keys set in
	/// InitializeComponent, so an empty key or a placeholder key shows no icon.
	/// </summary>
	private ImageList iconImageList;
	/// <summary>
	/// Chooses the slot. Its four items are added in slot order, because SelectedIndex is passed
	/// straight to DisplayToolBarChange as the new index.
	/// </summary>
	private ComboBox toolBarNameComboBox;
	private Label selectToolLabel;
	/// <summary>
	/// Entry 0 and entry 1 are read and written by the IconSize property.
	/// </summary>
	private ComboBox IconSizeCombo;
	private Label IconSizeLabel;

	/// <summary>
	/// Initialize values
	/// 2007/01/29
	/// </summary>
	public ToolbarCustomize()
	{
		// Controls must exist before the columns and texts below are set.
		InitializeComponent();
		// Details view shows items only in columns, so each list gets one wide column.
		this.nowUseListView.Columns.Add("item",400);
		this.canUseListView.Columns.Add("item",400);
		// Pixels of this colour in the icons are drawn transparent.
		iconImageList.TransparentColor = Color.FromArgb(192,192,192);

		//Set display name 2007/1/23
		this.Text = Glossary.GetString(2775);  //1call
		canUseCommnetLabel.Text = Glossary.GetString(2773);  //1call
		nowUseCommentLabel.Text = Glossary.GetString(2774);  //1call
		this.addButton.Text = Glossary.GetString(2767);  //1call
		this.deleteButton.Text = Glossary.GetString(2769);  //1call
		this.closeButton.Text = Glossary.GetString(2768);  //1call
		this.resetButton.Text = Glossary.GetString(2771);  //1call
		this.upButton.Text = Glossary.GetString(2772);  //1call
		this.downButton.Text = Glossary.GetString(2770);  //1call

		//toolbar choose combo box 2007/2/1
		this.toolBarNameComboBox.Items.Add(Glossary.GetStringTrimAccesskey(1099));  //1call
		this.toolBarNameComboBox.Items.Add(Glossary.GetStringTrimAccesskey(1079));  //1call
		this.toolBarNameComboBox.Items.Add(Glossary.GetStringTrimAccesskey(1080));  //1call
		this.toolBarNameComboBox.Items.Add(Glossary.GetStringTrimAccesskey(3682));  //1call
		index = 0;

		// Entry 0 maps to Size32 and entry 1 to Size22 in IconSize.
		this.IconSizeLabel.Text = Glossary.GetString(1247);
		this.IconSizeCombo.Items.Add(Glossary.GetString(1248));
		this.IconSizeCombo.Items.Add(Glossary.GetString(1249));

		// Fetched once. A null result switches the start-up below to the defaults.
		optionManager = UtilDataManager.GetInstance().UserMainWindow;

		//set list
		this.ListSet();

		// Data_Format indexes the catalogue by enum position. It must therefore run after ListSet
		// and before the first ListSort.
		if((optionManager == null))
		{
			// Without saved options, the default layout of slot 0 fills both lists and useToolList
			// stays empty.
			this.ResetToolbar();
		}
		else
		{
			this.Data_Format();
		}

		// Sorting puts the catalogue and toolbar lists in order. The gap-walking display loops
		// need ascending orders to add separators in the right places.
		this.ListSort();
		// Slot 0 is rebuilt from nowUseListView by the CloseData inside the next call, so its
		// loaded contents are replaced by what the view shows.
		this.useToolList[0].Clear();
		//set list view
		this.DisplayToolBarChange(1);
		// In a drop-down list, setting Text to an item's text selects that item. The
		// SelectedIndexChanged handler then saves slot 1 and switches the view back to slot 0.
		this.toolBarNameComboBox.Text = (string)this.toolBarNameComboBox.Items[0];  //use DM
	}

	/// <summary> IconSize </summary>
	public CommonMethods.IconSize IconSize
	{
		// Any index other than 0, including -1 when nothing is chosen, reads as Size22.
		get{return (this.IconSizeCombo.SelectedIndex == 0) ? CommonMethods.IconSize.Size32 : CommonMethods.IconSize.Size22;}
		// Any value other than Size22 selects entry 0, the large size.
		set{this.IconSizeCombo.SelectedIndex = (value == CommonMethods.IconSize.Size22) ? 1 : 0;}
	}

	/// <summary>
	/// set tool list
	/// 2007/01/29
	/// </summary>
	private void ListSet()
	{
		// The module type picks the DM or TM arrays. The Edit and Email arrays further down are
		// shared by both modules.
		OptionManagement.ModuleType moduleType = UtilDataManager.GetInstance().ModuleType;
		if (moduleType == OptionManagement.ModuleType.DM)
		{
			// This order sets both the catalogue order and the default ItemOrder, which is the
			// array index. Separator IDs therefore leave gaps: Import sits at index 4, after the
			// separator at 3. DMStandardenum must stay in step with the non-separator entries
			// here.
			this.standardToolID = new int[]{1211,1043,1071,2627,
											  1086,1082,2627,
											  1098,1089,2627,1081,1075,2627,1627,1589,1636,2627,
											  1087,1077,1103,1088,2627,
											  1034,1069,2627,
											  1094,1168,2627,
											  1085,1095};  //DM standard bar(新增、註記/編輯加密時/註記解密時、轉換檔案格式、匯入時/匯出時、分割時/合併時/加密/解密/開啟檔案/關聯檔案/解除關聯、加註記時/刪除註記時/檢視註記、編輯工作資訊轉文字時、狀態變更、檢視回放時、功能表自動隱藏/錄音功能表 20060804

			// Layout restored by ResetToolbar, separators included. defaultStandardImage must give
			// one icon key per ID at the same index.
			this.defaultStandardID = new int[]{1211,1043,1071,2627,
												 1087,1077,1103,2627,
												 1094,1168,2627,
												 1095};
			// The ".png" entries sit at the separator positions of defaultStandardID and are not
			// used as icons.
			this.defaultStandardImage = new string[]{"DM_TM_Icon_TB_NewDictation_22.png",
													   "DM_TM_Icon_TB_EditDictation_22.png",
													   "DM_TM_Icon_TB_ConvertFileFormat_22.png",
													   ".png",
													   "DM_TM_Icon_TB_AddIndex_22.png",
													   "DM_TM_Icon_TB_DeleteIndex_22.png",
													   "DM_TM_Icon_TB_ViewIndex_22.png",
													   ".png",
													   "DM_TM_Icon_TB_Refresh_22.png",
													   "DM_TM_Icon_TB_ViewPlaybackWindow_22.png",
													   ".png",
													   "DM_TM_Icon_TB_DeviceSpeaker_22.png"};

			// One icon key per standardToolID entry, with the same length. A key shows an icon
			// only if it matches a name in iconImageList.
			this.standardImageFileList = new string[]{"DM_TM_Icon_TB_NewDictation_22.png",
														"DM_TM_Icon_TB_EditDictation_22.png",
														"DM_TM_Icon_TB_ConvertFileFormat_22.png",
														".png",
														"DM_TM_Icon_TB_Import_22.png",
														"DM_TM_Icon_TB_Export_22.png",
														".png",
														"DM_TM_Icon_TB_Split_22.png",
														"DM_TM_Icon_TB_Join_22.png",
														".png",
														"DM_TM_Icon_TB_Encrypt_22.png",
														"DM_TM_Icon_TB_Decrypt_22.png",
														".png",
														"DM_TM_Icon_TB_OpenDocumet_22.png",
														"DM_TM_Icon_TB_AssociateDocument_22.png",  //2020/06/01 add
														"DM_TM_Icon_TB_RemoveAssosiation_22.png",  //2020/06/01 add
														".png",
														"DM_TM_Icon_TB_AddIndex_22.png",
														"DM_TM_Icon_TB_DeleteIndex_22.png",
														"DM_TM_Icon_TB_ViewIndex_22.png",
														"DM_TM_Icon_TB_IntroScan_22.png",
														".png",
														"DM_TM_Icon_TB_EditJobData_22.png",
														"DM_TM_Icon_TB_ChangeStatus_22.png",
														".png",
														"DM_TM_Icon_TB_Refresh_22.png",
														"DM_TM_Icon_TB_ViewPlaybackWindow_22.png",
														".png",
														"DM_TM_Icon_TB_EnableHotkey_22.png",
														"DM_TM_Icon_TB_DeviceSpeaker_22.png"};

			// Fourteen DM voice commands with no separators. Each index equals the VoiceenumDM
			// value that Data_Format uses.
			this.voiceToolID = new int[]{3683,	//DM	用 
										  4232,//DM
										  3684,
										  3685,
										  3687,
										  4254,//DM
										  3689,//DM
										  3690,//DM
										  3691,//DM
										  3692,//DM
										  3693,//DM
										  4233,//DM
										  4234,//DM
										  4436};	//DM
			// The DM default voice layout is the whole voice catalogue, so a reset shows every
			// voice tool in array order.
			this.defaultVoiceID = new int[] {3683,	//DM 線上辨識
												 4232,//DM	加入辨識佇列
												 3684,	//開始辨識佇列
												 3685,	//暫停辨識佇列
												 3687,	//重新辨識
												 4254,//DM	加入調整
												 3689,//DM	調整全部的檔案
												 3690,//DM	語彙樣本調整
												 3691,//DM	音效調整
												 3692,	//從佇列中移除	
												 3693,//DM	清除佇列
												 4233,//DM	勾選所有的檔案
												 4234,//DM	反選所有的檔案
												 4436};//DM	加入到範本

			// Icon keys parallel to voiceToolID. The loop in ListSet indexes this array by the ID
			// position, so the lengths must match.
			this.voiceImageFileList = new string[]{"DM_TM_Icon_VR_TB_VR_DoOnlineVR_22.png",
													 "DM_TM_Icon_AddToVRWaitingList_22.png",
													 "DM_TM_Icon_VR_TB_VR_StartQueue_22.png",
													 "DM_TM_Icon_VR_TB_VR_StopQueue_22.png",
													 "DM_TM_Icon_VR_TB_VR_Requeue_22.png",
													 "DM_TM_Icon_VR_TB_VR_AddToAdaptation_22.png",
													 "DM_TM_Icon_VR_TB_VR_AdaptAll_22.png",
													 "DM_TM_Icon_VR_TB_VR_DoVocAdapt_22.png",
													 "DM_TM_Icon_VR_TB_VR_DoAcoAdapt_22.png",
													 "DM_TM_Icon_VR_TB_VR_RemoveFromQueue_22.png",
													 "DM_TM_Icon_VR_TB_VR_ClearQueue_22.png",
													 "DM_TM_Icon_CheckAllItems_22.png",
													 "DM_TM_Icon_UncheckAllItems_22.png",
													 "DM_TM_Icon_AddFieldsToTemplate_22.png"};

			// Parallel to defaultVoiceID and read by the same index.
			this.defaultVoiceImage = new string[]{"DM_TM_Icon_VR_TB_VR_DoOnlineVR_22.png",
													"DM_TM_Icon_AddToVRWaitingList_22.png",
													"DM_TM_Icon_VR_TB_VR_StartQueue_22.png",
													"DM_TM_Icon_VR_TB_VR_StopQueue_22.png",
													"DM_TM_Icon_VR_TB_VR_Requeue_22.png",
													"DM_TM_Icon_VR_TB_VR_AddToAdaptation_22.png",
													"DM_TM_Icon_VR_TB_VR_AdaptAll_22.png",
													"DM_TM_Icon_VR_TB_VR_DoVocAdapt_22.png",
													"DM_TM_Icon_VR_TB_VR_DoAcoAdapt_22.png",
													"DM_TM_Icon_VR_TB_VR_RemoveFromQueue_22.png",
													"DM_TM_Icon_VR_TB_VR_ClearQueue_22.png",
													"DM_TM_Icon_CheckAllItems_22.png",
													"DM_TM_Icon_UncheckAllItems_22.png",
													"DM_TM_Icon_AddFieldsToTemplate_22.png"};
		}//DM
		else if (moduleType == OptionManagement.ModuleType.TM)
		{
			// TM variant. It starts with two TM-only tools, drops the DM-only tools and ends with
			// one more tool. Its non-separator positions match TMStandardenum.
			this.standardToolID = new int[]{1100,1182,1071,2627,
											  1086,1082,2627,
											  1098,1089,2627,1075,2627,1627,1589,1636,2627,
											  1087,1077,1103,1088,2627,
											  1034,1069,2627,
											  1094,1168,2627,
											  1085,1095,1546};  //TM standard bar(開始辨識/開始錄音、轉換檔案格式、匯入時/匯出時、分割時/合併時/解密 20060804

			// TM reset layout, with separator IDs kept as rows.
			this.defaultStandardID = new int[]{1100,1071,2627,
												 1087,1077,1103,2627,
												 1094,1168,2627,
												 1095};
			// Parallel to defaultStandardID, with placeholders at separator positions.
			this.defaultStandardImage = new string[]{"DM_TM_Icon_TB_StartTranscription_22.png",
													   "DM_TM_Icon_TB_ConvertFileFormat_22.png",
													   ".png",
													   "DM_TM_Icon_TB_AddIndex_22.png",
													   "DM_TM_Icon_TB_DeleteIndex_22.png",
													   "DM_TM_Icon_TB_ViewIndex_22.png",
													   ".png",
													   "DM_TM_Icon_TB_Refresh_22.png",
													   "DM_TM_Icon_TB_ViewPlaybackWindow_22.png",
													   ".png",
													   "DM_TM_Icon_TB_DeviceSpeaker_22.png"};

			// Parallel to the TM standardToolID, one key per entry, separators included.
			this.standardImageFileList = new string[]{"DM_TM_Icon_TB_StartTranscription_22.png",
														"DM_TM_Icon_TB_AudioCapture_22.png",
														"DM_TM_Icon_TB_ConvertFileFormat_22.png",
														".png",
														"DM_TM_Icon_TB_Import_22.png",
														"DM_TM_Icon_TB_Export_22.png",
														".png",
														"DM_TM_Icon_TB_Split_22.png",
														"DM_TM_Icon_TB_Join_22.png",
														".png",
														"DM_TM_Icon_TB_Decrypt_22.png",
														".png",
														"DM_TM_Icon_TB_OpenDocumet_22.png",
														"DM_TM_Icon_TB_AssociateDocument_22.png",  //2020/06/01 add
														"DM_TM_Icon_TB_RemoveAssosiation_22.png",  //2020/06/01 add
														".png",
														"DM_TM_Icon_TB_AddIndex_22.png",
														"DM_TM_Icon_TB_DeleteIndex_22.png",
														"DM_TM_Icon_TB_ViewIndex_22.png",
														"DM_TM_Icon_TB_IntroScan_22.png",
														".png",
														"DM_TM_Icon_TB_EditJobData_22.png",
														"DM_TM_Icon_TB_ChangeStatus_22.png",
														".png",
														"DM_TM_Icon_TB_Refresh_22.png",
														"DM_TM_Icon_TB_ViewPlaybackWindow_22.png",
														".png",
														"DM_TM_Icon_TB_EnableHotkey_22.png",
														"DM_TM_Icon_TB_DeviceSpeaker_22.png",
														"DM_TM_Icon_TB_FootSwitchSettings_22.png"};//2021/01/26 Add

			// The same as the DM list without its first entry. This is why every VoiceenumTM value
			// is one lower than in VoiceenumDM.
			this.voiceToolID = new int[]{4232,	//DM	用 
										  3684,
										  3685,
										  3687,
										  4254,//DM
										  3689,//DM
										  3690,//DM
										  3691,//DM
										  3692,//DM
										  3693,//DM
										  4233,//DM
										  4234,//DM
										  4436};	//DM
			// The TM voice reset layout is the full TM voice catalogue.
			this.defaultVoiceID = new int[] {4232,	//DM 加入辨識佇列
												 3684,	//開始辨識佇列
												 3685,	//暫停辨識佇列
												 3687,	//重新辨識
												 4254,//DM	加入調整
												 3689,//DM	調整全部的檔案
												 3690,//DM	語彙樣本調整
												 3691,//DM	音效調整
												 3692,	//從佇列中移除	
												 3693,//DM	清除佇列
												 4233,//DM	勾選所有的檔案
												 4234,//DM	反選所有的檔案
												 4436};//DM	加入到範本

			// Parallel to the TM voiceToolID, so it also starts at the queue command.
			this.voiceImageFileList = new string[]{
													 "DM_TM_Icon_AddToVRWaitingList_22.png",
													 "DM_TM_Icon_VR_TB_VR_StartQueue_22.png",
													 "DM_TM_Icon_VR_TB_VR_StopQueue_22.png",
													 "DM_TM_Icon_VR_TB_VR_Requeue_22.png",
													 "DM_TM_Icon_VR_TB_VR_AddToAdaptation_22.png",
													 "DM_TM_Icon_VR_TB_VR_AdaptAll_22.png",
													 "DM_TM_Icon_VR_TB_VR_DoVocAdapt_22.png",
													 "DM_TM_Icon_VR_TB_VR_DoAcoAdapt_22.png",
													 "DM_TM_Icon_VR_TB_VR_RemoveFromQueue_22.png",
													 "DM_TM_Icon_VR_TB_VR_ClearQueue_22.png",
													 "DM_TM_Icon_CheckAllItems_22.png",
													 "DM_TM_Icon_UncheckAllItems_22.png",
													 "DM_TM_Icon_AddFieldsToTemplate_22.png"};

			// Parallel to the TM defaultVoiceID.
			this.defaultVoiceImage = new string[]{
													"DM_TM_Icon_AddToVRWaitingList_22.png",
													"DM_TM_Icon_VR_TB_VR_StartQueue_22.png",
													"DM_TM_Icon_VR_TB_VR_StopQueue_22.png",
													"DM_TM_Icon_VR_TB_VR_Requeue_22.png",
													"DM_TM_Icon_VR_TB_VR_AddToAdaptation_22.png",
													"DM_TM_Icon_VR_TB_VR_AdaptAll_22.png",
													"DM_TM_Icon_VR_TB_VR_DoVocAdapt_22.png",
													"DM_TM_Icon_VR_TB_VR_DoAcoAdapt_22.png",
													"DM_TM_Icon_VR_TB_VR_RemoveFromQueue_22.png",
													"DM_TM_Icon_VR_TB_VR_ClearQueue_22.png",
													"DM_TM_Icon_CheckAllItems_22.png",
													"DM_TM_Icon_UncheckAllItems_22.png",
													"DM_TM_Icon_AddFieldsToTemplate_22.png"};
		}//TM

		//not depend on tool bar
		this.editToolID = new int[]{1074,1072,1093,1076,2627,
									  1073,1091};  //edit（剪下、複製、貼上、刪除、檔案複製至目錄、檔案移動到目錄） 20060804
		// No separators here, so the catalogue positions equal the array indices used by Mailenum.
		this.mailToolID = new int[]{1102,1212,1097};  //mail 三项Edit_Mail_Bar的标准item ID
		// The default Edit layout has four tools and no separator. defaultEditImage holds one more
		// key than there are IDs, and the loop reads only as many keys as there are IDs.
		this.defaultEditID = new int[]{1074,1072,1093,1076};
		this.defaultEditImage = new string[]{"DM_TM_Icon_TB_Cut_22.png",
												"DM_TM_Icon_TB_Copy_22.png",
												"DM_TM_Icon_TB_Paste_22.png",
												"DM_TM_Icon_TB_Delete_22.png",
												".png"};
		// Parallel to editToolID. The Edit loop is bounded by this array's length and indexes
		// editToolID with the same index, so the two lengths must match.
		editImageFileList = new string[]{"DM_TM_Icon_TB_Cut_22.png",
											"DM_TM_Icon_TB_Copy_22.png",
											"DM_TM_Icon_TB_Paste_22.png",
											"DM_TM_Icon_TB_Delete_22.png",
											".png",
											"DM_TM_Icon_TB_CopyToFolder_22.png",
											"DM_TM_Icon_TB_MoveToFolder_22.png"};
		// Parallel to mailToolID.
		mailImageFileList = new string[]{"DM_TM_Icon_TB_SubmitEmail_22.png",
											"DM_TM_Icon_TB_SubmitFTP_22.png",
											"DM_TM_Icon_TB_SendReceive_22.png"};

		//tool （all）
		this.allToolList = new List<ToolData>[] {new List<ToolData>(),
													new List<ToolData>(),
													new List<ToolData>(),
													new List<ToolData>()};

		//tool (use one)
		this.useToolList = new List<ToolData>[] {new List<ToolData>(),
													new List<ToolData>(),
													new List<ToolData>(),
													new List<ToolData>()};

		//default tool list
		this.defaultToolList = new List<ToolData>[] {new List<ToolData>(),
														new List<ToolData>(),
														new List<ToolData>(),
														new List<ToolData>()};

		//default tool list (search image)
		this.defaultToolList2 = new List<ToolData>[] {new List<ToolData>(),
														 new List<ToolData>(),
														 new List<ToolData>(),
														 new List<ToolData>()};

		//set all tool list
		this.toolData = new ToolData();
		// Each ID becomes a ToolData. A real tool goes to both the catalogue and defaultToolList,
		// with ItemOrder set to its array index. A separator goes only to defaultToolList, with an
		// empty icon, so positions in allToolList skip it.
		for (int i=0; i<this.standardToolID.Length; i++)
		{
			// A fresh object for each entry, so no two IDs share one ToolData.
			this.toolData = new ToolData();
			// Separators are recognised by their display text, not by ID, so the lookup text is
			// compared with Glossary 2627.
			if(Glossary.GetStringTrimAccesskey(this.standardToolID[i]) != Glossary.GetString(2627))  //1call
			{
				this.toolData.ToolName = Glossary.GetStringTrimAccesskey(this.standardToolID[i]);  //1call
				this.toolData.FileImageName = this.standardImageFileList[i];
				// This is the array index, not the catalogue position. For the DM list, Import
				// gets 4 while it sits at catalogue position 3, and the gap of one becomes a
				// separator row when displayed.
				this.toolData.ItemOrder = Convert.ToUInt32(i);
				this.allToolList[(int)ToolbarType.Standard].Add(this.toolData);
				this.defaultToolList[(int)ToolbarType.Standard].Add(this.toolData);
			}
			else
			{
				// Placeholder kept so CanUseFormat can skip it by name.
				this.toolData.ToolName = Glossary.GetString(2627);  //1call
				this.toolData.FileImageName = "";
				this.defaultToolList[(int)ToolbarType.Standard].Add(this.toolData);
			}
		}
		// Bounded by the image array, which must match editToolID in length.
		for (int i=0; i<this.editImageFileList.Length; i++)
		{
			this.toolData = new ToolData();
			if(Glossary.GetStringTrimAccesskey(this.editToolID[i]) != Glossary.GetString(2627))  //1call
			{
				this.toolData.ToolName = Glossary.GetStringTrimAccesskey(this.editToolID[i]);  //1call
				this.toolData.FileImageName = this.editImageFileList[i];
				this.toolData.ItemOrder = Convert.ToUInt32(i);
				this.allToolList[(int)ToolbarType.Edit].Add(this.toolData);
				this.defaultToolList[(int)ToolbarType.Edit].Add(this.toolData);
			}
			else
			{
				this.toolData.ToolName = Glossary.GetString(2627);  //1call
				this.toolData.FileImageName = "";
				this.defaultToolList[(int)ToolbarType.Edit].Add(this.toolData);
			}
		}
		// Mail entries also go into defaultToolList2, so the Email reset layout is the full mail
		// list in array order.
		for (int i=0; i<this.mailToolID.Length; i++)
		{
			this.toolData = new ToolData();
			if(Glossary.GetStringTrimAccesskey(this.mailToolID[i]) != Glossary.GetString(2627))  //1call
			{
				this.toolData.ToolName = Glossary.GetStringTrimAccesskey(this.mailToolID[i]);  //1call
				this.toolData.FileImageName = this.mailImageFileList[i];
				this.toolData.ItemOrder = Convert.ToUInt32(i);
				this.allToolList[(int)ToolbarType.Email].Add(this.toolData);
				this.defaultToolList[(int)ToolbarType.Email].Add(this.toolData);
				this.defaultToolList2[(int)ToolbarType.Email].Add(this.toolData);
			}
			else
			{
				this.toolData.ToolName = Glossary.GetString(2627);  //1call
				this.toolData.FileImageName = "";
				this.defaultToolList[(int)ToolbarType.Email].Add(this.toolData);
				this.defaultToolList2[(int)ToolbarType.Email].Add(this.toolData);
			}
		}
		// Voice entries have no default separators, so every entry reaches the catalogue.
		for (int i=0; i<this.voiceToolID.Length; i++)
		{
			this.toolData = new ToolData();
			if(Glossary.GetStringTrimAccesskey(this.voiceToolID[i]) != Glossary.GetString(2627))  //1call
			{
				this.toolData.ToolName = Glossary.GetStringTrimAccesskey(this.voiceToolID[i]);  //1call
				this.toolData.FileImageName = this.voiceImageFileList[i];
				this.toolData.ItemOrder = Convert.ToUInt32(i);
				this.allToolList[(int)ToolbarType.Voice].Add(this.toolData);
				this.defaultToolList[(int)ToolbarType.Voice].Add(this.toolData);
			}
			else
			{
				this.toolData.ToolName = Glossary.GetString(2627);  //1call
				this.toolData.FileImageName = "";
				this.defaultToolList[(int)ToolbarType.Voice].Add(this.toolData);
			}
		}

		//default tool list (set image file name)
		for (int i=0; i<this.defaultStandardID.Length; i++)
		{
			// Default entries are new objects, separate from the catalogue. Their ItemOrder is the
			// position in the default array, so separators keep their place in a reset.
			this.toolData = new ToolData();
			this.toolData.ToolName = Glossary.GetStringTrimAccesskey(this.defaultStandardID[i]);  //1call
			this.toolData.FileImageName = this.defaultStandardImage[i];
			this.toolData.ItemOrder = Convert.ToUInt32(i);
			this.defaultToolList2[(int)ToolbarType.Standard].Add(this.toolData);

		}
		for (int i=0; i<this.defaultEditID.Length; i++)
		{
			// Same pattern for the four default Edit tools.
			this.toolData = new ToolData();
			this.toolData.ToolName = Glossary.GetStringTrimAccesskey(this.defaultEditID[i]);  //1call
			this.toolData.FileImageName = this.defaultEditImage[i];
			this.toolData.ItemOrder = Convert.ToUInt32(i);
			this.defaultToolList2[(int)ToolbarType.Edit].Add(this.toolData);

		}
		for (int i=0; i<this.defaultVoiceID.Length; i++)
		{
			// Same pattern for the default voice layout, which lists every voice tool.
			this.toolData = new ToolData();
			this.toolData.ToolName = Glossary.GetStringTrimAccesskey(this.defaultVoiceID[i]);  //1call
			this.toolData.FileImageName = this.defaultVoiceImage[i];
			this.toolData.ItemOrder = Convert.ToUInt32(i);
			this.defaultToolList2[(int)ToolbarType.Voice].Add(this.toolData);
		}

	}

	/// <summary>
	/// format toolbar data
	/// 2007/01/29
	/// </summary>
	private void Data_Format()
	{
		// Copies the saved order of each tool onto the catalogue entry at its enum position. It
		// then appends entries whose flag is 1 to useToolList. The order of the appends does not
		// matter, because the list is sorted afterwards.
		if(UtilDataManager.GetInstance().ModuleType == OptionManagement.ModuleType.DM)
		{
			//tool bar standard set order
			this.allToolList[(int)ToolbarType.Standard][(int)DMStandardenum.ChangeStatus].ItemOrder = optionManager.clsTbStandard.uiChangeStatusOrder;
			// Enum positions are valid only because allToolList has not been sorted yet.
			this.allToolList[(int)ToolbarType.Standard][(int)DMStandardenum.ConvertDictation].ItemOrder = optionManager.clsTbStandard.uiConvertDictasionOrder;
			this.allToolList[(int)ToolbarType.Standard][(int)DMStandardenum.Decrypt].ItemOrder = optionManager.clsTbStandard.uiDecryptOrder;
			this.allToolList[(int)ToolbarType.Standard][(int)DMStandardenum.DeleteIndexMark].ItemOrder = optionManager.clsTbStandard.uiDeleteIndexMarkOrder;
			this.allToolList[(int)ToolbarType.Standard][(int)DMStandardenum.EditDictation].ItemOrder = optionManager.clsTbStandard.uiEditDictasionOrder;
			this.allToolList[(int)ToolbarType.Standard][(int)DMStandardenum.Encrypt].ItemOrder = optionManager.clsTbStandard.uiEncryptOrder;
			this.allToolList[(int)ToolbarType.Standard][(int)DMStandardenum.ExportDictation].ItemOrder = optionManager.clsTbStandard.uiExportDictasionOrder;
			this.allToolList[(int)ToolbarType.Standard][(int)DMStandardenum.HotkeyONOFF].ItemOrder = optionManager.clsTbStandard.uiHotKeysOrder;
			this.allToolList[(int)ToolbarType.Standard][(int)DMStandardenum.ImportDictation].ItemOrder = optionManager.clsTbStandard.uiImportDictasionOrder;
			this.allToolList[(int)ToolbarType.Standard][(int)DMStandardenum.InsertIndexMark].ItemOrder = optionManager.clsTbStandard.uiInsertIndexMarkOrder;
			this.allToolList[(int)ToolbarType.Standard][(int)DMStandardenum.Join].ItemOrder = optionManager.clsTbStandard.uiJoinOrder;
			this.allToolList[(int)ToolbarType.Standard][(int)DMStandardenum.Refresh].ItemOrder = optionManager.clsTbStandard.uiRefreshOrder;
			this.allToolList[(int)ToolbarType.Standard][(int)DMStandardenum.SelectSpearker].ItemOrder = optionManager.clsTbStandard.uiSelectSpeakerOrder;
			this.allToolList[(int)ToolbarType.Standard][(int)DMStandardenum.Split].ItemOrder = optionManager.clsTbStandard.uiSplitOrder;
			this.allToolList[(int)ToolbarType.Standard][(int)DMStandardenum.NewDictation].ItemOrder = optionManager.clsTbStandard.uiNewDictasionOrder;
			this.allToolList[(int)ToolbarType.Standard][(int)DMStandardenum.SwitchPlayback].ItemOrder = optionManager.clsTbStandard.uiSwitchToPlaybackControlWindowOrder;
			this.allToolList[(int)ToolbarType.Standard][(int)DMStandardenum.ViewIndexMark].ItemOrder = optionManager.clsTbStandard.uiViewAllIndexMarkOrder;

			this.allToolList[(int)ToolbarType.Standard][(int)DMStandardenum.EditJobData].ItemOrder = optionManager.clsTbStandard.uiEditJobDataOrder;
			this.allToolList[(int)ToolbarType.Standard][(int)DMStandardenum.IntroScan].ItemOrder = optionManager.clsTbStandard.uiIntroScanOrder;	//2018/08/29 Add

			//edit standard split
			this.allToolList[(int)ToolbarType.Standard][(int)DMStandardenum.OpenDocument].ItemOrder = optionManager.clsTbStandard.uiOpenDocumentOrder;  //2020/03/02 add
			this.allToolList[(int)ToolbarType.Standard][(int)DMStandardenum.AssociateWithDocument].ItemOrder = optionManager.clsTbStandard.uiAssociateWithDocumentOrder;  //2020/06/01 add
			this.allToolList[(int)ToolbarType.Standard][(int)DMStandardenum.RemoveAssociate].ItemOrder = optionManager.clsTbStandard.uiRemoveAssociationWithDocumentOrder;  //2020/06/01 add

			// A flag of 1 puts the shared catalogue object on the toolbar. Any other value leaves
			// the tool only in the available list.
			if(optionManager.clsTbStandard.uiNewDictasion == 1)
				this.useToolList[(int)ToolbarType.Standard].Add(this.allToolList[(int)ToolbarType.Standard][(int)DMStandardenum.NewDictation]);
			if(optionManager.clsTbStandard.uiEditDictasion == 1)
				this.useToolList[(int)ToolbarType.Standard].Add(this.allToolList[(int)ToolbarType.Standard][(int)DMStandardenum.EditDictation]);
			if(optionManager.clsTbStandard.uiEncrypt == 1)
				this.useToolList[(int)ToolbarType.Standard].Add(this.allToolList[(int)ToolbarType.Standard][(int)DMStandardenum.Encrypt]);
			if(optionManager.clsTbStandard.uiChangeStatus == 1)
				this.useToolList[(int)ToolbarType.Standard].Add(this.allToolList[(int)ToolbarType.Standard][(int)DMStandardenum.ChangeStatus]);
			if(optionManager.clsTbStandard.uiConvertDictasion == 1)
				this.useToolList[(int)ToolbarType.Standard].Add(this.allToolList[(int)ToolbarType.Standard][(int)DMStandardenum.ConvertDictation]);
			if(optionManager.clsTbStandard.uiDecrypt == 1)
				this.useToolList[(int)ToolbarType.Standard].Add(this.allToolList[(int)ToolbarType.Standard][(int)DMStandardenum.Decrypt]);
			if(optionManager.clsTbStandard.uiOpenDocument == 1)  //2020/06/01 add
				this.useToolList[(int)ToolbarType.Standard].Add(this.allToolList[(int)ToolbarType.Standard][(int)DMStandardenum.OpenDocument]);
			if(optionManager.clsTbStandard.uiAssociateWithDocument == 1)  //2020/06/01 add
				this.useToolList[(int)ToolbarType.Standard].Add(this.allToolList[(int)ToolbarType.Standard][(int)DMStandardenum.AssociateWithDocument]);
			if(optionManager.clsTbStandard.uiRemoveAssociationWithDocument == 1)  //2020/06/01 add
				this.useToolList[(int)ToolbarType.Standard].Add(this.allToolList[(int)ToolbarType.Standard][(int)DMStandardenum.RemoveAssociate]);

			if(this.optionManager.clsTbStandard.uiDeleteIndexMark == 1)
				this.useToolList[(int)ToolbarType.Standard].Add(this.allToolList[(int)ToolbarType.Standard][(int)DMStandardenum.DeleteIndexMark]);
			if(this.optionManager.clsTbStandard.uiExportDictasion == 1)
				this.useToolList[(int)ToolbarType.Standard].Add(this.allToolList[(int)ToolbarType.Standard][(int)DMStandardenum.ExportDictation]);
			if(this.optionManager.clsTbStandard.uiHotKeys == 1)
				this.useToolList[(int)ToolbarType.Standard].Add(this.allToolList[(int)ToolbarType.Standard][(int)DMStandardenum.HotkeyONOFF]);
			if(this.optionManager.clsTbStandard.uiImportDictasion == 1)
				this.useToolList[(int)ToolbarType.Standard].Add(this.allToolList[(int)ToolbarType.Standard][(int)DMStandardenum.ImportDictation]);
			if(this.optionManager.clsTbStandard.uiInsertIndexMark == 1)
				this.useToolList[(int)ToolbarType.Standard].Add(this.allToolList[(int)ToolbarType.Standard][(int)DMStandardenum.InsertIndexMark]);
			if(this.optionManager.clsTbStandard.uiJoin == 1)
				this.useToolList[(int)ToolbarType.Standard].Add(this.allToolList[(int)ToolbarType.Standard][(int)DMStandardenum.Join]);
			if(this.optionManager.clsTbStandard.uiRefresh == 1)
				this.useToolList[(int)ToolbarType.Standard].Add(this.allToolList[(int)ToolbarType.Standard][(int)DMStandardenum.Refresh]);
			if(this.optionManager.clsTbStandard.uiSelectSpeaker == 1)
				this.useToolList[(int)ToolbarType.Standard].Add(this.allToolList[(int)ToolbarType.Standard][(int)DMStandardenum.SelectSpearker]);
			if(this.optionManager.clsTbStandard.uiSplit == 1)
				this.useToolList[(int)ToolbarType.Standard].Add(this.allToolList[(int)ToolbarType.Standard][(int)DMStandardenum.Split]);
			if(this.optionManager.clsTbStandard.uiSwitchToPlaybackControlWindow == 1)
				this.useToolList[(int)ToolbarType.Standard].Add(this.allToolList[(int)ToolbarType.Standard][(int)DMStandardenum.SwitchPlayback]);
			if(this.optionManager.clsTbStandard.uiViewAllIndexMark == 1)
				this.useToolList[(int)ToolbarType.Standard].Add(this.allToolList[(int)ToolbarType.Standard][(int)DMStandardenum.ViewIndexMark]);
			if(this.optionManager.clsTbStandard.uiIntroScan == 1)	//2018/08/29 Add
				this.useToolList[(int)ToolbarType.Standard].Add(this.allToolList[(int)ToolbarType.Standard][(int)DMStandardenum.IntroScan]);
			if(this.optionManager.clsTbStandard.uiEditJobData == 1)
				this.useToolList[(int)ToolbarType.Standard].Add(this.allToolList[(int)ToolbarType.Standard][(int)DMStandardenum.EditJobData]);

			//tool bar voice set order
			this.allToolList[(int)ToolbarType.Voice][(int)VoiceenumDM.DoOnlineVoiceRecognition].ItemOrder = optionManager.clsTbVoice.uiDoRealTimeOrder;
			this.allToolList[(int)ToolbarType.Voice][(int)VoiceenumDM.AddToRecognitionQueue].ItemOrder = optionManager.clsTbVoice.uiAddToRecognitionQOrder;
			this.allToolList[(int)ToolbarType.Voice][(int)VoiceenumDM.StartRecognitionQueue].ItemOrder = optionManager.clsTbVoice.uiStartRecognitionQOrder;
			this.allToolList[(int)ToolbarType.Voice][(int)VoiceenumDM.StopRecognitionQueue].ItemOrder = optionManager.clsTbVoice.uiStopRecognitionQOrder;
			this.allToolList[(int)ToolbarType.Voice][(int)VoiceenumDM.Requeue].ItemOrder = optionManager.clsTbVoice.uiRequeueOrder;
			this.allToolList[(int)ToolbarType.Voice][(int)VoiceenumDM.AddToAdaptation].ItemOrder = optionManager.clsTbVoice.uiAddToAdaptOrder;
			this.allToolList[(int)ToolbarType.Voice][(int)VoiceenumDM.AdaptAllFiles].ItemOrder = optionManager.clsTbVoice.uiAdaptAllOrder;
			this.allToolList[(int)ToolbarType.Voice][(int)VoiceenumDM.DoVocabularyAdaptation].ItemOrder = optionManager.clsTbVoice.uiDoVocabularyOrder;
			this.allToolList[(int)ToolbarType.Voice][(int)VoiceenumDM.DoAcousticAdaptation].ItemOrder = optionManager.clsTbVoice.uiDoAcousticOrder;
			this.allToolList[(int)ToolbarType.Voice][(int)VoiceenumDM.RemoveFromQueue].ItemOrder = optionManager.clsTbVoice.uiRemoveFromQOrder;
			this.allToolList[(int)ToolbarType.Voice][(int)VoiceenumDM.ClearQueue].ItemOrder = optionManager.clsTbVoice.uiClearQueueOrder;
			this.allToolList[(int)ToolbarType.Voice][(int)VoiceenumDM.CheckAllItems].ItemOrder = optionManager.clsTbVoice.uiCheckAllItemsOrder;
			this.allToolList[(int)ToolbarType.Voice][(int)VoiceenumDM.UncheckAllItems].ItemOrder = optionManager.clsTbVoice.uiUncheckAllItemsOrder;
			this.allToolList[(int)ToolbarType.Voice][(int)VoiceenumDM.AddFieldsToTemplate].ItemOrder = optionManager.clsTbVoice.uiAddFieldsToTemplateOrder;

			// Each voice tool whose flag is 1 joins the toolbar, using the same shared object as
			// the catalogue.
			if(optionManager.clsTbVoice.uiDoRealTime == 1)
				useToolList[(int)ToolbarType.Voice].Add(allToolList[(int)ToolbarType.Voice][(int)VoiceenumDM.DoOnlineVoiceRecognition]);
			if(optionManager.clsTbVoice.uiAddToRecognitionQ == 1)
				useToolList[(int)ToolbarType.Voice].Add(allToolList[(int)ToolbarType.Voice][(int)VoiceenumDM.AddToRecognitionQueue]);
			if(optionManager.clsTbVoice.uiStartRecognitionQ == 1)
				useToolList[(int)ToolbarType.Voice].Add(allToolList[(int)ToolbarType.Voice][(int)VoiceenumDM.StartRecognitionQueue]);
			if(optionManager.clsTbVoice.uiStopRecognitionQ == 1)
				useToolList[(int)ToolbarType.Voice].Add(allToolList[(int)ToolbarType.Voice][(int)VoiceenumDM.StopRecognitionQueue]);
			if(optionManager.clsTbVoice.uiRequeue == 1)
				useToolList[(int)ToolbarType.Voice].Add(allToolList[(int)ToolbarType.Voice][(int)VoiceenumDM.Requeue]);
			if(optionManager.clsTbVoice.uiAddToAdapt == 1)
				useToolList[(int)ToolbarType.Voice].Add(allToolList[(int)ToolbarType.Voice][(int)VoiceenumDM.AddToAdaptation]);
			if(optionManager.clsTbVoice.uiAdaptAll == 1)
				useToolList[(int)ToolbarType.Voice].Add(allToolList[(int)ToolbarType.Voice][(int)VoiceenumDM.AdaptAllFiles]);
			if(optionManager.clsTbVoice.uiDoVocabulary == 1)
				useToolList[(int)ToolbarType.Voice].Add(allToolList[(int)ToolbarType.Voice][(int)VoiceenumDM.DoVocabularyAdaptation]);
			if(optionManager.clsTbVoice.uiDoAcoustic == 1)
				useToolList[(int)ToolbarType.Voice].Add(allToolList[(int)ToolbarType.Voice][(int)VoiceenumDM.DoAcousticAdaptation]);
			if(optionManager.clsTbVoice.uiRemoveFromQ == 1)
				useToolList[(int)ToolbarType.Voice].Add(allToolList[(int)ToolbarType.Voice][(int)VoiceenumDM.RemoveFromQueue]);
			if(optionManager.clsTbVoice.uiClearQueue == 1)
				useToolList[(int)ToolbarType.Voice].Add(allToolList[(int)ToolbarType.Voice][(int)VoiceenumDM.ClearQueue]);
			if(optionManager.clsTbVoice.uiCheckAllItems == 1)
				useToolList[(int)ToolbarType.Voice].Add(allToolList[(int)ToolbarType.Voice][(int)VoiceenumDM.CheckAllItems]);
			if(optionManager.clsTbVoice.uiUncheckAllItems == 1)
				useToolList[(int)ToolbarType.Voice].Add(allToolList[(int)ToolbarType.Voice][(int)VoiceenumDM.UncheckAllItems]);
			if(optionManager.clsTbVoice.uiAddFieldsToTemplate == 1)
				useToolList[(int)ToolbarType.Voice].Add(allToolList[(int)ToolbarType.Voice][(int)VoiceenumDM.AddFieldsToTemplate]);
		}
		else
		{
			//tool bar standard set order
			this.allToolList[(int)ToolbarType.Standard][(int)TMStandardenum.ChangeStatus].ItemOrder = optionManager.clsTbStandard.uiChangeStatusOrder;
			// TM branch: the same pattern with TMStandardenum positions, plus the TM-only start
			// commands and foot switch settings.
			this.allToolList[(int)ToolbarType.Standard][(int)TMStandardenum.ConvertDictation].ItemOrder = optionManager.clsTbStandard.uiConvertDictasionOrder;
			this.allToolList[(int)ToolbarType.Standard][(int)TMStandardenum.Decrypt].ItemOrder = optionManager.clsTbStandard.uiDecryptOrder;
			this.allToolList[(int)ToolbarType.Standard][(int)TMStandardenum.DeleteIndexMark].ItemOrder = optionManager.clsTbStandard.uiDeleteIndexMarkOrder;
			this.allToolList[(int)ToolbarType.Standard][(int)TMStandardenum.ExportDictation].ItemOrder = optionManager.clsTbStandard.uiExportDictasionOrder;
			this.allToolList[(int)ToolbarType.Standard][(int)TMStandardenum.HotkeysOnOff].ItemOrder = optionManager.clsTbStandard.uiHotKeysOrder;
			this.allToolList[(int)ToolbarType.Standard][(int)TMStandardenum.ImportDictation].ItemOrder = optionManager.clsTbStandard.uiImportDictasionOrder;
			this.allToolList[(int)ToolbarType.Standard][(int)TMStandardenum.InsertIndexMark].ItemOrder = optionManager.clsTbStandard.uiInsertIndexMarkOrder;
			this.allToolList[(int)ToolbarType.Standard][(int)TMStandardenum.Join].ItemOrder = optionManager.clsTbStandard.uiJoinOrder;
			this.allToolList[(int)ToolbarType.Standard][(int)TMStandardenum.Refresh].ItemOrder = optionManager.clsTbStandard.uiRefreshOrder;
			this.allToolList[(int)ToolbarType.Standard][(int)TMStandardenum.SelectSpeaker].ItemOrder = optionManager.clsTbStandard.uiSelectSpeakerOrder;
			this.allToolList[(int)ToolbarType.Standard][(int)TMStandardenum.Split].ItemOrder = optionManager.clsTbStandard.uiSplitOrder;
			this.allToolList[(int)ToolbarType.Standard][(int)TMStandardenum.SwitchToPlaybackControl].ItemOrder = optionManager.clsTbStandard.uiSwitchToPlaybackControlWindowOrder;
			this.allToolList[(int)ToolbarType.Standard][(int)TMStandardenum.ViewAllIndexMark].ItemOrder = optionManager.clsTbStandard.uiViewAllIndexMarkOrder;
			this.allToolList[(int)ToolbarType.Standard][(int)TMStandardenum.EditJobData].ItemOrder = optionManager.clsTbStandard.uiEditJobDataOrder;
			this.allToolList[(int)ToolbarType.Standard][(int)TMStandardenum.IntroScan].ItemOrder = optionManager.clsTbStandard.uiIntroScanOrder;	//2018/08/29 Add

			//20081120
			this.allToolList[(int)ToolbarType.Standard][(int)TMStandardenum.StartAudioCapture].ItemOrder = optionManager.clsTbStandard.uiStartAudioCaptureOrder;
			this.allToolList[(int)ToolbarType.Standard][(int)TMStandardenum.StartTranscirption].ItemOrder = optionManager.clsTbStandard.uiStartTranscriptionOrder;
			//2021/01/26 Add
			this.allToolList[(int)ToolbarType.Standard][(int)TMStandardenum.FootSwitchSettings].ItemOrder = optionManager.clsTbStandard.uiFootSwitchSettingsOrder;

			//edit standard split
			this.allToolList[(int)ToolbarType.Standard][(int)TMStandardenum.OpenDocument].ItemOrder = optionManager.clsTbStandard.uiOpenDocumentOrder;  //2020/03/02 add
			this.allToolList[(int)ToolbarType.Standard][(int)TMStandardenum.AssociateWithDocument].ItemOrder = optionManager.clsTbStandard.uiAssociateWithDocumentOrder;  //2020/06/01 add
			this.allToolList[(int)ToolbarType.Standard][(int)TMStandardenum.RemoveAssociate].ItemOrder = optionManager.clsTbStandard.uiRemoveAssociationWithDocumentOrder;  //2020/06/01 add

			// The TM-only tools are placed first, but the later sort decides where they end up.
			if(optionManager.clsTbStandard.uiStartTranscription == 1)
				this.useToolList[(int)ToolbarType.Standard].Add(this.allToolList[(int)ToolbarType.Standard][(int)TMStandardenum.StartTranscirption]);
			if(optionManager.clsTbStandard.uiStartAudioCapture == 1)
				this.useToolList[(int)ToolbarType.Standard].Add(this.allToolList[(int)ToolbarType.Standard][(int)TMStandardenum.StartAudioCapture]);
			if(optionManager.clsTbStandard.uiChangeStatus == 1)
				this.useToolList[(int)ToolbarType.Standard].Add(this.allToolList[(int)ToolbarType.Standard][(int)TMStandardenum.ChangeStatus]);
			if(optionManager.clsTbStandard.uiConvertDictasion == 1)
				this.useToolList[(int)ToolbarType.Standard].Add(this.allToolList[(int)ToolbarType.Standard][(int)TMStandardenum.ConvertDictation]);
			if(optionManager.clsTbStandard.uiDecrypt == 1)
				this.useToolList[(int)ToolbarType.Standard].Add(this.allToolList[(int)ToolbarType.Standard][(int)TMStandardenum.Decrypt]);
			if(optionManager.clsTbStandard.uiOpenDocument == 1)  //2020/06/01 add
				this.useToolList[(int)ToolbarType.Standard].Add(this.allToolList[(int)ToolbarType.Standard][(int)TMStandardenum.OpenDocument]);
			if(optionManager.clsTbStandard.uiAssociateWithDocument == 1)  //2020/06/01 add
				this.useToolList[(int)ToolbarType.Standard].Add(this.allToolList[(int)ToolbarType.Standard][(int)TMStandardenum.AssociateWithDocument]);
			if(optionManager.clsTbStandard.uiRemoveAssociationWithDocument == 1)  //2020/06/01 add
				this.useToolList[(int)ToolbarType.Standard].Add(this.allToolList[(int)ToolbarType.Standard][(int)TMStandardenum.RemoveAssociate]);

			if(this.optionManager.clsTbStandard.uiDeleteIndexMark == 1)
				this.useToolList[(int)ToolbarType.Standard].Add(this.allToolList[(int)ToolbarType.Standard][(int)TMStandardenum.DeleteIndexMark]);
			if(this.optionManager.clsTbStandard.uiExportDictasion == 1)
				this.useToolList[(int)ToolbarType.Standard].Add(this.allToolList[(int)ToolbarType.Standard][(int)TMStandardenum.ExportDictation]);
			if(this.optionManager.clsTbStandard.uiHotKeys == 1)
				this.useToolList[(int)ToolbarType.Standard].Add(this.allToolList[(int)ToolbarType.Standard][(int)TMStandardenum.HotkeysOnOff]);
			if(this.optionManager.clsTbStandard.uiImportDictasion == 1)
				this.useToolList[(int)ToolbarType.Standard].Add(this.allToolList[(int)ToolbarType.Standard][(int)TMStandardenum.ImportDictation]);
			if(this.optionManager.clsTbStandard.uiInsertIndexMark == 1)
				this.useToolList[(int)ToolbarType.Standard].Add(this.allToolList[(int)ToolbarType.Standard][(int)TMStandardenum.InsertIndexMark]);
			if(this.optionManager.clsTbStandard.uiJoin == 1)
				this.useToolList[(int)ToolbarType.Standard].Add(this.allToolList[(int)ToolbarType.Standard][(int)TMStandardenum.Join]);
			if(this.optionManager.clsTbStandard.uiRefresh == 1)
				this.useToolList[(int)ToolbarType.Standard].Add(this.allToolList[(int)ToolbarType.Standard][(int)TMStandardenum.Refresh]);
			if(this.optionManager.clsTbStandard.uiSelectSpeaker == 1)
				this.useToolList[(int)ToolbarType.Standard].Add(this.allToolList[(int)ToolbarType.Standard][(int)TMStandardenum.SelectSpeaker]);
			if(this.optionManager.clsTbStandard.uiSplit == 1)
				this.useToolList[(int)ToolbarType.Standard].Add(this.allToolList[(int)ToolbarType.Standard][(int)TMStandardenum.Split]);
			if(this.optionManager.clsTbStandard.uiSwitchToPlaybackControlWindow == 1)
				this.useToolList[(int)ToolbarType.Standard].Add(this.allToolList[(int)ToolbarType.Standard][(int)TMStandardenum.SwitchToPlaybackControl]);
			if(this.optionManager.clsTbStandard.uiViewAllIndexMark == 1)
				this.useToolList[(int)ToolbarType.Standard].Add(this.allToolList[(int)ToolbarType.Standard][(int)TMStandardenum.ViewAllIndexMark]);
			if(this.optionManager.clsTbStandard.uiIntroScan == 1)		//2018/08/29 Add
				this.useToolList[(int)ToolbarType.Standard].Add(this.allToolList[(int)ToolbarType.Standard][(int)TMStandardenum.IntroScan]);
			if(this.optionManager.clsTbStandard.uiEditJobData == 1)
				this.useToolList[(int)ToolbarType.Standard].Add(this.allToolList[(int)ToolbarType.Standard][(int)TMStandardenum.EditJobData]);
			if(this.optionManager.clsTbStandard.uiFootSwitchSettings == 1)//2021/01/26 Add
				this.useToolList[(int)ToolbarType.Standard].Add(this.allToolList[(int)ToolbarType.Standard][(int)TMStandardenum.FootSwitchSettings]);

			// VoiceenumTM is used here because the TM catalogue has no online recognition entry.
			// DM positions would shift every order by one.
			this.allToolList[(int)ToolbarType.Voice][(int)VoiceenumTM.AddToRecognitionQueue].ItemOrder = optionManager.clsTbVoice.uiAddToRecognitionQOrder;
			this.allToolList[(int)ToolbarType.Voice][(int)VoiceenumTM.StartRecognitionQueue].ItemOrder = optionManager.clsTbVoice.uiStartRecognitionQOrder;
			this.allToolList[(int)ToolbarType.Voice][(int)VoiceenumTM.StopRecognitionQueue].ItemOrder = optionManager.clsTbVoice.uiStopRecognitionQOrder;
			this.allToolList[(int)ToolbarType.Voice][(int)VoiceenumTM.Requeue].ItemOrder = optionManager.clsTbVoice.uiRequeueOrder;
			this.allToolList[(int)ToolbarType.Voice][(int)VoiceenumTM.AddToAdaptation].ItemOrder = optionManager.clsTbVoice.uiAddToAdaptOrder;
			this.allToolList[(int)ToolbarType.Voice][(int)VoiceenumTM.AdaptAllFiles].ItemOrder = optionManager.clsTbVoice.uiAdaptAllOrder;
			this.allToolList[(int)ToolbarType.Voice][(int)VoiceenumTM.DoVocabularyAdaptation].ItemOrder = optionManager.clsTbVoice.uiDoVocabularyOrder;
			this.allToolList[(int)ToolbarType.Voice][(int)VoiceenumTM.DoAcousticAdaptation].ItemOrder = optionManager.clsTbVoice.uiDoAcousticOrder;
			this.allToolList[(int)ToolbarType.Voice][(int)VoiceenumTM.RemoveFromQueue].ItemOrder = optionManager.clsTbVoice.uiRemoveFromQOrder;
			this.allToolList[(int)ToolbarType.Voice][(int)VoiceenumTM.ClearQueue].ItemOrder = optionManager.clsTbVoice.uiClearQueueOrder;
			this.allToolList[(int)ToolbarType.Voice][(int)VoiceenumTM.CheckAllItems].ItemOrder = optionManager.clsTbVoice.uiCheckAllItemsOrder;
			this.allToolList[(int)ToolbarType.Voice][(int)VoiceenumTM.UncheckAllItems].ItemOrder = optionManager.clsTbVoice.uiUncheckAllItemsOrder;
			this.allToolList[(int)ToolbarType.Voice][(int)VoiceenumTM.AddFieldsToTemplate].ItemOrder = optionManager.clsTbVoice.uiAddFieldsToTemplateOrder;

			// TM voice flags, matched to the same positions as the orders above.
			if(optionManager.clsTbVoice.uiAddToRecognitionQ == 1)
				useToolList[(int)ToolbarType.Voice].Add(allToolList[(int)ToolbarType.Voice][(int)VoiceenumTM.AddToRecognitionQueue]);
			if(optionManager.clsTbVoice.uiStartRecognitionQ == 1)
				useToolList[(int)ToolbarType.Voice].Add(allToolList[(int)ToolbarType.Voice][(int)VoiceenumTM.StartRecognitionQueue]);
			if(optionManager.clsTbVoice.uiStopRecognitionQ == 1)
				useToolList[(int)ToolbarType.Voice].Add(allToolList[(int)ToolbarType.Voice][(int)VoiceenumTM.StopRecognitionQueue]);
			if(optionManager.clsTbVoice.uiRequeue == 1)
				useToolList[(int)ToolbarType.Voice].Add(allToolList[(int)ToolbarType.Voice][(int)VoiceenumTM.Requeue]);
			if(optionManager.clsTbVoice.uiAddToAdapt == 1)
				useToolList[(int)ToolbarType.Voice].Add(allToolList[(int)ToolbarType.Voice][(int)VoiceenumTM.AddToAdaptation]);
			if(optionManager.clsTbVoice.uiAdaptAll == 1)
				useToolList[(int)ToolbarType.Voice].Add(allToolList[(int)ToolbarType.Voice][(int)VoiceenumTM.AdaptAllFiles]);
			if(optionManager.clsTbVoice.uiDoVocabulary == 1)
				useToolList[(int)ToolbarType.Voice].Add(allToolList[(int)ToolbarType.Voice][(int)VoiceenumTM.DoVocabularyAdaptation]);
			if(optionManager.clsTbVoice.uiDoAcoustic == 1)
				useToolList[(int)ToolbarType.Voice].Add(allToolList[(int)ToolbarType.Voice][(int)VoiceenumTM.DoAcousticAdaptation]);
			if(optionManager.clsTbVoice.uiRemoveFromQ == 1)
				useToolList[(int)ToolbarType.Voice].Add(allToolList[(int)ToolbarType.Voice][(int)VoiceenumTM.RemoveFromQueue]);
			if(optionManager.clsTbVoice.uiClearQueue == 1)
				useToolList[(int)ToolbarType.Voice].Add(allToolList[(int)ToolbarType.Voice][(int)VoiceenumTM.ClearQueue]);
			if(optionManager.clsTbVoice.uiCheckAllItems == 1)
				useToolList[(int)ToolbarType.Voice].Add(allToolList[(int)ToolbarType.Voice][(int)VoiceenumTM.CheckAllItems]);
			if(optionManager.clsTbVoice.uiUncheckAllItems == 1)
				useToolList[(int)ToolbarType.Voice].Add(allToolList[(int)ToolbarType.Voice][(int)VoiceenumTM.UncheckAllItems]);
			if(optionManager.clsTbVoice.uiAddFieldsToTemplate == 1)
				useToolList[(int)ToolbarType.Voice].Add(allToolList[(int)ToolbarType.Voice][(int)VoiceenumTM.AddFieldsToTemplate]);
		}
		//tool bar edit set order
		this.allToolList[(int)ToolbarType.Edit][(int)Editenum.Copy].ItemOrder = optionManager.clsTbEdit.uiCopyOrder;
		// Edit and Email are common to both modules, so they are loaded after either branch.
		this.allToolList[(int)ToolbarType.Edit][(int)Editenum.CopyToFolder].ItemOrder = optionManager.clsTbEdit.uiCopyToFolderOrder;
		this.allToolList[(int)ToolbarType.Edit][(int)Editenum.Cut].ItemOrder = optionManager.clsTbEdit.uiCutOrder;
		this.allToolList[(int)ToolbarType.Edit][(int)Editenum.Delete].ItemOrder = optionManager.clsTbEdit.uiDeleteOrder;
		this.allToolList[(int)ToolbarType.Edit][(int)Editenum.MoveToFolder].ItemOrder = optionManager.clsTbEdit.uiMoveToFolderOrder;
		this.allToolList[(int)ToolbarType.Edit][(int)Editenum.Paste].ItemOrder = optionManager.clsTbEdit.uiPasteOrder;

		// Edit tools whose flag is 1 join the Edit toolbar.
		if(optionManager.clsTbEdit.uiCopy == 1)
			useToolList[(int)ToolbarType.Edit].Add(allToolList[(int)ToolbarType.Edit][(int)Editenum.Copy]);
		if(optionManager.clsTbEdit.uiCopyToFolder == 1)
			useToolList[(int)ToolbarType.Edit].Add(allToolList[(int)ToolbarType.Edit][(int)Editenum.CopyToFolder]);
		if(optionManager.clsTbEdit.uiCut == 1)
			useToolList[(int)ToolbarType.Edit].Add(allToolList[(int)ToolbarType.Edit][(int)Editenum.Cut]);
		if(optionManager.clsTbEdit.uiDelete == 1)
			useToolList[(int)ToolbarType.Edit].Add(allToolList[(int)ToolbarType.Edit][(int)Editenum.Delete]);
		if(optionManager.clsTbEdit.uiMoveToFolder == 1)
			useToolList[(int)ToolbarType.Edit].Add(allToolList[(int)ToolbarType.Edit][(int)Editenum.MoveToFolder]);
		if(optionManager.clsTbEdit.uiPaste == 1)
			useToolList[(int)ToolbarType.Edit].Add(allToolList[(int)ToolbarType.Edit][(int)Editenum.Paste]);

		//20081120
		this.allToolList[(int)ToolbarType.Email][(int)Mailenum.SendAndReceive].ItemOrder = optionManager.clsTbEmailFtp.uiSendAndReceiveOrder;
		// The three mail entries map one to one to Mailenum positions.
		this.allToolList[(int)ToolbarType.Email][(int)Mailenum.SubmitForEmail].ItemOrder = optionManager.clsTbEmailFtp.uiSubmitForEmailOrder;
		this.allToolList[(int)ToolbarType.Email][(int)Mailenum.SubmitForFTP].ItemOrder = optionManager.clsTbEmailFtp.uiSubmitFtpOrder;

		//20081120
		if(optionManager.clsTbEmailFtp.uiSendAndReceive == 1)
			useToolList[(int)ToolbarType.Email].Add(allToolList[(int)ToolbarType.Email][(int)Mailenum.SendAndReceive]);
		// Mail tools whose flag is 1 join the Email toolbar.
		if(optionManager.clsTbEmailFtp.uiSubmitForEmail == 1)
			useToolList[(int)ToolbarType.Email].Add(allToolList[(int)ToolbarType.Email][(int)Mailenum.SubmitForEmail]);
		if(optionManager.clsTbEmailFtp.uiSubmitFtp == 1)
			useToolList[(int)ToolbarType.Email].Add(allToolList[(int)ToolbarType.Email][(int)Mailenum.SubmitForFTP]);

		//order re-set
		ListSort();
		int sort = -1;
		for (int i=0; i<this.useToolList[this.index].Count; i++)
		{
			if (this.useToolList[this.index][i].ItemOrder == sort)
			{
				this.useToolList[this.index][i].ItemOrder = Convert.ToUInt32(this.useToolList[this.index][i].ItemOrder + 1);
				sort = (int)this.useToolList[this.index][i].ItemOrder;
			}
		}

		//set list view
		int k = 0;
		// Fills the right list for the current slot from the sorted useToolList. k is the row
		// being filled. When the next tool's ItemOrder is above k, a separator row is added and
		// i-- retries that tool at k+1. For example, orders 0 and 2 give tool, separator, tool.
		for (int i=0; i<this.useToolList[this.index].Count; i++)
		{
			// Stops once k passes the last tool's order.
			if (k >= (this.useToolList[this.index][this.useToolList[this.index].Count - 1].ItemOrder + 1 ))
				return;

			if(this.useToolList[this.index][i].ItemOrder == k)
			{
				//tool bar set
				this.nowUseListView.Items.Add(this.useToolList[this.index][i].ToolName, this.useToolList[this.index][i].FileImageName);
			}
			else
			{
				//separate set
				this.nowUseListView.Items.Add(Glossary.GetString(2627));  //1call
				// Retries the same tool on the next row.
				i--;
			}
			// Each pass fills exactly one row, either a tool or a separator.
			k++;
		}

		//can use list
		this.CanUseFormat();
	}

	/// <summary>
	/// reset tool bar
	/// 2007/01/29
	/// </summary>
	public void ResetToolbar()
	{
		// Replaces both lists for the current slot with defaultToolList2. useToolList is not
		// touched, so the reset becomes the stored layout only when CloseData runs, as the reset
		// button does.
		this.canUseListView.Items.Clear();
		this.nowUseListView.Items.Clear();
		// The separator is always offered as the first available row.
		this.canUseListView.Items.Add(Glossary.GetString(2627));  //1call
		for (int i=0; i<this.defaultToolList2[this.index].Count; i++)
		{
			// Separator rows get no image key.
			if(this.defaultToolList2[this.index][i].ToolName == Glossary.GetString(2627))  //1call
			{
				this.nowUseListView.Items.Add(this.defaultToolList2[this.index][i].ToolName);
			}
			else
			{
				this.nowUseListView.Items.Add(this.defaultToolList2[this.index][i].ToolName, this.defaultToolList2[this.index][i].FileImageName);
			}
		}
		// The available list becomes every catalogue tool not in the default layout.
		this.CanUseFormat();
	}

	/// <summary>
	/// Set sort
	/// 2007/01/29
	/// </summary>
	public void ListSort()
	{
		// Sorts each slot's catalogue and toolbar list with CompareToobar. After this, positions
		// in allToolList no longer match the enums, and no code after the first call indexes by
		// enum.
		CompareToobar Sorter = new CompareToobar();
		this.allToolList[(int)ToolbarType.Standard].Sort(Sorter);
		this.allToolList[(int)ToolbarType.Edit].Sort(Sorter);
		this.allToolList[(int)ToolbarType.Email].Sort(Sorter);
		this.allToolList[(int)ToolbarType.Voice].Sort(Sorter);
		this.useToolList[(int)ToolbarType.Standard].Sort(Sorter);
		this.useToolList[(int)ToolbarType.Edit].Sort(Sorter);
		this.useToolList[(int)ToolbarType.Email].Sort(Sorter);
		this.useToolList[(int)ToolbarType.Voice].Sort(Sorter);
	}

	/// <summary>
	/// display tool bar change
	/// 2007/01/29
	/// </summary>
	/// <param name="selectNo">selectNo</param>
	private void DisplayToolBarChange(int selectNo)
	{
		//set sort
		this.ListSort();

		// Saves the outgoing slot first. CloseData reads nowUseListView, which still shows the old
		// slot, and uses this.index, so it must run before index changes.
		this.CloseData();
		// From here on every per-slot array is read for the new slot.
		this.index = selectNo;
		this.canUseListView.Items.Clear();
		this.nowUseListView.Items.Clear();

		//set sort
		this.ListSort();

		//set list view
		int k = 0;
		//set order
		this.ListSort();
		// The same gap-walking rebuild as in Data_Format, now for the new slot. For example,
		// orders 1 and 2 give separator, tool, tool.
		for (int i=0; i<this.useToolList[this.index].Count; i++)
		{
			// Stops once the row after the last tool's order is reached.
			if (k >= (this.useToolList[this.index][this.useToolList[this.index].Count - 1].ItemOrder + 1 ))
				return;

			if(this.useToolList[this.index][i].ItemOrder == k)
			{
				//tool bar set
				nowUseListView.Items.Add(this.useToolList[this.index][i].ToolName, this.useToolList[this.index][i].FileImageName);
			}
			else
			{
				//separate set
				nowUseListView.Items.Add(Glossary.GetString(2627));  //1call
				// The tool is retried on the next row after the separator.
				i--;
			}
			k++;
		}

		//can use list
		this.CanUseFormat();
		// Emptied after the view is filled. From here the list view is the only copy of this slot
		// until the next CloseData rebuilds the list.
		this.useToolList[this.index].Clear();
	}

	/// <summary>
	/// format can use list
	/// 2007/01/29
	/// </summary>
	private void CanUseFormat()
	{
		// Rebuilt from scratch each time, so the left list always equals the catalogue minus the
		// right list, plus one separator row.
		this.canUseListView.Items.Clear();
		this.canUseListView.Items.Add(Glossary.GetString(2627));  //1call
		// f records whether the tool is missing from the right list and is reset after every
		// catalogue entry.
		bool f = true;
		for (int i=0; i<this.defaultToolList[this.index].Count; i++)
		{
			// Separator placeholders in defaultToolList are skipped, because the single separator
			// row was added above.
			if(this.defaultToolList[this.index][i].ToolName != Glossary.GetString(2627))  //1call
			{
				for (int j=0; j<this.nowUseListView.Items.Count; j++)
				{
					// Match by display text. For example, with Cut and Copy on the toolbar, the
					// Edit slot offers the separator, Paste, Delete, CopyToFolder and
					// MoveToFolder.
					if (this.defaultToolList[this.index][i].ToolName == this.nowUseListView.Items[j].Text)
					{
						f = false;
						break;
					}
				}
				if (f == true)
				{
					// Keeps the catalogue order and uses the same icon key as the catalogue entry.
					this.canUseListView.Items.Add(this.defaultToolList[this.index][i].ToolName, this.defaultToolList[this.index][i].FileImageName);
				}
				f = true;
			}
		}
	}

	/// <summary>
	/// close data
	/// 2007/01/29
	/// </summary>
	private void CloseData()
	{
		//set order
		this.ListSort();
		//clear use data
		this.useToolList[this.index].Clear();
		// The row number becomes ItemOrder, with separator rows counted. Rows Cut, separator, Copy
		// therefore store Cut as 0 and Copy as 2, and the gap at 1 is shown again as a separator.
		for (int i=0; i<this.nowUseListView.Items.Count; i++)
		{
			// Separator rows are not stored as entries; they survive only as gaps in ItemOrder.
			if (this.nowUseListView.Items[i].Text != Glossary.GetString(2627))  //1call
			{
				for (int j=0; j<this.allToolList[this.index].Count; j++)
				{
					// Name match against the catalogue. The found object is shared, so its new
					// ItemOrder is seen in every list holding it.
					if (this.nowUseListView.Items[i].Text == this.allToolList[this.index][j].ToolName)
					{
						this.toolData = this.allToolList[this.index][j];
						this.toolData.ItemOrder = Convert.ToUInt32(i);
						this.useToolList[this.index].Add(this.toolData);
					}
				}
			}
		}

		//set user option
		if(this.optionManager != null)
		{
			// Only the shown slot's settings are written into optionManager, then subscribers are
			// notified.
			switch(this.index)
			{
				case (int)ToolbarType.Standard:
					this.StandardSet();
					break;
				case (int)ToolbarType.Edit:
					this.EditSet();
					break;
				case (int)ToolbarType.Email:
					this.EmailSet();
					break;
				case (int)ToolbarType.Voice:
					this.VoiceSet();
					break;
			}

			//save to user.xml
			this.OnToolBarCustomized(new System.EventArgs());
		}
	}

	/// <summary>
	/// standard value set
	/// 2007/01/29
	/// </summary>
	public void StandardSet()
	{
		// Clears every Standard flag, then sets flag 1 and the order for each tool found in
		// useToolList. The stored orders of unused tools keep their old values. The module-only
		// flags are cleared only for the running module.
		if(UtilDataManager.GetInstance().ModuleType == OptionManagement.ModuleType.DM)
		{
			optionManager.clsTbStandard.uiNewDictasion = 0;
			optionManager.clsTbStandard.uiEditDictasion = 0;
			optionManager.clsTbStandard.uiEncrypt = 0;
		}
		else
		{
			optionManager.clsTbStandard.uiStartTranscription = 0;
			optionManager.clsTbStandard.uiStartAudioCapture = 0;
			//2021/01/26 Add
			optionManager.clsTbStandard.uiFootSwitchSettings = 0;
		}
		// Flags shared by both modules are cleared regardless of module.
		optionManager.clsTbStandard.uiConvertDictasion = 0;
		optionManager.clsTbStandard.uiImportDictasion = 0;
		optionManager.clsTbStandard.uiExportDictasion = 0;
		optionManager.clsTbStandard.uiSplit = 0;
		optionManager.clsTbStandard.uiJoin = 0;
		optionManager.clsTbStandard.uiEncrypt = 0;
		optionManager.clsTbStandard.uiDecrypt = 0;
		optionManager.clsTbStandard.uiInsertIndexMark = 0;
		optionManager.clsTbStandard.uiDeleteIndexMark = 0;
		optionManager.clsTbStandard.uiViewAllIndexMark = 0;
		optionManager.clsTbStandard.uiChangeStatus = 0;
		optionManager.clsTbStandard.uiRefresh = 0;
		optionManager.clsTbStandard.uiSwitchToPlaybackControlWindow = 0;
		optionManager.clsTbStandard.uiHotKeys = 0;
		optionManager.clsTbStandard.uiSelectSpeaker = 0;
		optionManager.clsTbStandard.uiIntroScan = 0;	//2018/08/29 Add
		optionManager.clsTbStandard.uiEditJobData = 0;	//2018/08/29 Add
		//2020/06/01 add
		optionManager.clsTbStandard.uiOpenDocument = 0;
		optionManager.clsTbStandard.uiAssociateWithDocument = 0;
		optionManager.clsTbStandard.uiRemoveAssociationWithDocument = 0;

		// Each tool is matched by its Glossary text against every known ID, so one loop serves
		// both modules. Each module's catalogue holds only its own IDs, so only those branches can
		// match.
		for (int i=0; i<this.useToolList[(int)ToolbarType.Standard].Count; i++)
		{
			// Entries from CloseData are never separators. This check guards lists built
			// elsewhere.
			if(this.useToolList[(int)ToolbarType.Standard][i].ToolName != Glossary.GetStringTrimAccesskey(2627))  //1call
			{
				if (this.useToolList[(int)ToolbarType.Standard][i].ToolName == Glossary.GetStringTrimAccesskey(1211))  //1call
				{
					optionManager.clsTbStandard.uiNewDictasion = 1;
					// ItemOrder is the row position set by CloseData, with separators counted.
					optionManager.clsTbStandard.uiNewDictasionOrder = this.useToolList[(int)ToolbarType.Standard][i].ItemOrder;
				}
				if (this.useToolList[(int)ToolbarType.Standard][i].ToolName == Glossary.GetStringTrimAccesskey(1043))  //1call
				{
					optionManager.clsTbStandard.uiEditDictasion = 1;
					optionManager.clsTbStandard.uiEditDictasionOrder = this.useToolList[(int)ToolbarType.Standard][i].ItemOrder;
				}
				if (this.useToolList[(int)ToolbarType.Standard][i].ToolName == Glossary.GetStringTrimAccesskey(1071))  //1call
				{
					optionManager.clsTbStandard.uiConvertDictasion = 1;
					optionManager.clsTbStandard.uiConvertDictasionOrder = this.useToolList[(int)ToolbarType.Standard][i].ItemOrder;
				}
				if (this.useToolList[(int)ToolbarType.Standard][i].ToolName == Glossary.GetStringTrimAccesskey(1086))  //1call
				{
					optionManager.clsTbStandard.uiImportDictasion = 1;
					optionManager.clsTbStandard.uiImportDictasionOrder = this.useToolList[(int)ToolbarType.Standard][i].ItemOrder;
				}
				if (this.useToolList[(int)ToolbarType.Standard][i].ToolName == Glossary.GetStringTrimAccesskey(1082))  //1call
				{
					optionManager.clsTbStandard.uiExportDictasion = 1;
					optionManager.clsTbStandard.uiExportDictasionOrder = this.useToolList[(int)ToolbarType.Standard][i].ItemOrder;
				}
				if (this.useToolList[(int)ToolbarType.Standard][i].ToolName == Glossary.GetStringTrimAccesskey(1098))  //1call
				{
					optionManager.clsTbStandard.uiSplit = 1;
					optionManager.clsTbStandard.uiSplitOrder = this.useToolList[(int)ToolbarType.Standard][i].ItemOrder;
				}
				if (this.useToolList[(int)ToolbarType.Standard][i].ToolName == Glossary.GetStringTrimAccesskey(1089))  //1call
				{
					optionManager.clsTbStandard.uiJoin = 1;
					optionManager.clsTbStandard.uiJoinOrder = this.useToolList[(int)ToolbarType.Standard][i].ItemOrder;
				}
				if (this.useToolList[(int)ToolbarType.Standard][i].ToolName == Glossary.GetStringTrimAccesskey(1081))  //1call
				{
					optionManager.clsTbStandard.uiEncrypt = 1;
					optionManager.clsTbStandard.uiEncryptOrder = this.useToolList[(int)ToolbarType.Standard][i].ItemOrder;
				}
				if (this.useToolList[(int)ToolbarType.Standard][i].ToolName == Glossary.GetStringTrimAccesskey(1075))  //1call
				{
					optionManager.clsTbStandard.uiDecrypt = 1;
					optionManager.clsTbStandard.uiDecryptOrder = this.useToolList[(int)ToolbarType.Standard][i].ItemOrder;
				}
				//2020/06/01 add
				if (this.useToolList[(int)ToolbarType.Standard][i].ToolName == Glossary.GetStringTrimAccesskey(1627))  //1call
				{
					optionManager.clsTbStandard.uiOpenDocument = 1;
					optionManager.clsTbStandard.uiOpenDocumentOrder = this.useToolList[(int)ToolbarType.Standard][i].ItemOrder;
				}
				if (this.useToolList[(int)ToolbarType.Standard][i].ToolName == Glossary.GetStringTrimAccesskey(1589))  //1call
				{
					optionManager.clsTbStandard.uiAssociateWithDocument = 1;
					optionManager.clsTbStandard.uiAssociateWithDocumentOrder = this.useToolList[(int)ToolbarType.Standard][i].ItemOrder;
				}
				if (this.useToolList[(int)ToolbarType.Standard][i].ToolName == Glossary.GetStringTrimAccesskey(1636))  //1call
				{
					optionManager.clsTbStandard.uiRemoveAssociationWithDocument = 1;
					optionManager.clsTbStandard.uiRemoveAssociationWithDocumentOrder = this.useToolList[(int)ToolbarType.Standard][i].ItemOrder;
				}

				if (this.useToolList[(int)ToolbarType.Standard][i].ToolName == Glossary.GetStringTrimAccesskey(1087))  //1call
				{
					optionManager.clsTbStandard.uiInsertIndexMark = 1;
					optionManager.clsTbStandard.uiInsertIndexMarkOrder = this.useToolList[(int)ToolbarType.Standard][i].ItemOrder;
				}
				if (this.useToolList[(int)ToolbarType.Standard][i].ToolName == Glossary.GetStringTrimAccesskey(1077))  //1call
				{
					optionManager.clsTbStandard.uiDeleteIndexMark = 1;
					optionManager.clsTbStandard.uiDeleteIndexMarkOrder = this.useToolList[(int)ToolbarType.Standard][i].ItemOrder;
				}
				if (this.useToolList[(int)ToolbarType.Standard][i].ToolName == Glossary.GetStringTrimAccesskey(1103))  //1call
				{
					optionManager.clsTbStandard.uiViewAllIndexMark = 1;
					optionManager.clsTbStandard.uiViewAllIndexMarkOrder = this.useToolList[(int)ToolbarType.Standard][i].ItemOrder;
				}
				if (this.useToolList[(int)ToolbarType.Standard][i].ToolName == Glossary.GetStringTrimAccesskey(1034))  //1call
				{
					optionManager.clsTbStandard.uiEditJobData = 1;
					optionManager.clsTbStandard.uiEditJobDataOrder = this.useToolList[(int)ToolbarType.Standard][i].ItemOrder;
				}
				if (this.useToolList[(int)ToolbarType.Standard][i].ToolName == Glossary.GetStringTrimAccesskey(1069))  //1call
				{
					optionManager.clsTbStandard.uiChangeStatus = 1;
					optionManager.clsTbStandard.uiChangeStatusOrder = this.useToolList[(int)ToolbarType.Standard][i].ItemOrder;
				}
				if (this.useToolList[(int)ToolbarType.Standard][i].ToolName == Glossary.GetStringTrimAccesskey(1094))  //1call
				{
					optionManager.clsTbStandard.uiRefresh = 1;
					optionManager.clsTbStandard.uiRefreshOrder = this.useToolList[(int)ToolbarType.Standard][i].ItemOrder;
				}
				if (this.useToolList[(int)ToolbarType.Standard][i].ToolName == Glossary.GetStringTrimAccesskey(1168))  //1call
				{
					optionManager.clsTbStandard.uiSwitchToPlaybackControlWindow = 1;
					optionManager.clsTbStandard.uiSwitchToPlaybackControlWindowOrder = this.useToolList[(int)ToolbarType.Standard][i].ItemOrder;
				}
				if (this.useToolList[(int)ToolbarType.Standard][i].ToolName == Glossary.GetStringTrimAccesskey(1085))  //1call
				{
					optionManager.clsTbStandard.uiHotKeys = 1;
					optionManager.clsTbStandard.uiHotKeysOrder = this.useToolList[(int)ToolbarType.Standard][i].ItemOrder;
				}
				//20081120
				if (this.useToolList[(int)ToolbarType.Standard][i].ToolName == Glossary.GetStringTrimAccesskey(1095))  //1call
				{
					optionManager.clsTbStandard.uiSelectSpeaker = 1;
					optionManager.clsTbStandard.uiSelectSpeakerOrder = this.useToolList[(int)ToolbarType.Standard][i].ItemOrder;
				}

				if (this.useToolList[(int)ToolbarType.Standard][i].ToolName == Glossary.GetStringTrimAccesskey(1088))  //1call	//2018/08/29 Add
				{
					optionManager.clsTbStandard.uiIntroScan = 1;
					optionManager.clsTbStandard.uiIntroScanOrder = this.useToolList[(int)ToolbarType.Standard][i].ItemOrder;
				}

				//tm bar set(開始辨識、開始聽寫)20081120
				if (this.useToolList[(int)ToolbarType.Standard][i].ToolName == Glossary.GetStringTrimAccesskey(1100))  //1call
				{
					// Only TM catalogues contain these IDs, so in DM these flags stay 0 from the
					// clear above.
					optionManager.clsTbStandard.uiStartTranscription = 1;
					optionManager.clsTbStandard.uiStartTranscriptionOrder = this.useToolList[(int)ToolbarType.Standard][i].ItemOrder;
				}
				if (this.useToolList[(int)ToolbarType.Standard][i].ToolName == Glossary.GetStringTrimAccesskey(1182))  //1call
				{
					optionManager.clsTbStandard.uiStartAudioCapture = 1;
					optionManager.clsTbStandard.uiStartAudioCaptureOrder = this.useToolList[(int)ToolbarType.Standard][i].ItemOrder;
				}
				//2021/01/26 Add
				if (this.useToolList[(int)ToolbarType.Standard][i].ToolName == Glossary.GetStringTrimAccesskey(1546))  //1call
				{
					optionManager.clsTbStandard.uiFootSwitchSettings = 1;
					optionManager.clsTbStandard.uiFootSwitchSettingsOrder = this.useToolList[(int)ToolbarType.Standard][i].ItemOrder;
				}
			}
		}
	}

	/// <summary>
	/// edit value set
	/// 2007/01/29
	/// </summary>
	private void EditSet()
	{
		// Clears all six Edit flags, then sets flag 1 and the order for each Edit tool in
		// useToolList. Unused tools keep their previous order values.
		optionManager.clsTbEdit.uiCopy = 0;
		optionManager.clsTbEdit.uiCopyToFolder = 0;
		optionManager.clsTbEdit.uiCut = 0;
		optionManager.clsTbEdit.uiDelete = 0;
		optionManager.clsTbEdit.uiMoveToFolder = 0;
		optionManager.clsTbEdit.uiPaste = 0;
		// The text comparisons mirror the IDs in editToolID.
		for (int i=0; i<this.useToolList[(int)ToolbarType.Edit].Count; i++)
		{
			if(this.useToolList[(int)ToolbarType.Edit][i].ToolName != Glossary.GetStringTrimAccesskey(2627))  //1call
			{
				if (this.useToolList[(int)ToolbarType.Edit][i].ToolName == Glossary.GetStringTrimAccesskey(1074))  //1call
				{
					optionManager.clsTbEdit.uiCut = 1;
					optionManager.clsTbEdit.uiCutOrder = this.useToolList[(int)ToolbarType.Edit][i].ItemOrder;
				}
				if (this.useToolList[(int)ToolbarType.Edit][i].ToolName == Glossary.GetStringTrimAccesskey(1072))  //1call
				{
					optionManager.clsTbEdit.uiCopy = 1;
					optionManager.clsTbEdit.uiCopyOrder = this.useToolList[(int)ToolbarType.Edit][i].ItemOrder;
				}
				if (this.useToolList[(int)ToolbarType.Edit][i].ToolName == Glossary.GetStringTrimAccesskey(1093))  //1call
				{
					optionManager.clsTbEdit.uiPaste = 1;
					optionManager.clsTbEdit.uiPasteOrder = this.useToolList[(int)ToolbarType.Edit][i].ItemOrder;
				}
				if (this.useToolList[(int)ToolbarType.Edit][i].ToolName == Glossary.GetStringTrimAccesskey(1076))  //1call
				{
					optionManager.clsTbEdit.uiDelete = 1;
					optionManager.clsTbEdit.uiDeleteOrder = this.useToolList[(int)ToolbarType.Edit][i].ItemOrder;
				}
				if (this.useToolList[(int)ToolbarType.Edit][i].ToolName == Glossary.GetStringTrimAccesskey(1073))  //1call
				{
					optionManager.clsTbEdit.uiCopyToFolder = 1;
					optionManager.clsTbEdit.uiCopyToFolderOrder = this.useToolList[(int)ToolbarType.Edit][i].ItemOrder;
				}
				if (this.useToolList[(int)ToolbarType.Edit][i].ToolName == Glossary.GetStringTrimAccesskey(1091))  //1call
				{
					optionManager.clsTbEdit.uiMoveToFolder = 1;
					optionManager.clsTbEdit.uiMoveToFolderOrder = this.useToolList[(int)ToolbarType.Edit][i].ItemOrder;
				}
			}
		}
	}

	/// <summary>
	/// email,ftp value set
	/// 2007/01/29
	/// </summary>
	private void EmailSet()
	{
		// Clears the three mail flags, then sets those found in the Email toolbar list.
		optionManager.clsTbEmailFtp.uiSendAndReceive = 0;
		optionManager.clsTbEmailFtp.uiSubmitForEmail = 0;
		optionManager.clsTbEmailFtp.uiSubmitFtp = 0;

		// Orders are row positions, so with Send and Receive first it stores 0.
		for (int i=0; i<this.useToolList[(int)ToolbarType.Email].Count; i++)
		{
			if(this.useToolList[(int)ToolbarType.Email][i].ToolName != Glossary.GetStringTrimAccesskey(2627))  //1call
			{
				if (this.useToolList[(int)ToolbarType.Email][i].ToolName == Glossary.GetStringTrimAccesskey(1102))  //1call
				{
					optionManager.clsTbEmailFtp.uiSubmitForEmail = 1;
					optionManager.clsTbEmailFtp.uiSubmitForEmailOrder = this.useToolList[(int)ToolbarType.Email][i].ItemOrder;
				}
				if (this.useToolList[(int)ToolbarType.Email][i].ToolName == Glossary.GetStringTrimAccesskey(1212))  //1call
				{
					optionManager.clsTbEmailFtp.uiSubmitFtp = 1;
					optionManager.clsTbEmailFtp.uiSubmitFtpOrder = this.useToolList[(int)ToolbarType.Email][i].ItemOrder;
				}
				if (this.useToolList[(int)ToolbarType.Email][i].ToolName == Glossary.GetStringTrimAccesskey(1097))  //1call
				{
					optionManager.clsTbEmailFtp.uiSendAndReceive = 1;
					optionManager.clsTbEmailFtp.uiSendAndReceiveOrder = this.useToolList[(int)ToolbarType.Email][i].ItemOrder;
				}
			}
		}
	}

	/// <summary>
	/// voice set
	/// 2007/01/29
	/// </summary>
	public void VoiceSet()
	{
		// uiDoRealTime is cleared only for DM, because the TM catalogue has no such entry and can
		// never set it again.
		if(UtilDataManager.GetInstance().ModuleType == OptionManagement.ModuleType.DM)
		{
			optionManager.clsTbVoice.uiDoRealTime = 0;
		}
		optionManager.clsTbVoice.uiAddToRecognitionQ = 0;
		optionManager.clsTbVoice.uiStartRecognitionQ = 0;
		optionManager.clsTbVoice.uiStopRecognitionQ = 0;
		optionManager.clsTbVoice.uiRequeue = 0;
		optionManager.clsTbVoice.uiAddToAdapt = 0;
		optionManager.clsTbVoice.uiAdaptAll = 0;
		optionManager.clsTbVoice.uiDoVocabulary = 0;
		optionManager.clsTbVoice.uiDoAcoustic = 0;
		optionManager.clsTbVoice.uiRemoveFromQ = 0;
		optionManager.clsTbVoice.uiClearQueue = 0;
		optionManager.clsTbVoice.uiCheckAllItems = 0;
		optionManager.clsTbVoice.uiUncheckAllItems = 0;
		optionManager.clsTbVoice.uiAddFieldsToTemplate = 0;


		// Sets flag 1 and the row order for each voice tool on the toolbar, matching by Glossary
		// text.
		for (int i=0; i<this.useToolList[(int)ToolbarType.Voice].Count; i++)
		{
			if(this.useToolList[(int)ToolbarType.Voice][i].ToolName != Glossary.GetStringTrimAccesskey(2627))  //1call
			{
				if (this.useToolList[(int)ToolbarType.Voice][i].ToolName == Glossary.GetStringTrimAccesskey(3683))  //1call
				{
					optionManager.clsTbVoice.uiDoRealTime = 1;
					optionManager.clsTbVoice.uiDoRealTimeOrder = this.useToolList[(int)ToolbarType.Voice][i].ItemOrder;
				}
				if (this.useToolList[(int)ToolbarType.Voice][i].ToolName == Glossary.GetStringTrimAccesskey(4232) )  //1call
				{
					optionManager.clsTbVoice.uiAddToRecognitionQ = 1;
					optionManager.clsTbVoice.uiAddToRecognitionQOrder = this.useToolList[(int)ToolbarType.Voice][i].ItemOrder;
				}
				if (this.useToolList[(int)ToolbarType.Voice][i].ToolName == Glossary.GetStringTrimAccesskey(3684))  //1call
				{
					optionManager.clsTbVoice.uiStartRecognitionQ = 1;
					optionManager.clsTbVoice.uiStartRecognitionQOrder = this.useToolList[(int)ToolbarType.Voice][i].ItemOrder;
				}
				if (this.useToolList[(int)ToolbarType.Voice][i].ToolName == Glossary.GetStringTrimAccesskey(3685))  //1call
				{
					optionManager.clsTbVoice.uiStopRecognitionQ = 1;
					optionManager.clsTbVoice.uiStopRecognitionQOrder = this.useToolList[(int)ToolbarType.Voice][i].ItemOrder;
				}
				if (this.useToolList[(int)ToolbarType.Voice][i].ToolName == Glossary.GetStringTrimAccesskey(3687))  //1call
				{
					optionManager.clsTbVoice.uiRequeue = 1;
					optionManager.clsTbVoice.uiRequeueOrder = this.useToolList[(int)ToolbarType.Voice][i].ItemOrder;
				}
				if (this.useToolList[(int)ToolbarType.Voice][i].ToolName == Glossary.GetStringTrimAccesskey(4254) )  //1call
				{
					optionManager.clsTbVoice.uiAddToAdapt = 1;
					optionManager.clsTbVoice.uiAddToAdaptOrder = this.useToolList[(int)ToolbarType.Voice][i].ItemOrder;
				}
				if (this.useToolList[(int)ToolbarType.Voice][i].ToolName == Glossary.GetStringTrimAccesskey(3689) )  //1call
				{
					optionManager.clsTbVoice.uiAdaptAll = 1;
					optionManager.clsTbVoice.uiAdaptAllOrder = this.useToolList[(int)ToolbarType.Voice][i].ItemOrder;
				}
				if (this.useToolList[(int)ToolbarType.Voice][i].ToolName == Glossary.GetStringTrimAccesskey(3690) )  //1call
				{
					optionManager.clsTbVoice.uiDoVocabulary = 1;
					optionManager.clsTbVoice.uiDoVocabularyOrder = this.useToolList[(int)ToolbarType.Voice][i].ItemOrder;
				}
				if (this.useToolList[(int)ToolbarType.Voice][i].ToolName == Glossary.GetStringTrimAccesskey(3691) )  //1call
				{
					optionManager.clsTbVoice.uiDoAcoustic = 1;
					optionManager.clsTbVoice.uiDoAcousticOrder = this.useToolList[(int)ToolbarType.Voice][i].ItemOrder;
				}
				if (this.useToolList[(int)ToolbarType.Voice][i].ToolName == Glossary.GetStringTrimAccesskey(3692) )  //1call
				{
					optionManager.clsTbVoice.uiRemoveFromQ = 1;
					optionManager.clsTbVoice.uiRemoveFromQOrder = this.useToolList[(int)ToolbarType.Voice][i].ItemOrder;
				}
				if (this.useToolList[(int)ToolbarType.Voice][i].ToolName == Glossary.GetStringTrimAccesskey(3693) )  //1call
				{
					optionManager.clsTbVoice.uiClearQueue = 1;
					optionManager.clsTbVoice.uiClearQueueOrder = this.useToolList[(int)ToolbarType.Voice][i].ItemOrder;
				}
				if (this.useToolList[(int)ToolbarType.Voice][i].ToolName == Glossary.GetStringTrimAccesskey(4233) )  //1call
				{
					optionManager.clsTbVoice.uiCheckAllItems = 1;
					optionManager.clsTbVoice.uiCheckAllItemsOrder = this.useToolList[(int)ToolbarType.Voice][i].ItemOrder;
				}
				if (this.useToolList[(int)ToolbarType.Voice][i].ToolName == Glossary.GetStringTrimAccesskey(4234) )  //1call
				{
					optionManager.clsTbVoice.uiUncheckAllItems = 1;
					optionManager.clsTbVoice.uiUncheckAllItemsOrder = this.useToolList[(int)ToolbarType.Voice][i].ItemOrder;
				}
				if (this.useToolList[(int)ToolbarType.Voice][i].ToolName == Glossary.GetStringTrimAccesskey(4436) )  //1call
				{
					optionManager.clsTbVoice.uiAddFieldsToTemplate = 1;
					optionManager.clsTbVoice.uiAddFieldsToTemplateOrder = this.useToolList[(int)ToolbarType.Voice][i].ItemOrder;
				}
			}
		}
	}
	/// <summary>
	/// Both list views use Details view and share iconImageList, so Items.Add(text, key) shows the
	/// icon whose key matches FileImageName. SelectedIndexChanged is wired here, before the
	/// constructor adds the combo items. The close button is also the form's CancelButton, so the
	/// Escape key runs its click handler.
	/// </summary>
	private void InitializeComponent()
	{
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToolbarCustomize));
        this.canUseListView = new System.Windows.Forms.ListView();
        this.iconImageList = new System.Windows.Forms.ImageList(this.components);
        this.addButton = new System.Windows.Forms.Button();
        this.deleteButton = new System.Windows.Forms.Button();
        this.nowUseListView = new System.Windows.Forms.ListView();
        this.closeButton = new System.Windows.Forms.Button();
        this.resetButton = new System.Windows.Forms.Button();
        this.downButton = new System.Windows.Forms.Button();
        this.upButton = new System.Windows.Forms.Button();
        this.canUseCommnetLabel = new System.Windows.Forms.Label();
        this.nowUseCommentLabel = new System.Windows.Forms.Label();
        this.toolBarNameComboBox = new System.Windows.Forms.ComboBox();
        this.selectToolLabel = new System.Windows.Forms.Label();
        this.IconSizeCombo = new System.Windows.Forms.ComboBox();
        this.IconSizeLabel = new System.Windows.Forms.Label();
        this.SuspendLayout();
        // 
        // canUseListView
        // 
        this.canUseListView.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.canUseListView.FullRowSelect = true;
        this.canUseListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
        this.canUseListView.HideSelection = false;
        this.canUseListView.LargeImageList = this.iconImageList;
        this.canUseListView.Location = new System.Drawing.Point(17, 119);
        this.canUseListView.Margin = new System.Windows.Forms.Padding(2);
        this.canUseListView.MultiSelect = false;
        this.canUseListView.Name = "canUseListView";
        this.canUseListView.ShowItemToolTips = true;
        this.canUseListView.Size = new System.Drawing.Size(191, 166);
        this.canUseListView.SmallImageList = this.iconImageList;
        this.canUseListView.TabIndex = 5;
        this.canUseListView.UseCompatibleStateImageBehavior = false;
        this.canUseListView.View = System.Windows.Forms.View.Details;
        // 
        // iconImageList
        // 
        this.iconImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iconImageList.ImageStream")));
        this.iconImageList.TransparentColor = System.Drawing.Color.Silver;
        this.iconImageList.Images.SetKeyName(0, "FootSwitchSettings.bmp");
        this.iconImageList.Images.SetKeyName(1, "DM_TM_Icon_TB_AddFolder_22.png");
        this.iconImageList.Images.SetKeyName(2, "DM_TM_Icon_TB_AddIndex_22.png");
        this.iconImageList.Images.SetKeyName(3, "DM_TM_Icon_TB_AssociateDocument_22.png");
        this.iconImageList.Images.SetKeyName(4, "DM_TM_Icon_TB_AudioCapture_22.png");
        this.iconImageList.Images.SetKeyName(5, "DM_TM_Icon_TB_AudioMode_22.png");
        this.iconImageList.Images.SetKeyName(6, "DM_TM_Icon_TB_AutoHide_22.png");
        this.iconImageList.Images.SetKeyName(7, "DM_TM_Icon_TB_ChangeMedia_22.png");
        this.iconImageList.Images.SetKeyName(8, "DM_TM_Icon_TB_ChangeStatus_22.png");
        this.iconImageList.Images.SetKeyName(9, "DM_TM_Icon_TB_ConvertFileFormat_22.png");
        this.iconImageList.Images.SetKeyName(10, "DM_TM_Icon_TB_Copy_22.png");
        this.iconImageList.Images.SetKeyName(11, "DM_TM_Icon_TB_CopyToFolder_22.png");
        this.iconImageList.Images.SetKeyName(12, "DM_TM_Icon_TB_Cut_22.png");
        this.iconImageList.Images.SetKeyName(13, "DM_TM_Icon_TB_CutSelection_22.png");
        this.iconImageList.Images.SetKeyName(14, "DM_TM_Icon_TB_Decrypt_22.png");
        this.iconImageList.Images.SetKeyName(15, "DM_TM_Icon_TB_Delete_22.png");
        this.iconImageList.Images.SetKeyName(16, "DM_TM_Icon_TB_DeleteIndex_22.png");
        this.iconImageList.Images.SetKeyName(17, "DM_TM_Icon_TB_DeleteInstructionComment_22.png");
        this.iconImageList.Images.SetKeyName(18, "DM_TM_Icon_TB_DeviceMicrophone_22.png");
        this.iconImageList.Images.SetKeyName(19, "DM_TM_Icon_TB_DeviceSettings_22.png");
        this.iconImageList.Images.SetKeyName(20, "DM_TM_Icon_TB_DeviceSpeaker_22.png");
        this.iconImageList.Images.SetKeyName(21, "DM_TM_Icon_TB_DisableHotkey_22.png");
        this.iconImageList.Images.SetKeyName(22, "DM_TM_Icon_TB_DownladAll_22.png");
        this.iconImageList.Images.SetKeyName(23, "DM_TM_Icon_TB_EditDictation_22.png");
        this.iconImageList.Images.SetKeyName(24, "DM_TM_Icon_TB_EditJobData_22.png");
        this.iconImageList.Images.SetKeyName(25, "DM_TM_Icon_TB_EnableHotkey_22.png");
        this.iconImageList.Images.SetKeyName(26, "DM_TM_Icon_TB_Encrypt_22.png");
        this.iconImageList.Images.SetKeyName(27, "DM_TM_Icon_TB_Export_22.png");
        this.iconImageList.Images.SetKeyName(28, "DM_TM_Icon_TB_FolderSettings_22.png");
        this.iconImageList.Images.SetKeyName(29, "DM_TM_Icon_TB_FootSwitchSettings_22.png");
        this.iconImageList.Images.SetKeyName(30, "DM_TM_Icon_TB_Import_22.png");
        this.iconImageList.Images.SetKeyName(31, "DM_TM_Icon_TB_IntroScan_22.png");
        this.iconImageList.Images.SetKeyName(32, "DM_TM_Icon_TB_Join_22.png");
        this.iconImageList.Images.SetKeyName(33, "DM_TM_Icon_TB_MoveToFolder_22.png");
        this.iconImageList.Images.SetKeyName(34, "DM_TM_Icon_TB_NewDictation_22.png");
        this.iconImageList.Images.SetKeyName(35, "DM_TM_Icon_TB_NewFolder_22.png");
        this.iconImageList.Images.SetKeyName(36, "DM_TM_Icon_TB_OpenDocumet_22.png");
        this.iconImageList.Images.SetKeyName(37, "DM_TM_Icon_TB_Options_22.png");
        this.iconImageList.Images.SetKeyName(38, "DM_TM_Icon_TB_OptionSettings_22.png");
        this.iconImageList.Images.SetKeyName(39, "DM_TM_Icon_TB_Paste_22.png");
        this.iconImageList.Images.SetKeyName(40, "DM_TM_Icon_TB_PCMicrophone_22.png");
        this.iconImageList.Images.SetKeyName(41, "DM_TM_Icon_TB_PCSpeaker_22.png");
        this.iconImageList.Images.SetKeyName(42, "DM_TM_Icon_TB_Redo_22.png");
        this.iconImageList.Images.SetKeyName(43, "DM_TM_Icon_TB_Refresh_22.png");
        this.iconImageList.Images.SetKeyName(44, "DM_TM_Icon_TB_RemoveAssosiation_22.png");
        this.iconImageList.Images.SetKeyName(45, "DM_TM_Icon_TB_RemoveFolder_22.png");
        this.iconImageList.Images.SetKeyName(46, "DM_TM_Icon_TB_RenameFolder_22.png");
        this.iconImageList.Images.SetKeyName(47, "DM_TM_Icon_TB_SendReceive_22.png");
        this.iconImageList.Images.SetKeyName(48, "DM_TM_Icon_TB_Split_22.png");
        this.iconImageList.Images.SetKeyName(49, "DM_TM_Icon_TB_StartSelection_22.png");
        this.iconImageList.Images.SetKeyName(50, "DM_TM_Icon_TB_StartTranscription_22.png");
        this.iconImageList.Images.SetKeyName(51, "DM_TM_Icon_TB_StorageMode_22.png");
        this.iconImageList.Images.SetKeyName(52, "DM_TM_Icon_TB_SubmitEmail_22.png");
        this.iconImageList.Images.SetKeyName(53, "DM_TM_Icon_TB_SubmitFTP_22.png");
        this.iconImageList.Images.SetKeyName(54, "DM_TM_Icon_TB_SyncDateTime_22.png");
        this.iconImageList.Images.SetKeyName(55, "DM_TM_Icon_TB_Undo_22.png");
        this.iconImageList.Images.SetKeyName(56, "DM_TM_Icon_TB_Upload_22.png");
        this.iconImageList.Images.SetKeyName(57, "DM_TM_Icon_TB_ViewIndex_22.png");
        this.iconImageList.Images.SetKeyName(58, "DM_TM_Icon_TB_ViewPlaybackWindow_22.png");
        this.iconImageList.Images.SetKeyName(59, "DM_TM_Icon_TB_AssociateDocument_22.png");
        this.iconImageList.Images.SetKeyName(60, "DM_TM_Icon_TB_OpenDocumet_22.png");
        this.iconImageList.Images.SetKeyName(61, "DM_TM_Icon_TB_RemoveAssosiation_22.png");
        this.iconImageList.Images.SetKeyName(62, "DM_TM_Icon_TB_RemoveAssosiation_22.png");
        this.iconImageList.Images.SetKeyName(63, "DM_TM_Icon_TB_AssociateDocument_22.png");
        this.iconImageList.Images.SetKeyName(64, "DM_TM_Icon_TB_OpenDocumet_22.png");
        this.iconImageList.Images.SetKeyName(65, "DM_TM_Icon_VR_TB_VR_DoOnlineVR_22.png");
        this.iconImageList.Images.SetKeyName(66, "DM_TM_Icon_VR_TB_VR_StartQueue_22.png");
        this.iconImageList.Images.SetKeyName(67, "DM_TM_Icon_VR_TB_VR_StopQueue_22.png");
        this.iconImageList.Images.SetKeyName(68, "DM_TM_Icon_VR_TB_VR_Requeue_22.png");
        this.iconImageList.Images.SetKeyName(69, "DM_TM_Icon_VR_TB_VR_AddToAdaptation_22.png");
        this.iconImageList.Images.SetKeyName(70, "DM_TM_Icon_VR_TB_VR_AdaptAll_22.png");
        this.iconImageList.Images.SetKeyName(71, "DM_TM_Icon_VR_TB_VR_DoVocAdapt_22.png");
        this.iconImageList.Images.SetKeyName(72, "DM_TM_Icon_VR_TB_VR_DoAcoAdapt_22.png");
        this.iconImageList.Images.SetKeyName(73, "DM_TM_Icon_VR_TB_VR_RemoveFromQueue_22.png");
        this.iconImageList.Images.SetKeyName(74, "DM_TM_Icon_VR_TB_VR_ClearQueue_22.png");
        this.iconImageList.Images.SetKeyName(75, "DM_TM_Icon_UncheckAllItems_22.png");
        this.iconImageList.Images.SetKeyName(76, "DM_TM_Icon_AddToVRWaitingList_22.png");
        this.iconImageList.Images.SetKeyName(77, "DM_TM_Icon_CheckAllItems_22.png");
        this.iconImageList.Images.SetKeyName(78, "DM_TM_Icon_AddFieldsToTemplate_22.png");
        this.iconImageList.Images.SetKeyName(79, "TBD_22.PNG");
        // 
        // addButton
        // 
        this.addButton.Location = new System.Drawing.Point(224, 164);
        this.addButton.Margin = new System.Windows.Forms.Padding(2);
        this.addButton.Name = "addButton";
        this.addButton.Size = new System.Drawing.Size(112, 23);
        this.addButton.TabIndex = 6;
        this.addButton.UseVisualStyleBackColor = true;
        this.addButton.Click += new System.EventHandler(this.addButton_Click);
        // 
        // deleteButton
        // 
        this.deleteButton.Location = new System.Drawing.Point(224, 191);
        this.deleteButton.Margin = new System.Windows.Forms.Padding(2);
        this.deleteButton.Name = "deleteButton";
        this.deleteButton.Size = new System.Drawing.Size(112, 23);
        this.deleteButton.TabIndex = 7;
        this.deleteButton.UseVisualStyleBackColor = true;
        this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
        // 
        // nowUseListView
        // 
        this.nowUseListView.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.nowUseListView.FullRowSelect = true;
        this.nowUseListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
        this.nowUseListView.HideSelection = false;
        this.nowUseListView.LargeImageList = this.iconImageList;
        this.nowUseListView.Location = new System.Drawing.Point(350, 119);
        this.nowUseListView.Margin = new System.Windows.Forms.Padding(2);
        this.nowUseListView.MultiSelect = false;
        this.nowUseListView.Name = "nowUseListView";
        this.nowUseListView.ShowItemToolTips = true;
        this.nowUseListView.Size = new System.Drawing.Size(191, 166);
        this.nowUseListView.SmallImageList = this.iconImageList;
        this.nowUseListView.TabIndex = 9;
        this.nowUseListView.UseCompatibleStateImageBehavior = false;
        this.nowUseListView.View = System.Windows.Forms.View.Details;
        // 
        // closeButton
        // 
        this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.closeButton.Location = new System.Drawing.Point(548, 13);
        this.closeButton.Margin = new System.Windows.Forms.Padding(2);
        this.closeButton.Name = "closeButton";
        this.closeButton.Size = new System.Drawing.Size(105, 23);
        this.closeButton.TabIndex = 2;
        this.closeButton.UseVisualStyleBackColor = true;
        this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
        // 
        // resetButton
        // 
        this.resetButton.Location = new System.Drawing.Point(548, 43);
        this.resetButton.Margin = new System.Windows.Forms.Padding(2);
        this.resetButton.Name = "resetButton";
        this.resetButton.Size = new System.Drawing.Size(105, 23);
        this.resetButton.TabIndex = 3;
        this.resetButton.UseVisualStyleBackColor = true;
        this.resetButton.Click += new System.EventHandler(this._btnReset_Click);
        // 
        // downButton
        // 
        this.downButton.Location = new System.Drawing.Point(548, 263);
        this.downButton.Margin = new System.Windows.Forms.Padding(2);
        this.downButton.Name = "downButton";
        this.downButton.Size = new System.Drawing.Size(105, 23);
        this.downButton.TabIndex = 11;
        this.downButton.UseVisualStyleBackColor = true;
        this.downButton.Click += new System.EventHandler(this.downButton_Click);
        // 
        // upButton
        // 
        this.upButton.Location = new System.Drawing.Point(548, 236);
        this.upButton.Margin = new System.Windows.Forms.Padding(2);
        this.upButton.Name = "upButton";
        this.upButton.Size = new System.Drawing.Size(105, 23);
        this.upButton.TabIndex = 10;
        this.upButton.UseVisualStyleBackColor = true;
        this.upButton.Click += new System.EventHandler(this.upButton_Click);
        // 
        // canUseCommnetLabel
        // 
        this.canUseCommnetLabel.Location = new System.Drawing.Point(15, 71);
        this.canUseCommnetLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.canUseCommnetLabel.Name = "canUseCommnetLabel";
        this.canUseCommnetLabel.Size = new System.Drawing.Size(260, 45);
        this.canUseCommnetLabel.TabIndex = 4;
        // 
        // nowUseCommentLabel
        // 
        this.nowUseCommentLabel.Location = new System.Drawing.Point(352, 71);
        this.nowUseCommentLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.nowUseCommentLabel.Name = "nowUseCommentLabel";
        this.nowUseCommentLabel.Size = new System.Drawing.Size(260, 45);
        this.nowUseCommentLabel.TabIndex = 8;
        // 
        // toolBarNameComboBox
        // 
        this.toolBarNameComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.toolBarNameComboBox.FormattingEnabled = true;
        this.toolBarNameComboBox.Location = new System.Drawing.Point(17, 27);
        this.toolBarNameComboBox.Margin = new System.Windows.Forms.Padding(2);
        this.toolBarNameComboBox.Name = "toolBarNameComboBox";
        this.toolBarNameComboBox.Size = new System.Drawing.Size(168, 23);
        this.toolBarNameComboBox.TabIndex = 1;
        this.toolBarNameComboBox.SelectedIndexChanged += new System.EventHandler(this._cmbToolBarName_SelectedIndexChanged);
        // 
        // selectToolLabel
        // 
        this.selectToolLabel.AutoSize = true;
        this.selectToolLabel.Location = new System.Drawing.Point(17, 10);
        this.selectToolLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.selectToolLabel.Name = "selectToolLabel";
        this.selectToolLabel.Size = new System.Drawing.Size(0, 15);
        this.selectToolLabel.TabIndex = 0;
        // 
        // IconSizeCombo
        // 
        this.IconSizeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.IconSizeCombo.FormattingEnabled = true;
        this.IconSizeCombo.Location = new System.Drawing.Point(352, 302);
        this.IconSizeCombo.Name = "IconSizeCombo";
        this.IconSizeCombo.Size = new System.Drawing.Size(189, 23);
        this.IconSizeCombo.TabIndex = 13;
        // 
        // IconSizeLabel
        // 
        this.IconSizeLabel.Location = new System.Drawing.Point(17, 305);
        this.IconSizeLabel.Name = "IconSizeLabel";
        this.IconSizeLabel.Size = new System.Drawing.Size(320, 15);
        this.IconSizeLabel.TabIndex = 12;
        this.IconSizeLabel.Text = "label1";
        this.IconSizeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // ToolbarCustomize
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.closeButton;
        this.ClientSize = new System.Drawing.Size(659, 354);
        this.Controls.Add(this.IconSizeLabel);
        this.Controls.Add(this.IconSizeCombo);
        this.Controls.Add(this.selectToolLabel);
        this.Controls.Add(this.toolBarNameComboBox);
        this.Controls.Add(this.nowUseCommentLabel);
        this.Controls.Add(this.canUseCommnetLabel);
        this.Controls.Add(this.upButton);
        this.Controls.Add(this.downButton);
        this.Controls.Add(this.resetButton);
        this.Controls.Add(this.closeButton);
        this.Controls.Add(this.nowUseListView);
        this.Controls.Add(this.deleteButton);
        this.Controls.Add(this.addButton);
        this.Controls.Add(this.canUseListView);
        this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.Margin = new System.Windows.Forms.Padding(2);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "ToolbarCustomize";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.ResumeLayout(false);
        this.PerformLayout();
    }
        #region event operation

		/// <summary>
		/// Raised by CloseData after it has copied the shown slot into optionManager, and only when
		/// optionManager is not null.
		/// </summary>
		public event System.EventHandler ToolBarCustomized;

		/// <summary>
		/// activate arg eventhandler
		/// 2007/01/29
		/// </summary>
		/// <param name="args">args</param>
		public void OnToolBarCustomized(System.EventArgs args)
		{
			// Exceptions from subscribers are swallowed, so a failing handler does not stop the
			// edit that raised the event.
			try
			{
				//activate ToolBarCustomized eventhander
				if(ToolBarCustomized != null)
					ToolBarCustomized(this, args);
			}
			catch(Exception)
			{
				
			}
		}

		/// <summary>
		/// close button clicked event
		/// 2007/01/29
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void closeButton_Click(object sender, System.EventArgs e)
		{
			//close button
			try
			{
				// CloseData stores the shown slot. The four Set calls then copy every slot's
				// useToolList into the options, so slots visited earlier keep the lists their last
				// CloseData built.
				this.CloseData();
				this.StandardSet();
				this.EditSet();
				this.EmailSet();
				this.VoiceSet();
				// An exception before this line leaves the dialog open, because the catch below is
				// empty.
				this.Close();
			}
			catch(Exception)
			{
				
			}
		}

		/// <summary>
		/// add button clicked event
		/// 2007/01/29
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void addButton_Click(object sender, System.EventArgs e)
		{
			//add use function
			try
			{
				// ii is the row of the chosen item in the left list, used afterwards to move the
				// selection. j walks the catalogue.
				int ii=0;
				int j = 0;
				// MultiSelect is off, so this body runs at most once per click.
				foreach(ListViewItem c in this.canUseListView.SelectedItems)
				{
					ii=0;
					// The search stops one row short of the end, so both the last row and a
					// missing item give Count-1.
					for(; ii<this.canUseListView.Items.Count-1; ii++)
					{
						if(c.Text == this.canUseListView.Items[ii].Text)
						{
							break;
						}
					}

					// A tool is looked up in the catalogue for its icon. The separator is added as
					// plain text.
					if (c.Text != Glossary.GetString(2627))  //1call
					{
						j=0;
						// The catalogue lookup supplies the icon key, which the left list's item
						// also holds.
						for (; j<this.allToolList[this.index].Count; j++)
						{
							if (c.Text == this.allToolList[this.index][j].ToolName)
							{
								if(this.nowUseListView.SelectedItems.Count != 0)
								{
									// Inserting at the selected row's index puts the tool above it
									// and pushes the selected row down by one, so Index-1 is the
									// new row. For example, with row 3 selected, the tool lands at
									// 3 and the selected row becomes 4.
									this.nowUseListView.Items.Insert(this.nowUseListView.SelectedItems[0].Index, allToolList[this.index][j].ToolName);
									this.nowUseListView.Items[this.nowUseListView.SelectedItems[0].Index - 1].ImageKey = allToolList[this.index][j].FileImageName;
									// The previously selected row stays selected, so repeated adds
									// keep inserting above it.
									this.nowUseListView.Items[this.nowUseListView.SelectedItems[0].Index].Selected = true;
									this.nowUseListView.EnsureVisible(this.nowUseListView.SelectedItems[0].Index);
								}
								else
								{
									// With nothing selected on the right, the tool is appended and
									// becomes the selected last row.
									this.nowUseListView.Items.Add(allToolList[this.index][j].ToolName, allToolList[this.index][j].FileImageName);
									this.nowUseListView.Items[this.nowUseListView.Items.Count-1].Selected = true;
									this.nowUseListView.EnsureVisible(this.nowUseListView.Items.Count-1);
								}
								// Used tools leave the available list. The separator never does,
								// so it can be added any number of times.
								this.canUseListView.Items.Remove(c);
							}
						}
					}
					else
					{
						// A separator has no icon and goes either above the selected row or at the
						// end.
						if(this.nowUseListView.SelectedItems.Count != 0)
						{
							this.nowUseListView.Items.Insert(this.nowUseListView.SelectedItems[0].Index, c.Text);
						}
						else
						{
							this.nowUseListView.Items.Add(c.Text);
						}
					}

					// Selects the row that moved into the removed item's place, or the row above
					// it when the removed item was last.
					if(ii <= this.canUseListView.Items.Count-1)
					{
						this.canUseListView.Items[ii].Selected = true;
						this.canUseListView.Items[ii].Focused = true;
					}
					else if(ii == 0)
					{
						this.canUseListView.Items[ii].Selected = true;
						this.canUseListView.Items[ii].Focused = true;
					}
					else
					{
						this.canUseListView.Items[ii-1].Selected = true;
						this.canUseListView.Items[ii-1].Focused = true;
					}
					// Returns focus to the left list so the user can add again.
					this.canUseListView.Select();
				}
				// Stores the new layout and notifies subscribers.
				this.CloseData();
			}
			catch(Exception)
			{
				
			}
		}
		
		/// <summary>
		/// delete button clicked event
		/// 2007/01/29
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void deleteButton_Click(object sender, System.EventArgs e)
		{
			//delete use function
			try
			{
				// MultiSelect is off, so at most one row is removed per click.
				foreach(ListViewItem c in this.nowUseListView.SelectedItems)
				{
					int ii = 0;
					ii = 0;
					// Finds the row being removed. The last row and a missing item both give
					// Count-1.
					for(; ii<this.nowUseListView.Items.Count-1; ii++)
					{
						if(c.Text == this.nowUseListView.Items[ii].Text)
						{
							break;
						}
					}
					this.nowUseListView.Items.Remove(c);
					// Only a removed tool needs the available list rebuilt. A removed separator is
					// already offered there.
					if(c.Text != Glossary.GetString(2627))  //1call
					{
						this.CanUseFormat();
					}

					//set index
					if(this.nowUseListView.Items.Count != 0)
					{
						// Selects the row that slid into the removed one's place, or the new last
						// row. With rows 0 to 4, removing row 3 selects the new row 3, and
						// removing row 4 selects row 3.
						if(ii < this.nowUseListView.Items.Count)
						{
							this.nowUseListView.Items[ii].Selected = true;
							this.nowUseListView.Items[ii].Focused = true;
						}
						else
						{
							this.nowUseListView.Items[ii-1].Selected = true;
							this.nowUseListView.Items[ii-1].Focused = true;
						}
						this.nowUseListView.Select();
					}
					
					//use can use clicked index
					for (int i=0; i<this.canUseListView.Items.Count; i++)
					{
						// Highlights the item just returned to the available list. For a separator
						// this is the fixed first row.
						if (this.canUseListView.Items[i].Text == c.Text)
						{
							this.canUseListView.Items[i].Selected = true;
							this.canUseListView.EnsureVisible(i);
						}
					}
				}
				// Stores the layout without the removed row.
				this.CloseData();
			}
			catch(Exception)
			{
				
			}
		}

		/// <summary>
		/// up button clicked event
		/// 2007/01/29
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void upButton_Click(object sender, System.EventArgs e)
		{
			//clicked event(up)
			try
			{
				// Nothing moves without a selected row on the right.
				if(this.nowUseListView.SelectedItems.Count == 0)
				{
					return;
				}
				int indexI = this.nowUseListView.SelectedItems[0].Index;
				if(indexI == -1)
				{
					return;
				}
				// The top row cannot move up.
				if(indexI != 0)
				{
					// Swaps the text and icon key of the two rows instead of moving the items. The
					// clones hold both values before either row is overwritten.
					System.Windows.Forms.ListViewItem selectedCopy = (System.Windows.Forms.ListViewItem)this.nowUseListView.Items[indexI].Clone();
					System.Windows.Forms.ListViewItem aboveCopy = (System.Windows.Forms.ListViewItem)this.nowUseListView.Items[indexI - 1].Clone();
					this.nowUseListView.Items[indexI - 1].Text = selectedCopy.Text;
					this.nowUseListView.Items[indexI - 1].ImageKey = selectedCopy.ImageKey;
					this.nowUseListView.Items[indexI].Text = aboveCopy.Text;
					this.nowUseListView.Items[indexI].ImageKey = aboveCopy.ImageKey;

					// The selection follows the moved row, so repeated clicks keep moving it.
					this.nowUseListView.Items[indexI - 1].Selected = true;
					this.nowUseListView.Items[indexI - 1].Focused = true;
					if(indexI-1 >= 0)
					{
						this.nowUseListView.EnsureVisible(indexI-1);
					}
					// Saved only when a swap happened.
					this.CloseData();
				}
			}
			catch(Exception)
			{
				
			}
		}

		/// <summary>
		/// down button clicked event
		/// 2007/01/29
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void downButton_Click(object sender, System.EventArgs e)
		{
			//clicked event(down)
			try
			{
				// Nothing moves without a selected row.
				if(this.nowUseListView.SelectedItems.Count == 0)
				{
					return;
				}
				int indexI = this.nowUseListView.SelectedItems[0].Index;
				if(indexI == -1)
				{
					return;
				}
				// The last row cannot move down.
				if(indexI != this.nowUseListView.Items.Count-1)
				{
					// Same swap as moving up, with the row below.
					System.Windows.Forms.ListViewItem selectedCopy = (System.Windows.Forms.ListViewItem)this.nowUseListView.Items[indexI].Clone();
					System.Windows.Forms.ListViewItem belowCopy = (System.Windows.Forms.ListViewItem)this.nowUseListView.Items[indexI + 1].Clone();
					this.nowUseListView.Items[indexI + 1].Text = selectedCopy.Text;
					this.nowUseListView.Items[indexI + 1].ImageKey = selectedCopy.ImageKey;
					this.nowUseListView.Items[indexI].Text = belowCopy.Text;
					this.nowUseListView.Items[indexI].ImageKey = belowCopy.ImageKey;

					// The selection follows the moved row down.
					this.nowUseListView.Items[indexI + 1].Selected = true;
					this.nowUseListView.Items[indexI + 1].Focused = true;
					if(indexI+1 <= this.nowUseListView.Items.Count-1)
					{
						this.nowUseListView.EnsureVisible(indexI+1);
					}
				}
				// Runs CloseData even when the last row was selected and nothing moved.
				this.CloseData();
			}
			catch(Exception)
			{
				
			}
		}
		
		/// <summary>
		/// cmbToolbarName_SelectedIndexChanged
		/// 2007/01/29
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void _cmbToolBarName_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//clicked tool bar change
			try
			{
				// Empties the outgoing slot's list. The CloseData inside the next call rebuilds it
				// from the list view before index changes.
				this.useToolList[this.index].Clear();
				this.DisplayToolBarChange(this.toolBarNameComboBox.SelectedIndex);
			}
			catch(Exception)
			{
				
			}
		}

		/// <summary>
		/// reset button clicked event
		/// 2007/01/29
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void _btnReset_Click(object sender, System.EventArgs e)
		{
			//clicked tool bar init
			try
			{
				// ResetToolbar changes only the list views. CloseData turns them into useToolList
				// and writes them to the options.
				this.ResetToolbar();
				//save to user.xml
				this.CloseData();
			}
			catch(Exception)
			{
				
			}
		}

		#endregion
    
    /// <summary>
    /// Disposes the components container, which owns iconImageList, then the form itself.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
  }
}
