/*
 * Supplies the PropertyGrid plumbing for settings objects. PropertyBase holds the property-name
 * constants, a read-only flag and a sort mode that the converters consult. A set of TypeConverter
 * subclasses decides how values are shown, which dropdown entries are offered and which child
 * properties appear. The converters that build descriptors wrap each PropertyDescriptor in a
 * PropertyResourceDescriptor tied to the owning PropertyBase and carry its read-only state onto
 * it. Display texts come from Glossary by numeric ID, and the file-format and audio-format
 * dropdowns reuse the IDs stored by AudioFormatInformationConverter, so a chosen text can be
 * mapped back to an enum there.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using GlossaryLibrary;

namespace DSS.App.FileDownloader
{
	/// <summary>
	/// to define an abstraction class for the property of SCP.
	/// </summary>
	public abstract class PropertyBase
	{
		// define character strings for each properties.

		/// <summary>
		/// Enabled
		/// </summary>
		public const string PropertyNameEnabled = "Enabled";

		/// <summary>
		/// Name
		/// </summary>
		public const string PropertyNameName = "Name";

		/// <summary>
		/// SynchronizeFolderName
		/// </summary>
		public const string PropertyNameSynchronizeFolderName = "SynchronizeFolderName";

		/// <summary>
		/// Path
		/// </summary>
		public const string PropertyNamePath = "Path";

		/// <summary>
		/// Encryption
		/// </summary>
		public const string PropertyNameEncryption = "Encryption";

		/// <summary>
		/// Password
		/// </summary>
		public const string PropertyNamePassword = "Password";

		/// <summary>
		/// AutoDownload
		/// </summary>
		public const string PropertyNameAutoDownload = "AutoDownload";

		/// <summary>
		/// FormatConversion
		/// </summary>
		public const string PropertyNameFormatConversion = "FormatConversion";

		/// <summary>
		/// 親要素を有効にするか（子は無視）
		/// </summary>
		private bool enablesParent = true;

		/// <summary>
		/// 親要素を有効にする
		/// </summary>
		[Browsable( false )]
		public bool EnablesParent
		{
			// Nothing in PropertyBase assigns enablesParent, so this getter returns true.
			get
			{
				return this.enablesParent;
			}
		}

		/// <summary>
		/// 読み取り専用
		/// </summary>
		bool readOnlyValue;

		/// <summary>
		/// 読み取り専用にするメソッド(場合によって)
		/// </summary>
		[Browsable( false )]
		public virtual bool ReadOnly
		{
			get
			{
				// Defaults to false. PropertyResourceStringConverter, FormatConversionConverter
				// and PropertyResourceConverter read it to set the read-only state of every
				// descriptor they build for this object.
				return this.readOnlyValue;
			}
			set
			{
				this.readOnlyValue = value;
			}
		}

		/// <summary>
		/// プロパティのソート設定状態
		/// </summary>
		private PropertySort propertySort = PropertySort.Categorized;

		/// <summary>
		/// プロパティのソートメソッド
		/// </summary>
		[Browsable( false )]
		public virtual PropertySort PropertySort
		{
			get
			{
				// Defaults to Categorized. The IsSortNeed checks in the converters apply their
				// fixed property order only for Categorized and CategorizedAlphabetical.
				return this.propertySort;
			}
			set
			{
				this.propertySort = value;
			}
		}

		/// <summary>
		/// To define a YesNo converter.
		/// </summary>
		[TypeConverter( typeof( PropertyYesNoConverter ) )]
		public enum YesNo
		{
			/// <summary>
			/// Yes is 0, so a YesNo field left at its default value reads as Yes.
			/// </summary>
			Yes = 0,
			No = 1
		}

		/// <summary>
		/// Bool値をEnumのYesNoフラグに変換する
		/// </summary>
		public static YesNo BoolToYesNo( bool isTrue )
		{
			if( isTrue ){
				return YesNo.Yes;
			} else {
				return YesNo.No;
			}
		}

		/// <summary>
		/// YesNo値をBool値に変換する
		/// </summary>
		public static bool YesNoToBool( YesNo yesOrNo )
		{
			// Any value other than Yes maps to false, including an undefined cast such as
			// (YesNo)5.
			if( yesOrNo == YesNo.Yes ){
				return true;
			} else {
				return false;
			}
		}
	}

	/// <summary>
	/// YesNo値のコンバータ
	/// </summary>
	public class PropertyYesNoConverter : EnumConverter
	{
		protected string yesText = string.Empty;
		protected string noText = string.Empty;

		/// <summary>
		/// Resolves the Yes and No display texts once per converter instance; ConvertFrom and
		/// ConvertTo both compare against these stored texts.
		/// </summary>
		public PropertyYesNoConverter( Type type ) : base( type )
		{
			yesText = Glossary.GetString( 1007 );
			noText = Glossary.GetString( 1008 );
		}

		/// <summary>
		/// StandardValuesコレクションをサポートするか
		/// </summary>
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		/// <summary>
		/// string型からのコンバート
		/// </summary>
		public override object ConvertFrom( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value )
		{
			// Accepts either the glossary Yes text or the enum name "Yes". Any other non-null
			// value becomes No rather than failing, including an unrecognized string. Only a null
			// value is handed to EnumConverter.
			string val = null;
			if( value != null ){
				val = value.ToString();
			}

			if( val == null ){
				return base.ConvertFrom(context, culture, value);
			}
			else if( val == yesText || val == PropertyBase.YesNo.Yes.ToString() ){
				return PropertyBase.YesNo.Yes;
			}
			else{
				return PropertyBase.YesNo.No;
			}
		}

		/// <summary>
		/// string型にコンバートする
		/// </summary>
		public override object ConvertTo( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType )
		{
			// For any non-null value this returns a display string. YesNo.Yes gives yesText
			// because its ToString is "Yes"; YesNo.No or any other value gives noText.
			string val = null;
			if( value != null ){
				val = value.ToString();
			}

			if( val == null ){
				return base.ConvertTo(context, culture, value, destinationType);
			}
			else if( val == yesText || val == PropertyBase.YesNo.Yes.ToString() ){
				return this.yesText;
			}
			else{
				return this.noText;
			}
		}

		/// <summary>
		/// StandardValuesコレクションを取得する
		/// </summary>
		public override TypeConverter.StandardValuesCollection GetStandardValues( ITypeDescriptorContext context )
		{
			// Lists the enum values rather than texts; the grid shows each one through ConvertTo
			// as yesText or noText.
			return new StandardValuesCollection( new Enum[] {PropertyBase.YesNo.Yes, PropertyBase.YesNo.No} );
		}
	}

	/// <summary>
	/// 保存先フォルダのコンバータ
	/// </summary>
	internal class PathSettingConverter : StringConverter
	{
		// ドロップダウンリストの初期化
		StandardValuesCollection pathCommands = 
			new StandardValuesCollection( new string[]{Glossary.GetString(3102), Glossary.GetString(3103)} );

		/// <summary>
		/// コンボボックスに表示する項目
		/// </summary>
		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			// Returns the two glossary entries 3102 and 3103, which were built when this converter
			// instance was created.
			return pathCommands;
		}

		/// <summary>
		/// ドロップダウンの実行をサポートする
		/// </summary>
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		/// <summary>
		/// ドロップダウンの項目以外の値も許可する
		/// </summary>
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			// Returning false lets the user type a value that is not one of the two entries.
			return false;
		}
	}

	/// <summary>
	/// 入力をサポートしないコンバータ
	/// </summary>
	internal class NoInputConverter : StringConverter
	{
		public override bool GetStandardValuesExclusive( ITypeDescriptorContext context )
		{
			// Restricts the value to the standard values list; this class supplies no list of its
			// own.
			return true;
		}
	}

	/// <summary>
	/// プロパティの文字列をリソースから取得するコンバータ
	/// </summary>
	public class PropertyResourceStringConverter : StringConverter
	{
		/// <summary>
		/// プロパティのディスクリプタコレクションを取得する
		/// </summary>
		public override PropertyDescriptorCollection GetProperties( ITypeDescriptorContext context, object instance, Attribute[] filters )
		{
			// Stays empty when the base converter provides no descriptors.
			PropertyDescriptorCollection displayProperties = new PropertyDescriptorCollection( null );

			bool readOnly = false;
			// pb stays null for an instance that is not a PropertyBase; the descriptors are then
			// built with a null owner and are not read-only.
			PropertyBase pb = instance as PropertyBase;
			if( pb != null ){
				readOnly = pb.ReadOnly;
			}

			PropertyDescriptorCollection propertyDescriptors = base.GetProperties(context, instance, filters);
			if( propertyDescriptors != null ){
				foreach( object property in propertyDescriptors ){
					PropertyResourceDescriptor propertyResourceDescriptor =
					    new PropertyResourceDescriptor((PropertyDescriptor)property, pb);
					propertyResourceDescriptor.ReadOnly = readOnly;
					displayProperties.Add( propertyResourceDescriptor );
				}
			}

			return displayProperties;
		}

		/// <summary>
		/// GetStandardValuesSupported チェック
		/// </summary>
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		/// <summary>
		/// StandardValuesコレクションを取得する
		/// </summary>
		public override TypeConverter.StandardValuesCollection GetStandardValues( ITypeDescriptorContext context )
		{
			// FileFormatConverter and AudioFormatConverter override this with their own lists.
			return null;
		}

		/// <summary>
		/// StandardValuesの完全一致をサポートする（ただし、ソートが使えなくなる、などの影響も）
		/// </summary>
		public override bool GetStandardValuesExclusive( ITypeDescriptorContext context )
		{
			return true;
		}
	}

	// ------------------------------------
	// 以下、個々のプロパティのコンバータ
	// ------------------------------------

	/// <summary>
	/// 設定 - ファイル形式
	/// </summary>
	public class FileFormatConverter : PropertyResourceStringConverter
	{
		/// <summary>
		/// StandardValuesコレクションを取得する
		/// </summary>
		public override TypeConverter.StandardValuesCollection GetStandardValues( ITypeDescriptorContext context )
		{
			// The four texts are the file-format IDs stored in the AudioFormatInformationConverter
			// table. GetFileFormat there maps the chosen text back to NotConvert, Dss, DssPro or
			// Wma.
			return new StandardValuesCollection( new string[] {Glossary.GetString( 10001 ),
				                                               Glossary.GetString( 10002 ),
				                                               Glossary.GetString( 10003 ),
				                                               Glossary.GetString( 10004 )} );
		}

		/// <summary>
		/// StandardValuesの完全一致をサポートする（ただし、ソートが使えなくなる、などの影響も）
		/// </summary>
		public override bool GetStandardValuesExclusive( ITypeDescriptorContext context )
		{
			return true;
		}
	}

	/// <summary>
	/// 設定 - 出力形式
	/// </summary>
	public class AudioFormatConverter : PropertyResourceStringConverter
	{
		/// <summary>
		/// StandardValuesコレクションを取得する
		/// </summary>
		public override TypeConverter.StandardValuesCollection GetStandardValues( ITypeDescriptorContext context )
		{
			// Offers 19 of the 25 audio formats in the AudioFormatInformationConverter table,
			// leaving out the six PCM formats that ValidateAudioFormat rewrites. The texts use the
			// table's audio IDs, so GetAudioFormat can turn a choice back into its
			// FormatAttribute.
			return new StandardValuesCollection( new string[] {
				Glossary.GetString( 10101 ), Glossary.GetString( 10103 ),Glossary.GetString( 10105 ),
				Glossary.GetString( 10107 ), Glossary.GetString( 10102 ),Glossary.GetString( 10106 ),
				Glossary.GetString( 10110 ), Glossary.GetString( 10114 ),
				
				Glossary.GetString( 10303 ), Glossary.GetString( 10302 ),

				Glossary.GetString( 10202 ),
				
				Glossary.GetString( 10408 ), Glossary.GetString( 10407 ),Glossary.GetString( 10406 ),
				Glossary.GetString( 10405 ), Glossary.GetString( 10404 ),Glossary.GetString( 10403 ),
				Glossary.GetString( 10402 ), Glossary.GetString( 10401 )
			} );
		}

		/// <summary>
		/// StandardValuesの完全一致をサポートする（ただし、ソートが使えなくなる、などの影響も）
		/// </summary>
		public override bool GetStandardValuesExclusive( ITypeDescriptorContext context )
		{
			return true;
		}
	}

	/// <summary>
	/// フォーマット変換のコンバータ
	/// </summary>
	public class FormatConversionConverter : ExpandableObjectConverter
	{
		/// <summary>
		/// プロパティのディスクリプタコレクションを取得する
		/// </summary>
		public override PropertyDescriptorCollection GetProperties( ITypeDescriptorContext context,
			object value, Attribute[] attributes )
		{
			// Builds descriptors carrying the owner's read-only state first, then reorders them
			// only when the owning object's sort mode is categorized.
			PropertyDescriptorCollection propertyDescriptorCollection = 
				this.GetInnerProperties( context, value, attributes );

			// PropertyDescriptorCollection.Sort places the four named properties first in the
			// listed order and the rest after them alphabetically.
			if( !this.IsSortNeed( context ) ){
				return propertyDescriptorCollection;
			}

			// プロパティの順番を変える
			return propertyDescriptorCollection.Sort( new string[] {
					"FormatConversionEnabled",
					"TargetFormat",
					"FormatAttribute",
					"OriginalDeletion"
				} );
		}

		/// <summary>
		/// プロパティのディスクリプタコレクションを取得する
		/// </summary>
		public PropertyDescriptorCollection GetInnerProperties( ITypeDescriptorContext context, object instance, Attribute[] filters )
		{
			PropertyDescriptorCollection displayProperties = new PropertyDescriptorCollection( null );

			PropertyBase displayComponent = instance as PropertyBase;
			// One ReadOnlyAttribute, built from the component's ReadOnly flag, is added to the
			// attributes of every child property through TypeDescriptor.CreateProperty.
			ReadOnlyAttribute readOnlyAttribute = new ReadOnlyAttribute( displayComponent.ReadOnly );

			// Passing noCustomTypeDesc as true reads the properties declared on the type, without
			// any custom type descriptor.
			PropertyDescriptorCollection originalProperties =
				TypeDescriptor.GetProperties( instance, filters, true );
			foreach( PropertyDescriptor currentProperty in originalProperties ){
				List<Attribute> newArrtibutes = new List<Attribute>();
				newArrtibutes.Add( readOnlyAttribute );

				PropertyResourceDescriptor propertyResourceDescriptor =
					new PropertyResourceDescriptor( TypeDescriptor.CreateProperty(
					                                     currentProperty.ComponentType,
					                                     currentProperty,
					                                     newArrtibutes.ToArray() ),
					                                displayComponent );

				displayProperties.Add( propertyResourceDescriptor );
			}

			return displayProperties;
		}

		/// <summary>
		/// フォーマットの文字列に変換する
		/// </summary>
		public override object ConvertTo( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType )
		{
			// Only a FormatConversionProperty converted to string gets this summary; every other
			// case goes to ExpandableObjectConverter.
			if( destinationType == typeof( string ) && value is FormatConversionProperty ){
				FormatConversionProperty val = (FormatConversionProperty)value;

				string strVal;
				// Disabled conversion shows glossary text 1008, the same ID PropertyYesNoConverter
				// uses for No. Otherwise the text is FormatAttribute's ToString, with glossary
				// text 3104 appended after ", " when OriginalDeletion is Yes.
				if( val.FormatConversionEnabled == PropertyBase.YesNo.No ){
					strVal = Glossary.GetString( 1008 );
				}
				else{
					strVal = val.FormatAttribute.ToString();
					if( val.OriginalDeletion == PropertyBase.YesNo.Yes ){
						strVal = strVal + ", " + Glossary.GetString( 3104 );
					}
				}
				return strVal;
			}
			return base.ConvertTo( context, culture, value, destinationType );
		}

		/// <summary>
		/// 個々のプロパティを展開する
		/// </summary>
		public override bool GetPropertiesSupported( ITypeDescriptorContext context )
		{
			return true;
		}

		/// <summary>
		/// ソートの必要性をチェックする
		/// </summary>
		protected bool IsSortNeed( ITypeDescriptorContext context )
		{
			// An instance that is not a PropertyBase means no reordering. Of the sort modes, only
			// the two categorized ones return true; any other mode keeps the collection as built.
			PropertyBase pb = context.Instance as PropertyBase;
			if( pb == null ){
				return false;
			}
			else if( pb.PropertySort == PropertySort.Categorized ||
			         pb.PropertySort == PropertySort.CategorizedAlphabetical ){
				return true;
			}
			else{
				return false;
			}
		}
	}
}
