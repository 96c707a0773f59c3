/*
 * Shows and edits one category of real-time voice recognition workflow options: the output file
 * name format, the destination folder, a prompt-on-start flag, and two border colors (recording
 * and sleep), each with its own custom color. SetEachProfileSettings builds the color name table
 * before SetControls sets the captions, makes the swatch image list and fills both color combo
 * boxes. LoadOptions reads the stored config from CacheOptionManager into fields and controls, and
 * WriteBackOptions copies them back into that same config object and stores it. Button handlers
 * open modal dialogs and, on OK, update fields and call ApplySetting. Every color is identified by
 * its ARGB integer, which keys the name table, the image list (as a decimal string) and each combo
 * item's image.
 */
namespace DSS.GUIControlLib.OptionDialog
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Windows.Forms;
	using DSS.GUIResourceLib;
	using DSS.UtilityLib;
	using OptionManagement;

	/// <summary>
	/// VR設定サブタブ(共通設定以下の、フォルダ情報等詳細設定のあるタブ)
	///<LI>DSS独自GUIコンポーネントをベースとする。
	///<LI>1カテゴリ(1XMLノードに対応)の設定を表示。
	///  </summary>
	public partial class WorkflowRealTimeVRDetailUC	: SettingDetailUC
	{
		#region 定数

		/// <summary>VCVA最小値：低</summary>
		private const int cVCVA_MIN = 0;
		/// <summary>VCVA最大値：高</summary>
		private const int cVCVA_MAX = 9;		
		#endregion
				
		#region メンバ変数
		/// <summary>リアルタイムオプションデータ</summary>
		private CfgWfVRRealTime	_objCfgWfVRRealTime;

		/// <summary>録音フォーマット</summary>
		private uint _uintRecordingFormat;

		/// <summary>ファイル名形式</summary>
		private ArrayList _arrFileNameFormat;

		/// <summary>ファイル名形式の区切り文字</summary>
		private uint _uintFileNameFormatSeparator;

		/// <summary>音声データ参照ファイル取得先フォルダ</summary>
		private string _strDestinationFolder;

		/// <summary>GetCfgFdFolderList コール用のArrayList（キャッシュしておく）</summary>
		private ArrayList _arrFolderList;

		/// <summary>DlgがTopMost状態かどうかを設定する</summary>
		private bool topMost;

		/// <summary>カラー用のImageList(色コンボボックス用)</summary>
		private ImageList _imglstColors;

		/// <summary>リアルタイムオプション枠線色</summary>
		private Color _clrVREBorderColor;
		/// <summary>リアルタイムオプション枠線色・カスタム</summary>
		private Color _clrVREBorderColorCustom;

		/// <summary>リアルタイム枠線色HashTable</summary>
		private Hashtable _hstColorTable;

		/// <summary>リアルタイム枠線色ArayList</summary>
		private ArrayList _aryColorTable;

		/// <summary>スリープオプション枠線色</summary>
		private Color _clrSleepBorderColor;
		/// <summary>スリープオプション枠線色・カスタム</summary>
		private Color _clrSleepBorderColorCustom;
		#endregion

		#region コンストラクタ
		/// <summary>
		/// デフォルトコンストラクタ。 コンポーネントの初期化処理。
		/// </summary>
		public WorkflowRealTimeVRDetailUC()
		{
			// Both color tables must exist before CreateColorList runs, because it clears them
			// before refilling them.
			_aryColorTable = new ArrayList();
			_hstColorTable = new Hashtable();

			// 設定項目等の初期化
			this.InitializeComponent();


			// Starts empty so the file name format dialog always gets a list, even if LoadOptions
			// never finds a stored config.
			_arrFileNameFormat = new ArrayList();

			// Stays false unless the host sets TopMost; every dialog opened here copies this
			// value.
			this.topMost = false;

			// An empty destination until LoadOptions or the folder browser sets it.
			_strDestinationFolder = "";
		}
		#endregion

		#region プロパティ
		/// <summary>
		/// DlgがTopMost状態かどうかを設定するプロパティ
		/// </summary>
		public bool TopMost
		{
			// Write-only; the value is read only when a dialog is created, so later changes affect
			// only dialogs opened afterward.
			set
			{
				this.topMost = value;
			}
		}
		#endregion

		#region メソッド

		/// <summary>
		/// SetControlメソッド
		/// </summary>
		private void SetControls()
		{
			// This text is appended to the file name format label below.
			String strReplace = Glossary.GetString(3481);

			this.grpBasicSettings.Text = Glossary.GetString(3713);
			this.lblBasicSettings.Text = Glossary.GetString(3714);
			this.lblFileNameFormat.Text = Glossary.GetString(3715) + strReplace;
			this.btnFileNameFormat.Text = Glossary.GetString(3716);

			this.lblDestinationFolder.Text = Glossary.GetString(3717);
			this.btnDestinationBrowse.Text = Glossary.GetString(3718);

			this.grpPromptOption.Text = Glossary.GetString(3719);
			this.chkPromptStarted.Text = Glossary.GetString(3720);

			this.grpVREditor.Text = Glossary.GetString(3721);//VREditorの設定
			this.chkChangeVR.Text = Glossary.GetString(3722);//色を変更する
			this.btnCustomColor.Text = Glossary.GetString(3723);//カスタム
			this.btnSleepColor.Text = Glossary.GetString(3723);			
			this.lblRecording.Text = Glossary.GetString(4464);//録音中
			this.lblSleep.Text = Glossary.GetString(4465);//スリープ中

			//色情報のImageList作成
			this.CreateColorImageList();

			// 枠線入力コンボボックスにイメージリストを追加する
			ArrayList aryCboBox = new ArrayList();
			// Both combo boxes get the same 16 colors in the same order, so a given index means
			// the same color in either list.
			aryCboBox.Add(this.cboVREBorderColor);
			aryCboBox.Add(this.cboSleepBorderColor);
			ArrayList aryColor = new ArrayList();
			aryColor.Add(Color.Black);
			aryColor.Add(Color.White);
			aryColor.Add(Color.Brown);
			aryColor.Add(Color.Green);
			aryColor.Add(Color.Olive);
			aryColor.Add(Color.DarkBlue);
			aryColor.Add(Color.Purple);
			aryColor.Add(Color.Teal);
			aryColor.Add(Color.Silver);
			aryColor.Add(Color.Gray);
			aryColor.Add(Color.Red);
			aryColor.Add(Color.Lime);
			aryColor.Add(Color.Yellow);
			aryColor.Add(Color.Blue);
			aryColor.Add(Color.Fuchsia);
			aryColor.Add(Color.Aqua);
			// Each item shows the localized name looked up by ARGB in _hstColorTable and uses the
			// ARGB decimal string as its image key. That key matches the ImageList keys made by
			// CreateColorImageList, so CreateColorList must already have run.
			foreach (ImageComboBox cbo in aryCboBox)
			{
				cbo.ImageList = this._imglstColors;
				foreach (Color clr in aryColor)
				{
					string strKey = (string)this._hstColorTable[clr.ToArgb()];
					cbo.Items.Add(new ImageComboBoxItem((string)this._hstColorTable[clr.ToArgb()], clr.ToArgb().ToString()));
				}
			}

			// 枠線色タブのコンポーネントを初期化
			this.InitializeColorSetting();

			return;
		}

		/// <summary>
		/// リアルタイムタブの設定値を、 オプションのXMLデータに書き戻す。
		/// <LI>OptionManagerにあるリアルタイム設定のXMLデータを送信しているのみ。</LI>
		/// </summary>
		/// <returns>XML書込：成功時：true、失敗時：false</returns>
		public override bool WriteBackOptions()
		{
			// Stays false when no config was loaded, for example when LoadOptions logged an error,
			// so nothing is stored in that case.
			bool result = false;

			// XMLオブジェクトのnull確認
			if (_objCfgWfVRRealTime != null)
			{
				// Field values are copied only after the base class write-back succeeds.
				result = base.WriteBackOptions();
				if (result)
				{
					// アプリ内で編集した結果をXML設定オブジェクトに適用
					_objCfgWfVRRealTime.arrFileNameFomrat = _arrFileNameFormat;
					_objCfgWfVRRealTime.uiFileNameFormatSeparator = _uintFileNameFormatSeparator;
					_objCfgWfVRRealTime.strDestinationFolder = _strDestinationFolder;
					_objCfgWfVRRealTime.uiPromptJobData = BoolToUint(this.chkPromptStarted.Checked);

					//VREBorder情報を更新する
					this._objCfgWfVRRealTime.uiEnableBorderColor = BoolToUint(this.chkChangeVR.Checked);
					// The mask drops the alpha byte and stores only RGB. For example,
					// Color.Red.ToArgb() is 0xFFFF0000, which is stored as 0x00FF0000 (16711680).
					// LoadOptions adds alpha 255 back when reading.
					this._objCfgWfVRRealTime.uiBasicBorderColor = (UInt32)(this._clrVREBorderColor.ToArgb() & 0x00FFFFFF);
					this._objCfgWfVRRealTime.uiBorderColorCustom = (UInt32)(this._clrVREBorderColorCustom.ToArgb() & 0x00FFFFFF);
					this._objCfgWfVRRealTime.uiBorderColorSleepBasic = (UInt32)(this._clrSleepBorderColor.ToArgb()& 0x00FFFFFF);
					this._objCfgWfVRRealTime.uiBorderSleepColorCustom = (UInt32)(this._clrSleepBorderColorCustom.ToArgb() & 0x00FFFFFF);

					// Success now also depends on the cache manager accepting the updated config
					// object.
					result = this.CacheOptionManager.SetCfgWfVRRealTime(this._objCfgWfVRRealTime) == Return.RET_OK;
				}
			}

			return result;
		}
		/// <summary>
		/// EachProfileの設定を行う
		/// </summary>
		protected override void SetEachProfileSettings()
		{
			// ColorListを作成する
			this.CreateColorList();
			// The order matters: SetControls builds the image list and combo items from
			// _hstColorTable, which CreateColorList fills.
			this.SetControls();
		}
		/// <summary>
		/// OptionManagerから取得したデータを表示する。
		/// <LI>このコンポーネントの表示時にこの関数を呼び出してXMLの設定情報を画面表示する。</LI>
		/// </summary>		
		protected override void LoadOptions()
		{
			// データロード中
			this._blnDataLoading = true;

			// The general VR config only decides whether the whole control is enabled; if it can't
			// be read, Enabled is left as it was.
			CfgWfVRGeneral cfgWfVRGeneral;

			// VR使用・未使用のロック確認をする
			if (this.CacheOptionManager.GetCfgWfVRGeneral(out cfgWfVRGeneral) == Return.RET_OK && null != cfgWfVRGeneral)
			{
				// The non-short-circuit & means DragonSpeech.IsValid() is called even when VR is
				// off in the config.
				SetVREnabled(UintToBool(cfgWfVRGeneral.uiEnableVR) & DragonSpeech.IsValid());
			}

			// オプション読出（キャッシュレジストリアクセスで高速）
			if (this.CacheOptionManager.GetCfgWfVRRealTime(out this._objCfgWfVRRealTime) == Return.RET_OK && null != this._objCfgWfVRRealTime)
			{
				// ロック
				this.btnFileNameFormat.ControlLocked = GetLockCondition(_objCfgWfVRRealTime.strFileNameGroup, _objCfgWfVRRealTime.strFileNameUser);
				// XMLデータを表示
				this._arrFileNameFormat = this._objCfgWfVRRealTime.arrFileNameFomrat;
				// From here on the fields, not the config object, hold the editable values until
				// WriteBackOptions copies them back.
				this._uintFileNameFormatSeparator = this._objCfgWfVRRealTime.uiFileNameFormatSeparator;

				// ロック
				this.btnDestinationBrowse.ControlLocked = GetLockCondition(_objCfgWfVRRealTime.strDestinationFolderGroup, _objCfgWfVRRealTime.strDestinationFolderUser);
				// XMLデータを表示
				this._strDestinationFolder = this._objCfgWfVRRealTime.strDestinationFolder;

				// ファイル名形式の名称を取得するためにFileNameFormatDialogを使用
				CfgWfWorktype objCfgWfWorktype;
				// The dialog is never shown here; it is created only to turn the stored format
				// list and separator into display text, and is then disposed.
				this.CacheOptionManager.GetCfgWfWorktype(out objCfgWfWorktype);
				FileNameFormatDialog	dlgFileNameFormat = new FileNameFormatDialog(objCfgWfWorktype);
				dlgFileNameFormat.FileNameFormat = this._arrFileNameFormat;
				dlgFileNameFormat.FileNameFormatSeparetor = (RenameFormatSeparator)this._uintFileNameFormatSeparator;
				this.txtFileNameFormat.Text = dlgFileNameFormat.FileNameFormatString;
				dlgFileNameFormat.Dispose();

				// The stored folder value is turned into a readable path for display, while
				// _strDestinationFolder keeps the stored form.
				this.txtDestinationFolder.Text = OptionBaseForm.CreateFolderPath(this._strDestinationFolder);

				// Locking is decided for each group from its stored group and user values before
				// the group's value is shown.
				this.grpPromptOption.ControlLocked = GetLockCondition(_objCfgWfVRRealTime.strPromptOptionGroup, _objCfgWfVRRealTime.strPromptOptionUser);
				this.chkPromptStarted.Checked = UintToBool(this._objCfgWfVRRealTime.uiPromptJobData);

				this.grpVREditor.ControlLocked = GetLockCondition(_objCfgWfVRRealTime.strVREditorGroup, _objCfgWfVRRealTime.strVREditorUser);
				// If this changes the check state, chkChangeVR_CheckedChanged runs and enables or
				// disables the six color controls to match.
				this.chkChangeVR.Checked = UintToBool(this._objCfgWfVRRealTime.uiEnableBorderColor);
				//枠線情報を取得
				this._clrVREBorderColor = Color.FromArgb(255,Color.FromArgb((int)this._objCfgWfVRRealTime.uiBasicBorderColor));
				// The custom color is loaded the same way and goes into the custom slot before
				// selection.
				this._clrVREBorderColorCustom = Color.FromArgb(255, Color.FromArgb((int)this._objCfgWfVRRealTime.uiBorderColorCustom));
				//カスタム色をリストに追加し、選択
				this.AddCustomColor(this._clrVREBorderColorCustom, this.cboVREBorderColor);
				// If the basic color is one of the 16 named colors it is selected by name.
				// Otherwise SelectComboBox repoints the custom slot's image to the basic color and
				// selects that slot.
				this.SelectComboBox(this._clrVREBorderColor, this.cboVREBorderColor);

				// The sleep colors follow the same sequence as the recording colors above.
				this._clrSleepBorderColor = Color.FromArgb(255, Color.FromArgb((int)this._objCfgWfVRRealTime.uiBorderColorSleepBasic));
				this._clrSleepBorderColorCustom = Color.FromArgb(255, Color.FromArgb((int)this._objCfgWfVRRealTime.uiBorderSleepColorCustom));
				this.AddCustomColor(this._clrSleepBorderColorCustom, this.cboSleepBorderColor);
				this.SelectComboBox(this._clrSleepBorderColor, this.cboSleepBorderColor);

			}
			else
			{
				// On failure the fields keep their earlier values and _objCfgWfVRRealTime is
				// whatever the call left, which WriteBackOptions checks for null.
				Log.Output(Log.LogType.Error, "WorkflowDirecRecordingDetailUC", "LoadOptions", "OptionManagerにWorkflow/DirectRecordingのXML情報がない");
			}

			// データロード完了
			this._blnDataLoading = false;

			// 親クラスのLoadOptionsを呼ぶ
			base.LoadOptions();

		}

		/// <summary>
		/// 「戻る」ボタンの対応として外から LoadOptions を呼び出すためのメソッド
		/// </summary>
		public override void CallLoadOptions()
		{
			// Reloads every control from the cached config, discarding unsaved edits held in
			// fields.
			LoadOptions();
		}

		#region 未使用のメソッド　広く浅くの設定画面のため、未使用

		/// <summary>
		/// 親クラスに対し、入力不足が無いかを確認する
		/// </summary>
		/// <returns>true:入力不足なし false:入力不足エラー</returns>
		protected override bool CheckForLack()
		{
			// 親クラスに対し、入力不足が無いかを確認する
			return base.CheckForLack();
		}

		/// <summary>
		/// 入力値が正しいかを親クラスに対して確認する
		/// </summary>
		/// <returns>true:入力値が正しい false:入力が正しくない</returns>
		protected override bool CheckValue()
		{
			// 親クラスに対し、入力値が正しいかを確認する
			return base.CheckValue();
		}

		#endregion

		/// <summary>
		/// VR使用・未使用に応じた有効化、無効化
		/// </summary>
		/// <param name="vrEnabled">VR：有効時はtrue</param>
		private void SetVREnabled(bool vrEnabled)
		{
			// The tab adds no condition of its own, so only vrEnabled decides.
			bool blnOptionEnabled = true; //このタブでは特に条件なし
			this.Enabled = vrEnabled & blnOptionEnabled;
		}

		/// <summary>
		/// [録音フォーマット]ボタン押下時処理
		/// </summary>
		/// <param name="sender">イベント送信元</param>
		/// <param name="e">イベント引数</param>
		private void btnRecordingFormat_Click(object sender, EventArgs e)
		{
			// The dialog is limited to audio format choice and starts from _uintRecordingFormat;
			// the chosen format is kept only on OK.
			ConvertDictationDialog dlgConvert = new ConvertDictationDialog();
			dlgConvert.TopMost = this.topMost;
			dlgConvert.StartPosition = FormStartPosition.CenterParent;

			dlgConvert.Setting = ConvertDictationDialog.SettingOption.AudioFormatOnly;
			dlgConvert.AudioFormat = (AudioFormat)this._uintRecordingFormat;
			dlgConvert.DialogTitle = Glossary.GetString(1748);
			
			if (dlgConvert.ShowDialog() == DialogResult.OK)
			{
				this._uintRecordingFormat = (uint)dlgConvert.AudioFormat;
				this.ApplySetting();
			}
			dlgConvert.Dispose();
		}

		/// <summary>
		/// [ファイル名形式] ボタン押下時処理
		/// </summary>
		/// <param name="sender">イベント送信元</param>
		/// <param name="e">イベント引数</param>
		private void btnFileNameFormat_Click(object sender, EventArgs e)
		{
			// The worktype config is passed in so the dialog can build its format choices; it
			// starts from the current list and separator.
			CfgWfWorktype objCfgWfWorktype;
			this.CacheOptionManager.GetCfgWfWorktype(out objCfgWfWorktype);
			FileNameFormatDialog dlgFileNameFormat = new FileNameFormatDialog(objCfgWfWorktype);
			dlgFileNameFormat.TopMost = this.topMost;
			dlgFileNameFormat.StartPosition = FormStartPosition.CenterParent;

			dlgFileNameFormat.FileNameFormat = this._arrFileNameFormat;
			dlgFileNameFormat.FileNameFormatSeparetor = (RenameFormatSeparator)this._uintFileNameFormatSeparator;

			// On Cancel the fields and text box stay unchanged.
			if (dlgFileNameFormat.ShowDialog() == DialogResult.OK)
			{
				this.txtFileNameFormat.Text = dlgFileNameFormat.FileNameFormatString;
				this._arrFileNameFormat = dlgFileNameFormat.FileNameFormat;
				this._uintFileNameFormatSeparator = (uint)dlgFileNameFormat.FileNameFormatSeparetor;
				this.ApplySetting();
			}
			dlgFileNameFormat.Dispose();
		}

		/// <summary>
		/// [音声データ参照ファイル] ボタン押下時処理
		/// </summary>
		/// <param name="sender">イベント送信元</param>
		/// <param name="e">イベント引数</param>
		private void btnDestinationBrowse_Click(object sender, EventArgs e)
		{
			// The folder list is fetched once and cached. If the fetch fails, an empty list is
			// cached, so later clicks don't retry and the tree shows no listed folders.
			if ((this._arrFolderList == null) && (this.CacheOptionManager.GetCfgFdFolderList(out this._arrFolderList) != Return.RET_OK))
			{
				this._arrFolderList = new ArrayList();
			}

			// Only user folders (uiType 1000 or above) and the type ranges 1–9 and 101–109 are
			// passed to the tree. For example, a folder with uiType 50 is left out.
			ArrayList arrFolderList = new ArrayList();
			foreach (CfgFdFolder objCfgFdFolder in this._arrFolderList)
			{
				// Userフォルダ
				bool blnIsUserFolder = (1000 <= objCfgFdFolder.uiType);
				if (blnIsUserFolder)
				{
					arrFolderList.Add(objCfgFdFolder);
					continue;
				}

				bool blnIsTypistFolder = ((1 <= objCfgFdFolder.uiType) && (9 >= objCfgFdFolder.uiType)) ||
									   ((101 <= objCfgFdFolder.uiType) && (109 >= objCfgFdFolder.uiType));
				if (blnIsTypistFolder)
				{
					arrFolderList.Add(objCfgFdFolder);
					continue;
				}
			}

			// The dialog gets both the hierarchy from OptionBaseForm.GetFolders and the filtered
			// list built above.
			DSSFolderSelectDialog dlgFolderSelect = new DSSFolderSelectDialog();

			// ヒエラルキーに表示するフォルダを算出し、表示フォルダ一覧情報を登録する。
			dlgFolderSelect.DisplayFolders = OptionBaseForm.GetFolders(false);
			dlgFolderSelect.SettingType = DSSFolderSelectDialog.CalledSettingType.DirectRecording;
			// TopMostである場合、前面に表示するように設定する
			dlgFolderSelect.TopMost = this.topMost;
			// フォルダSelectダイアログ生成
			dlgFolderSelect.ConstructFolderTree(arrFolderList);
			if (dlgFolderSelect.ShowDialog() == DialogResult.OK)
			{
				DSS.FolderLib.FolderReference folderReference = dlgFolderSelect.SelectedFolder;
				DSS.FolderLib.FolderReference parentFolderReference = dlgFolderSelect.SelectFolderParent;

				// The stored destination combines the selected folder with its parent reference;
				// the text box shows the readable path built from it.
				this._strDestinationFolder = OptionBaseForm.CreateFolderTypePath(parentFolderReference, folderReference);
				string strFolderListDetail = OptionBaseForm.CreateFolderPath(this._strDestinationFolder);

				this.txtDestinationFolder.Text = strFolderListDetail;
                // Project独立系情報に登録を行う
                OptionBaseForm.VoiceRecognitionFolder = OptionBaseForm.GetFolderHashkey(dlgFolderSelect.SelectedFolder);
				this.ApplySetting();
			}
			// The dialog is disposed on both OK and Cancel.
			dlgFolderSelect.Dispose();
		}

		#region - [Default]値変更イベントで[カスタム設定]を反映する

		/// <summary>
		/// control_ValueChanged
		/// </summary>
		/// <param name="sender">イベント送信元</param>
		/// <param name="e">イベント引数</param>
		private void control_ValueChanged(object sender, EventArgs e)
		{
			// Wired to the prompt check box, so any change there is passed to ApplySetting.
			this.ApplySetting();
		}

		/// <summary>
		/// chkChangeVR_CheckedChanged
		/// </summary>
		/// <param name="sender">イベント送信元</param>
		/// <param name="e">イベント引数</param>
		private void chkChangeVR_CheckedChanged(object sender, EventArgs e)
		{
			// The designer starts these six controls disabled, so they only become usable once
			// this box is checked.
			this.cboVREBorderColor.Enabled = this.chkChangeVR.Checked;
			this.btnCustomColor.Enabled = this.chkChangeVR.Checked;			
			this.cboSleepBorderColor.Enabled = this.chkChangeVR.Checked;
			this.btnSleepColor.Enabled = this.chkChangeVR.Checked;
			this.lblRecording.Enabled = this.chkChangeVR.Checked;
			this.lblSleep.Enabled = this.chkChangeVR.Checked;
			this.ApplySetting();
		}

		#endregion

		/// <summary>
		/// 色情報のImageList作成
		/// </summary>
		public void CreateColorImageList()
		{
			// A new list replaces any earlier one, so custom swatches added before are dropped;
			// keys are ARGB decimal strings, as used by the combo items.
			this._imglstColors = new ImageList();
			this._imglstColors.ColorDepth = ColorDepth.Depth32Bit;
			foreach (DictionaryEntry dicEntry in this._hstColorTable)
			{
				Bitmap bmpSampleColor = null;
				this.CreateSampleColorImage(Color.FromArgb((int)dicEntry.Key), out bmpSampleColor);
				// ImageListに追加
				this._imglstColors.Images.Add(dicEntry.Key.ToString(), bmpSampleColor);
			}
		}

		/// <summary>
		/// 枠線色タブを初期化する
		/// </summary>
		private void InitializeColorSetting()
		{
			// The loading flag is held while default colors are placed in the combos and cleared
			// at the end.
			this._blnDataLoading = true;

			//リアルタイムオプションに使用できる枠線初期色を赤、カスタムは読み込まれるまで赤
			//スリープオプションに使用できる枠線初期色を黄、カスタムは読み込まれるまで黄
			this._clrVREBorderColor = Color.Red;
			// Red and Yellow both have keys in the color table, so the AddCustomColor calls below
			// return at once without adding or changing a custom entry. The lines after them
			// select whichever item carries the custom label.
			this._clrVREBorderColorCustom = Color.Red;		
			string strCustomColor = Glossary.GetString(2054);//カスタム色
			this.AddCustomColor(this._clrVREBorderColor, this.cboVREBorderColor);
			this.cboVREBorderColor.SelectedIndex = this.cboVREBorderColor.FindString(strCustomColor);


			// Sleep defaults to yellow for both the basic and the custom color.
			this._clrSleepBorderColor = Color.Yellow;
			this._clrSleepBorderColorCustom = Color.Yellow;
			this.AddCustomColor(this._clrSleepBorderColor, this.cboSleepBorderColor);
			this.cboSleepBorderColor.SelectedIndex = this.cboSleepBorderColor.FindString(strCustomColor);
			this._blnDataLoading = false;
		}

		/// <summary>
		/// カスタム色を色リストに追加する
		/// </summary>
		/// <param name="clrTarget">色リストに追加する色</param>
		/// <param name="cboTarget">色リストが入っているコンボボックス</param>
		private void AddCustomColor(Color clrTarget, ImageComboBox cboTarget)
		{
			// カスタム色が、すでに色リスト内に登録されていないか確認
			if (this._hstColorTable.ContainsKey(clrTarget.ToArgb()))
			{
				// すでに色リスト内に存在する場合、登録しない
				return;
			}

			// Only colors outside the 16 named ones reach here. Each combo keeps at most one item
			// with the custom label, and this method either appends it or repoints its image.
			string strCustomColor = Glossary.GetString(2054);//カスタム色
			// カスタム色がリストに登録されている場合はそのインデックスを取得する
			int intNo = cboTarget.FindString(strCustomColor);
			//アイテムにない場合、リストの最後に値を追加する。
			if (intNo == -1)
			{
				//カスタム設定の色のイメージをリストに追加する
				if (!this._imglstColors.Images.ContainsKey(clrTarget.ToArgb().ToString()))
				{
					// The swatch is made only if no image with this ARGB key exists, since the
					// image list is shared by both combos.
					Bitmap bmpSampleColor = null;
					this.CreateSampleColorImage(clrTarget, out bmpSampleColor);
					// ImageListに追加
					this._imglstColors.Images.Add(clrTarget.ToArgb().ToString(), bmpSampleColor);
				}
				// カスタム色を新たに登録する
				cboTarget.Items.Add(new ImageComboBoxItem(strCustomColor, clrTarget.ToArgb().ToString()));
			}
			else
			{
				// 色選択コンボボックスに設定されている場合、カスタム設定の色を変更する
				if (!this._imglstColors.Images.ContainsKey(clrTarget.ToArgb().ToString()))
				{
					// The existing custom item keeps its text and index and only gets the new
					// image key; Refresh redraws it.
					Bitmap bmpSampleColor = null;
					this.CreateSampleColorImage(clrTarget, out bmpSampleColor);
					// ImageListに追加
					this._imglstColors.Images.Add(clrTarget.ToArgb().ToString(), bmpSampleColor);
				}
				((ImageComboBoxItem)cboTarget.Items[intNo]).ImageKey = clrTarget.ToArgb().ToString();
				// The owner-drawn combo must redraw to show the changed swatch.
				cboTarget.Refresh();
			}			
		}

		/// <summary>
		/// サンプル色の画像を作成する
		/// </summary>
		/// <param name="clsTarget">作成色</param>
		/// <param name="bmpSampleColor">作成した画像</param>
		private void CreateSampleColorImage(Color clsTarget, out Bitmap bmpSampleColor)
		{
			//画像の作成
			bmpSampleColor = new Bitmap(16, 16);
			// The swatch is a 16x16 bitmap. DrawRectangle with size 10 outlines pixels 1–11 across
			// and 2–12 down, and the 9x9 fill at (2,3) covers 2–10 and 3–11, inside that outline.
			// The caller owns the returned bitmap.
			Graphics bmpGraph = Graphics.FromImage(bmpSampleColor);
			//画像に書き込む色の作成
			SolidBrush solBlack = new SolidBrush(Color.Black);
			Pen penColor = new Pen(solBlack);
			bmpGraph.DrawRectangle(penColor, new Rectangle(1, 2, 10, 10));
			SolidBrush solColor = new SolidBrush(clsTarget);
			bmpGraph.FillRectangle(solColor, new Rectangle(2, 3, 9, 9));
			// The GDI+ brushes, pen and Graphics are released, but the bitmap is not, because it
			// goes into the ImageList.
			solColor.Dispose();
			solBlack.Dispose();
			penColor.Dispose();
			bmpGraph.Dispose();
		}

		/// <summary>
		/// 指定した色を指定したコンボボックスのリストで選択する
		/// </summary>
		/// <param name="clrTarget">選択色</param>
		/// <param name="cboTarget">対象のコンボボックス</param>
		private void SelectComboBox(Color clrTarget, ImageComboBox cboTarget)
		{
			//もしも指定したリストに指定した色がある場合はそれを選択する	
			if (cboTarget.FindString((string)this._hstColorTable[clrTarget.ToArgb()]) != -1)
			{
				// Setting SelectedIndex raises SelectedIndexChanged when the index changes, which
				// runs ColorSelectComboBox and updates the matching color field.
				cboTarget.SelectedIndex = cboTarget.FindString((string)this._hstColorTable[clrTarget.ToArgb()]);
			}
			else
			{
				//無い場合は、カスタム設定の色を変更し、それを選択する
				this.AddCustomColor(clrTarget, cboTarget);
				// After AddCustomColor the custom slot shows clrTarget, so selecting it by its
				// label shows the requested color.
				string strCustomColor = Glossary.GetString(2054);//カスタム色
				cboTarget.SelectedIndex = cboTarget.FindString(strCustomColor);
			}
			// ApplySetting runs on every call, including calls made during LoadOptions.
			this.ApplySetting();
		}

		/// <summary>
		/// [カスタム] ボタン押下時処理
		/// </summary>
		/// <param name="sender">イベント送信元</param>
		/// <param name="e">イベント引数</param>
		private void btnCustomColor_Click(object sender, EventArgs e)
		{
			//カラーパレット画面選択
			Color clrTarget = this._clrVREBorderColor;
			// The palette opens on the current recording color; the field changes only on OK.
			if (this.SelectColor(ref clrTarget))
			{
				this._clrVREBorderColor = clrTarget;
				// The custom field is set before SelectComboBox, because selecting the custom item
				// raises SelectedIndexChanged, which reads _clrVREBorderColorCustom to decide the
				// current color.
				this._clrVREBorderColorCustom = clrTarget;
				//カスタム設定に表示を移す
				this.SelectComboBox(this._clrVREBorderColor, this.cboVREBorderColor);
				//カスタムのセットと選択
				this.SetCustomColor(clrTarget, ref this._clrVREBorderColorCustom);
			}
		}

		/// <summary>
		/// [スリープ使用時] ボタン押下時処理
		/// </summary>
		/// <param name="sender">イベント送信元</param>
		/// <param name="e">イベント引数</param>
		private void btnSleepColor_Click(object sender, EventArgs e)
		{
			//カラーパレット画面選択
			Color clrTarget = this._clrSleepBorderColor;
			// Same sequence as btnCustomColor_Click, but for the sleep combo and sleep fields.
			if (this.SelectColor(ref clrTarget))
			{
				this._clrSleepBorderColor = clrTarget;
				this._clrSleepBorderColorCustom = clrTarget;
				//カスタム設定に表示を移す
				this.SelectComboBox(this._clrSleepBorderColor, this.cboSleepBorderColor);
				//カスタムのセットと選択
				this.SetCustomColor(clrTarget, ref this._clrSleepBorderColorCustom);
			}
		}

		/// <summary>
		/// カラーパレット表示
		/// </summary>
		/// <param name="clrSelectedColor">選択した色</param>
		/// <returns>カラーパレットで色を確定したかどうか</returns>
		private bool SelectColor(ref Color clrSelectedColor)
		{
			//カラーパレット画面選択
			ColorDialog dlgColor = new ColorDialog();
			// FullOpen shows the custom color area at once.
			dlgColor.FullOpen = true;
			dlgColor.Color = clrSelectedColor;
			//初期値の透明色、決定が押されなかった場合のために透明色を再設定
			clrSelectedColor = Color.Transparent;
			// Callers should use clrSelectedColor only when this returns true; on Cancel it holds
			// Transparent.
			bool blnResult = false;
			if (dlgColor.ShowDialog() == DialogResult.OK)
			{
				clrSelectedColor = dlgColor.Color;
				blnResult = true;
			}
			dlgColor.Dispose();
			return blnResult;
		}

		/// <summary>
		/// カスタム設定の色が設定済みか確認後、カスタム設定の更新を行う
		/// </summary>
		/// <param name="clrSourceColor">選択した色</param>
		/// <param name="clrDestinationColor">選択した色を設定する先の色領域</param>
		private void SetCustomColor(Color clrSourceColor, ref Color clrDestinationColor)
		{
			//カスタム設定の色がイメージリストに登録されている場合
			if (this._imglstColors.Images.ContainsKey(clrSourceColor.ToArgb().ToString()))
			{
				// The value is assigned only when a swatch with this ARGB key is in the shared
				// image list.
				clrDestinationColor = clrSourceColor;
			}
		}

		/// <summary>
		/// cboVREBorderColor_SelectedIndexChanged
		/// </summary>
		/// <param name="sender">イベント送信元</param>
		/// <param name="e">イベント引数</param>
		private void cboVREBorderColor_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Passes the field by ref, so the selected color is written straight into
			// _clrVREBorderColor.
			this.ColorSelectComboBox(ref this._clrVREBorderColor, this.cboVREBorderColor, this._clrVREBorderColorCustom);
		}

		/// <summary>
		/// cboSleepBorderColor_SelectedIndexChanged
		/// </summary>
		/// <param name="sender">イベント送信元</param>
		/// <param name="e">イベント引数</param>
		private void cboSleepBorderColor_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The same as the recording combo, but writes into _clrSleepBorderColor.
			this.ColorSelectComboBox(ref this._clrSleepBorderColor, this.cboSleepBorderColor, this._clrSleepBorderColorCustom);
		}

		/// <summary>
		/// コンボボックスの色選択もしくはカスタムから色選択を行う
		/// </summary>
		/// <param name="clrTarget">選択した色</param>
		/// <param name="cboTarget">選択したコンボボックス</param>
		/// <param name="clrCustum">カスタム設定に設定してある色</param>
		private void ColorSelectComboBox(ref Color clrTarget, ImageComboBox cboTarget, Color clrCustum)
		{
			//選択されたアイテムがカスタム色だった場合
			ImageComboBoxItem item = (ImageComboBoxItem)cboTarget.SelectedItem;
			// The custom item is recognized by its localized label text, not by its image key.
			if (item.Text == Glossary.GetString(2054))//カスタム色
			{
				clrTarget = clrCustum;
			}
			else
			{
				//どのアイテムが選択されたかを調べて、対応する色を設定する
				foreach (DictionaryEntry dicEntry in this._hstColorTable)
				{
					// This is a linear search by display name through the 16 entries; if no name
					// matches, clrTarget keeps its earlier value.
					if ((string)dicEntry.Value == item.Text)
					{
						clrTarget = Color.FromArgb((int)dicEntry.Key);
						break;
					}
				}
			}
			// ApplySetting runs whether or not a color matched.
			this.ApplySetting();
		}
				
		/// <summary>
		/// ColorListを作成する
		/// </summary>
		public void CreateColorList()
		{
			//各色のキーと表示名の設定			
			this._aryColorTable.Clear();
			// The 16 colors are kept in the same order as the combo items built in SetControls.
			this._aryColorTable.Add(Color.Black);
			this._aryColorTable.Add(Color.White);
			this._aryColorTable.Add(Color.Brown);
			this._aryColorTable.Add(Color.Green);
			this._aryColorTable.Add(Color.Olive);
			this._aryColorTable.Add(Color.DarkBlue);
			this._aryColorTable.Add(Color.Purple);
			this._aryColorTable.Add(Color.Teal);
			this._aryColorTable.Add(Color.Silver);
			this._aryColorTable.Add(Color.Gray);
			this._aryColorTable.Add(Color.Red);
			this._aryColorTable.Add(Color.Lime);
			this._aryColorTable.Add(Color.Yellow);
			this._aryColorTable.Add(Color.Blue);
			this._aryColorTable.Add(Color.Fuchsia);
			this._aryColorTable.Add(Color.Aqua);

			//色定義名を取得するのに使用
			this._hstColorTable.Clear();
			// Keys are ARGB integers, for example Color.Red.ToArgb() is -65536 (0xFFFF0000). The
			// 16 values are all distinct, and Clear runs first because Hashtable.Add throws on a
			// duplicate key when this method is called again.
			this._hstColorTable.Add(Color.Black.ToArgb(), Glossary.GetString(1360));//黒
			this._hstColorTable.Add(Color.White.ToArgb(), Glossary.GetString(1361));//白
			this._hstColorTable.Add(Color.Brown.ToArgb(), Glossary.GetString(1362));//ダークレッド
			this._hstColorTable.Add(Color.Green.ToArgb(), Glossary.GetString(1363));//ダークグリーン
			this._hstColorTable.Add(Color.Olive.ToArgb(), Glossary.GetString(1364));//オリーブ
			this._hstColorTable.Add(Color.DarkBlue.ToArgb(), Glossary.GetString(1365));//ダークブルー
			this._hstColorTable.Add(Color.Purple.ToArgb(), Glossary.GetString(1366));//紫
			this._hstColorTable.Add(Color.Teal.ToArgb(), Glossary.GetString(1367));//ティール
			this._hstColorTable.Add(Color.Silver.ToArgb(), Glossary.GetString(1368));//グレー25%
			this._hstColorTable.Add(Color.Gray.ToArgb(), Glossary.GetString(1369));//グレー50%
			this._hstColorTable.Add(Color.Red.ToArgb(), Glossary.GetString(1370));//赤
			this._hstColorTable.Add(Color.Lime.ToArgb(), Glossary.GetString(1371));//緑
			this._hstColorTable.Add(Color.Yellow.ToArgb(), Glossary.GetString(1372));//黄
			this._hstColorTable.Add(Color.Blue.ToArgb(), Glossary.GetString(1373));//青
			this._hstColorTable.Add(Color.Fuchsia.ToArgb(), Glossary.GetString(1374));//ピンク
			this._hstColorTable.Add(Color.Aqua.ToArgb(), Glossary.GetString(1375));//水色
		}
		#endregion
    }

}
