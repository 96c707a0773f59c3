/*
 * Keeps a combo box of output formats for recognition results and text correction: rich text,
 * plain text, Word .doc and .docx when Word allows them, and optionally a Not Export entry. Either
 * initializer fills the items in a fixed order and records each entry's index in a struct, with -1
 * for an entry not added. The selectedFormat property and SetSelectedFormat translate between
 * those indexes and VoiceRecognitionOutputFormat values through GetVRFormatId and GetSelectedId.
 * GetDefaultFormat reads saved export settings from an option manager and positions the selection,
 * so an initializer should run first or all positions are still -1.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using OptionManagement;
using WordController;


namespace DSS.GUIControlLib
{

    /// <summary>
	/// 認識結果とテキスト補正の出力形式コンボボックスを現しています。
	/// </summary>
    public class VROutputFormatComboBox : ComboBox
    {

        #region enum, table / プライベート 列挙型,テーブル

        #region struct / プライベートな構造体

        /// <summary>
        /// Holds the combo box index of each format; -1 marks a format that is not in the list,
        /// which keeps it from matching any real selection.
        /// </summary>
        private struct VrFormatSelectedId{
			public int SELID_RICH_TEXT;	//リッチテキスト
			public int SELID_PLAIN_TEXT;	//プレーンテキスト
			public int SELID_MSWORD;		//Word
			public int SELID_MSWORD_X;	//Wordx
			public int SELID_NOT_EXPORT;	//Not Export
		};
		#endregion


		#region constant value / プライベート 定数

		private const string SELTEXT_RTF  = "Rich Text(*.rtf)";
		private const string SELTEXT_TXT  = "Plain Text(*.txt)";
		private const string SELTEXT_DOC  = "MS Word(*.doc)";
		private const string SELTEXT_DOCX = "MS Word(*.docx)";
		private const string SELTEXT_NOT_EXPORT = "Not Export";

		#endregion

		#endregion


		#region function / プライベート 変数

		/// <summary>
		/// Rewritten by each initializer; GetVRFormatId and GetSelectedId read it to map between
		/// indexes and formats.
		/// </summary>
		private VrFormatSelectedId selectedIdList;

        #endregion

        #region constructor ・ destructor / コンストラクタ・デストラクタ

        /// <summary>
        /// Every position starts at -1, so before initialization GetSelectedId yields -1 for any
        /// format.
        /// </summary>
        public VROutputFormatComboBox()
		{
            // 0 ～
			selectedIdList.SELID_RICH_TEXT = -1;
			selectedIdList.SELID_PLAIN_TEXT = -1;
			selectedIdList.SELID_MSWORD = -1;
			selectedIdList.SELID_MSWORD_X = -1;
			selectedIdList.SELID_NOT_EXPORT = -1;
		}

		#endregion


        #region public method / 公開メソッド

        /// <summary>
        /// 初期化処理
        /// </summary>
        public void Initialize()
		{
			try
			{
                // Next free index; each added item takes it and bumps it, so positions stay
                // contiguous, e.g. Word without docx support gives RTF 0, TXT 1, DOC 2, Not Export
                // 3, DOCX -1.
                int i = 0;

                ResetText();

                // RTF
                selectedIdList.SELID_RICH_TEXT = i;
				i++;
				Items.Insert(selectedIdList.SELID_RICH_TEXT, SELTEXT_RTF);

                // TXT
                selectedIdList.SELID_PLAIN_TEXT = i;
				i++;
				Items.Insert(selectedIdList.SELID_PLAIN_TEXT, SELTEXT_TXT);

                // Word
                try
				{
					// Any installed Word type offers .doc; only WordX also offers .docx, which
					// then sits right after .doc.
					WordCommand.WordType wordtype = WordInformation.GetInstance().WordType;
					if (wordtype != WordCommand.WordType.NotInstalled)
					{
						selectedIdList.SELID_MSWORD = i;
						i++;
						Items.Insert(selectedIdList.SELID_MSWORD, SELTEXT_DOC);
					}
					else
					{
						selectedIdList.SELID_MSWORD = -1;
					}
					if (wordtype == WordCommand.WordType.WordX)
					{
						selectedIdList.SELID_MSWORD_X = i;
						i++;
						Items.Insert(selectedIdList.SELID_MSWORD_X, SELTEXT_DOCX);
					}
					else
					{
						selectedIdList.SELID_MSWORD_X = -1;
					}
				}
				catch (System.Runtime.InteropServices.COMException ex)
				{
					// On a COM failure the Word entries are skipped and their positions keep their
					// earlier values, -1 on a first call.
					Log.OutputAndAssert(Log.LogType.Warn, MethodBase.GetCurrentMethod(), "MSWordチェックの時COMエラー", ex);
				}

                // Not Export
                selectedIdList.SELID_NOT_EXPORT = i;
                i++;
                Items.Insert(selectedIdList.SELID_NOT_EXPORT, SELTEXT_NOT_EXPORT);


                // Rich text is always inserted first, so the default selection is index 0.
                SelectedIndex = selectedIdList.SELID_RICH_TEXT;
            }
			catch (Exception ex)
			{
				Log.OutputAndAssert(Log.LogType.Error, MethodBase.GetCurrentMethod(), "予期せぬ例外", ex);
				throw ex;
			}
		}

        /// <summary>
        /// 初期化処理(Not Export無し)
        /// </summary>
        public void InitializeWithoutNotExport()
        {
            try
            {
                int i = 0;

                ResetText();

                // RTF
                selectedIdList.SELID_RICH_TEXT = i;
                i++;
                Items.Insert(selectedIdList.SELID_RICH_TEXT, SELTEXT_RTF);

                // TXT
                selectedIdList.SELID_PLAIN_TEXT = i;
                i++;
                Items.Insert(selectedIdList.SELID_PLAIN_TEXT, SELTEXT_TXT);

                // Word
                try
                {
                    // This variant asks WordCommand.IsExportToMSWordDocSupported for the Word type
                    // instead of the WordInformation instance.
                    WordCommand.WordType wordtype = WordCommand.IsExportToMSWordDocSupported();
                    if (wordtype != WordCommand.WordType.NotInstalled)
                    {
                        selectedIdList.SELID_MSWORD = i;
                        i++;
                        Items.Insert(selectedIdList.SELID_MSWORD, SELTEXT_DOC);
                    }
                    else
                    {
                        selectedIdList.SELID_MSWORD = -1;
                    }
                    if (wordtype == WordCommand.WordType.WordX)
                    {
                        selectedIdList.SELID_MSWORD_X = i;
                        i++;
                        Items.Insert(selectedIdList.SELID_MSWORD_X, SELTEXT_DOCX);
                    }
                    else
                    {
                        selectedIdList.SELID_MSWORD_X = -1;
                    }
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    Log.OutputAndAssert(Log.LogType.Warn, MethodBase.GetCurrentMethod(), "MSWordチェックの時COMエラー", ex);
                }


                // SELID_NOT_EXPORT is not set here, so unless Initialize ran earlier it stays -1
                // and SetSelectedFormat cannot select a Not Export entry.
                SelectedIndex = selectedIdList.SELID_RICH_TEXT;
            }
            catch (Exception ex)
            {
                Log.OutputAndAssert(Log.LogType.Error, MethodBase.GetCurrentMethod(), "予期せぬ例外", ex);
                throw ex;
            }
        }


        #endregion


        #region function / プライベート 関数

        /// <summary>
        /// out形式を取得する
        /// </summary>
        /// <returns>out形式</returns>
        public VoiceRecognitionOutputFormat selectedFormat
		{
			get	{
				int selectedId = this.SelectedIndex;
					// No selection reads as NotExport.
					if( selectedId == -1 ) return VoiceRecognitionOutputFormat.NotExport;
					return GetVRFormatId(selectedId);
			}
		}

        /// <summary>
        /// Exportチェックボックスとout形式からコンボボックスの位置決め
        /// </summary>
        /// <param name="exportChecked">Exportチェックボックスの状態</param>
        /// <param name="value">out形式</param>
        public void SetSelectedFormat(bool exportChecked, VoiceRecognitionOutputFormat value)
		{
			// Plain text is used when the requested format has no entry, e.g. DOCX asked for while
			// Word lacks docx support gives index 1.
			VoiceRecognitionOutputFormat fallbackFormat = VoiceRecognitionOutputFormat.TxtFile;
			int selectedIndex = 0;
			if(exportChecked == true)
			{
				selectedIndex = GetSelectedId(value);
			}
			else
			{
				// With export unchecked the Not Export entry is preferred; when the list lacks it,
				// the stored format is shown instead, e.g. DOCFile with Word installed gives index
				// 2.
				selectedIndex = GetSelectedId(VoiceRecognitionOutputFormat.NotExport);
				if(selectedIndex < 0 && value != VoiceRecognitionOutputFormat.NotExport)
				{
					selectedIndex = GetSelectedId(value);
				}
			}
			if(selectedIndex < 0)
			{
				selectedIndex = GetSelectedId(fallbackFormat);
			}
			// Guards against an index past the items; a negative index passes this check and
			// clears the selection.
			if(selectedIndex <= Items.Count - 1)
			{
				SelectedIndex = selectedIndex;
			}
		}

        private VoiceRecognitionOutputFormat GetVRFormatId(int selectedId)
		{
			VoiceRecognitionOutputFormat vrid = VoiceRecognitionOutputFormat.RtfFile;

			if(selectedId < 0)
			{
				vrid = VoiceRecognitionOutputFormat.NotExport;
				return vrid;
			}

			// Compared in order against the stored positions; an index matching none of them, such
			// as the Not Export entry, falls through to NotExport.
			if(selectedId == selectedIdList.SELID_RICH_TEXT)
			{
				vrid = VoiceRecognitionOutputFormat.RtfFile;
			}
			else if(selectedId == selectedIdList.SELID_PLAIN_TEXT)
			{
				vrid = VoiceRecognitionOutputFormat.TxtFile;
			}
			else if(selectedId == selectedIdList.SELID_MSWORD)
			{
				vrid = VoiceRecognitionOutputFormat.DOCFile;
			}
			else if(selectedId == selectedIdList.SELID_MSWORD_X)
			{
				vrid = VoiceRecognitionOutputFormat.DOCXFile;
			}
			else
			{
				vrid = VoiceRecognitionOutputFormat.NotExport;
			}

			return vrid;
		}

        /// <summary>
        /// 対応IDを取得する
        /// </summary>
        /// <param name="VROurputFormat">out形式</param>
        /// <returns>コンボボックスの位置</returns>
        private int GetSelectedId(VoiceRecognitionOutputFormat VROurputFormat)
		{
			// Enum values outside the switch map to the plain text position.
			int id = selectedIdList.SELID_PLAIN_TEXT;
			switch (VROurputFormat)
			{
				case VoiceRecognitionOutputFormat.RtfFile :
					id	= selectedIdList.SELID_RICH_TEXT;
					break;

				case VoiceRecognitionOutputFormat.TxtFile :
					id	= selectedIdList.SELID_PLAIN_TEXT;
					break;

				case VoiceRecognitionOutputFormat.DOCFile :
					id	= selectedIdList.SELID_MSWORD;
					break;

				case VoiceRecognitionOutputFormat.DOCXFile :
					id	= selectedIdList.SELID_MSWORD_X;
					break;

				case VoiceRecognitionOutputFormat.NotExport :
					id =  selectedIdList.SELID_NOT_EXPORT;
					break;
			}

			return id;
		}

        /// <summary>
        /// デフォルト形式を設定する
        /// </summary>
        /// <param name="optionManager">オプション管理</param>
        /// <returns>0</returns>
        public int GetDefaultFormat(IOptionManager optionManager)
        {
            CfgWfVRTextCorrection val = null;
            optionManager.GetCfgWfVRTextCorrection(out val);
            // With no stored settings the selection is left unchanged; the method returns 0 on
            // every path.
            if (val == null)
            {
                return 0;
            }

            // Only the value 1 counts as checked; uiExportFormat is cast straight to the enum, so
            // an unknown number lands on the plain text position through GetSelectedId when export
            // is checked.
            bool exportchecked = (val.uiExport == 1);
            VoiceRecognitionOutputFormat format = (VoiceRecognitionOutputFormat)val.uiExportFormat;
            SetSelectedFormat(exportchecked, format);
            return 0;
        }

        #endregion
    }
}
