/*
 * Holds the audio format conversion settings as a property-grid page. A single AudioFormat value
 * backs both the FileFormat and AudioFormat text properties, and Enabled and OriginalDeletion
 * flags sit alongside it. AudioFormatInformationConverter converts between that value and the two
 * display strings. Choosing a file format keeps the current audio format when it belongs to that
 * file format's allowed set and otherwise substitutes that file format's default.
 * RefreshProperties.All makes the grid re-read every property after either format changes, so both
 * texts stay in step.
 */
namespace DSS.GUIControlLib
{
	using System;
	using DSS.GUIResourceLib;
	using OptionManagement;
	using System.ComponentModel;
	using System.Drawing.Design;

	[TypeConverter(typeof(FormatConversionPropertySortableTypeConverter))]
	public class FormatConversion : PropertyPage, ICloneable
	{
		#region 変数

		private bool _blnLocked;
		private AudioFormat _enumAudioFormat;
		private bool _blnEnabled;
		private bool _blnOriginalDeletion;

		#endregion

		#region プロパティ

		#region ロック状態
		[Browsable(false)]
		internal bool Locked
		{
			get { return _blnLocked; }
			set
			{
				_blnLocked = value;
				if (_blnLocked)
					base.ReadOnly = true;
			}
		}
		#endregion

		#region ファイルフォーマット
		[ResourceDescription(3160)]
		[ReadOnly(false)]
		[ResourceDisplayName(3192)]
		[TypeConverter(typeof(FileFormatConverter))]
		[Editor(typeof(PropertyFormatConvertion), typeof(UITypeEditor))]
		[RefreshProperties(RefreshProperties.All)]
		public string FileFormat
		{
			set
			{
				//変更後のフォーマットを取得
				OptionManagement.FileFormat fileFormat = AudioFormatInformationConverter.GetFileFormat(value);
				if (fileFormat == OptionManagement.FileFormat.VoIP)
				{
					// VoIP always forces PCM, whatever was chosen before.
					_enumAudioFormat = OptionManagement.AudioFormat.PCM;
				}
				else if (fileFormat == OptionManagement.FileFormat.Wave)
				{
					// For example, switching from DS3_SP to Wave gives GV218, while a current
					// GV171 is kept.
					if (_enumAudioFormat != OptionManagement.AudioFormat.GV171
						&& _enumAudioFormat != OptionManagement.AudioFormat.GV218)
					{
						_enumAudioFormat = OptionManagement.AudioFormat.GV218;
					}
				}
				else if (fileFormat == OptionManagement.FileFormat.DS3)
				{
					// The DS3 set also accepts DSF_SP and DSF_LP. Anything else becomes DS3_SP.
					if (_enumAudioFormat != OptionManagement.AudioFormat.DS3_SP
						&& _enumAudioFormat != OptionManagement.AudioFormat.DS3_LP
						&& _enumAudioFormat != OptionManagement.AudioFormat.DS3_Std
						&& _enumAudioFormat != OptionManagement.AudioFormat.DS3_Ext
						&& _enumAudioFormat != OptionManagement.AudioFormat.DS3_Lng
						&& _enumAudioFormat != OptionManagement.AudioFormat.DS3_AC3
						&& _enumAudioFormat != OptionManagement.AudioFormat.DSF_SP
						&& _enumAudioFormat != OptionManagement.AudioFormat.DSF_LP
						)
					{
						_enumAudioFormat = OptionManagement.AudioFormat.DS3_SP;
					}
				}
				else if (fileFormat == OptionManagement.FileFormat.DS3_5)
				{
					// For example, switching from GV171 to DS3_5 gives DS3_5_Flac_48bit, while any
					// listed DS3 or DS3_5 codec is kept.
					if (_enumAudioFormat != OptionManagement.AudioFormat.DS3_Flac
						&& _enumAudioFormat != OptionManagement.AudioFormat.DS3_Alac
						&& _enumAudioFormat != OptionManagement.AudioFormat.DS3_SP723
						&& _enumAudioFormat != OptionManagement.AudioFormat.DS3_SP06
						&& _enumAudioFormat != OptionManagement.AudioFormat.DS3_SP02
						&& _enumAudioFormat != OptionManagement.AudioFormat.DS3_SP_05
						&& _enumAudioFormat != OptionManagement.AudioFormat.DS3_SP_02
						//入力済み切り替えの不具合　根本的対応
						//DS3_5のとき入力可能なのは新規入力時のみ 
						//条件に合致しなければDS3_5_DS3_5_Flac_48bitの値を代入
						&& _enumAudioFormat != OptionManagement.AudioFormat.DS3_5_PCM
						&& _enumAudioFormat != OptionManagement.AudioFormat.DS3_5_Flac_24bit
						&& _enumAudioFormat != OptionManagement.AudioFormat.DS3_5_Flac_48bit
						&& _enumAudioFormat != OptionManagement.AudioFormat.DS3_5_Alac_24bit
						&& _enumAudioFormat != OptionManagement.AudioFormat.DS3_5_Alac_48bit
						)
					{
						_enumAudioFormat = OptionManagement.AudioFormat.DS3_5_Flac_48bit;
					}
				}


				//プロパティ変更通知
				this.OnPropertyChanged();
			}
			get
			{
				return AudioFormatInformationConverter.GetFileFormatString(_enumAudioFormat);
			}
		}
		#endregion

		#region オーディオフォーマット
		[ResourceDescription(3161)]
		[ReadOnly(false)]
		[ResourceDisplayName(3193)]
		[TypeConverter(typeof(AudioFormatConverter))]
		[Editor(typeof(PropertyFormatConvertion), typeof(UITypeEditor))]
		[RefreshProperties(RefreshProperties.All)]
		public string AudioFormat
		{
			set
			{
				// This is stored as converted, with no check against the current file format. The
				// file format shown then follows the new value.
				_enumAudioFormat = AudioFormatInformationConverter.GetAudioFormat(value);

				//プロパティ変更通知
				this.OnPropertyChanged();
			}
			get
			{
				return AudioFormatInformationConverter.GetAudioFormatString(_enumAudioFormat); ;
			}
		}
		#endregion

		#region 有効／無効
		[TypeConverter(typeof(BoolConverter))]
		[ResourceDescription(3159)]
		[DefaultValue(false)]
		[ReadOnly(false)]
		[ResourceDisplayName(1558)]
		[RefreshProperties(RefreshProperties.All)]
		public bool Enabled
		{
			set
			{
				_blnEnabled = value;
				//プロパティ変更通知
				this.OnPropertyChanged();
			}
			get { return _blnEnabled; }
		}
		#endregion

		#region OriginalDeletion
		[TypeConverter(typeof(BoolConverter))]
		[ResourceDescription(3162)]
		[DefaultValue(false)]
		[ReadOnly(false)]
		[ResourceDisplayName(1657)]
		[RefreshProperties(RefreshProperties.All)]
		public bool OriginalDeletion
		{
			set
			{
				_blnOriginalDeletion = value;
				//プロパティ変更通知
				this.OnPropertyChanged();
			}
			get { return _blnOriginalDeletion; }
		}
		#endregion

		#region 有効／無効
		[Browsable(false)]
		public AudioFormat AudioFormatValue
		{
			set
			{
				// This sets the raw enum outside the grid, bypassing the text converters.
				_enumAudioFormat = value;
				//プロパティ変更通知
				this.OnPropertyChanged();
			}
			get { return _enumAudioFormat; }
		}
		#endregion

		#endregion

		#region コンストラクタ

		public FormatConversion()
		{
			// PCM is the starting format, and FileFormat derives its text from it.
			_enumAudioFormat = OptionManagement.AudioFormat.PCM;
		}

		#endregion		

		public override string ToString()
		{
			return "";
		}

		#region ICloneable メンバ

		public object Clone()
		{
			// The fields are copied directly after construction, so the clone raises no
			// notifications while it is filled.
			FormatConversion clone = new FormatConversion();


			clone._blnLocked = _blnLocked;
			clone._blnEnabled = _blnEnabled;
			clone._enumAudioFormat = _enumAudioFormat;
			clone._blnOriginalDeletion = _blnOriginalDeletion;

			foreach (var item in PropertyChangedDelagete)
			{
				clone.PropertyChanged += item;
			}

			return clone;
		}

		#endregion
	}
}
