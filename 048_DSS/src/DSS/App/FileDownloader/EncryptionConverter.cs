/*
 * Builds the child property lists for folder settings shown in a PropertyGrid.
 * PropertyResourceConverter wraps each property of the instance in a PropertyResourceDescriptor.
 * For a DictationFolderProperty, it also attaches a custom editor to the Password, Path and
 * FormatConversion properties while the folder is enabled and writable. The derived converters add
 * a categorized-only sort into the fixed order of the eight PropertyBase names. The last one also
 * drops AutoDownload when the configuration reports advanced download as enabled, then sorts
 * again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using GlossaryLibrary;

namespace DSS.App.FileDownloader
{
	/// <summary>
	/// 【Dictationのみ使用】フォルダのプロパティで、親子挙動を持つプロパティのコンバータ
	/// </summary>
	public class PropertyResourceConverter : TypeConverter
	{
		/// <summary>
		/// constructor
		/// </summary>
		public PropertyResourceConverter()
		{
		}
		
		/// <summary>
		/// instanceのプロパティからPropertyDescriptorを作成する
		/// </summary>
		private PropertyResourceDescriptor CreatePropertyResourceDescriptor(PropertyDescriptor desc, object instance)
		{
			// The as cast yields null for any other instance, so the descriptor then has no owning
			// folder property.
			DictationFolderProperty folderProperty = instance as DictationFolderProperty;

			return new PropertyResourceDescriptor( desc, folderProperty );
		}

		/// <summary>
		/// プロパティのディスクリプタコレクションを取得する
		/// </summary>
		public override PropertyDescriptorCollection GetProperties( ITypeDescriptorContext context, object instance, Attribute[] filters )
		{
			// Read-only state of the whole object, applied to each folder descriptor built below.
			bool readOnly = false;
			if( instance is PropertyBase ){
				readOnly = ( instance as PropertyBase ).ReadOnly;
			}

			PropertyDescriptorCollection displayProperties = new PropertyDescriptorCollection( null );

			PropertyDescriptorCollection originalProperties =
				TypeDescriptor.GetProperties( instance, filters, true );
			foreach( PropertyDescriptor currentProperty in originalProperties ){
				PropertyResourceDescriptor propertyResourceDescriptor =
					CreatePropertyResourceDescriptor( currentProperty, instance );

				// Only folder properties go through AddEditorAttribute; any other instance keeps
				// the plainly wrapped descriptor.
				if( instance is DictationFolderProperty ){
					DictationFolderProperty val = instance as DictationFolderProperty;
					PropertyResourceDescriptor attributeAddedPropertyResourceDescriptor =
					    AddEditorAttribute( currentProperty.Name, val, currentProperty );
					attributeAddedPropertyResourceDescriptor.ReadOnly = readOnly;
					displayProperties.Add( attributeAddedPropertyResourceDescriptor );
				}
				else{
					displayProperties.Add( propertyResourceDescriptor );
				}
			}
			return displayProperties;
		}

		/// <summary>
		/// 個々のプロパティを展開する
		/// </summary>
		public override bool GetPropertiesSupported( ITypeDescriptorContext context )
		{
			return true;
		}

		/// <summary>
		/// カスタムのエディターをプロパティに追加する
		/// </summary>
		private PropertyResourceDescriptor AddEditorAttribute( 
			 string strDisplayName, DictationFolderProperty objPropertyPage, PropertyDescriptor objPropertyDescriptor )
		{
			// A property counts as read-only when either the page or the descriptor itself is
			// read-only.
			bool enableReadOnly = objPropertyPage.ReadOnly;
			if( !enableReadOnly ){
				enableReadOnly = objPropertyDescriptor.IsReadOnly;
			}

			EditorAttribute editorAttribute = null;
			// Matches on the property's Name; e.g. a property named "Password" gets the
			// PropertyPassword editor, and names other than the three listed get none.
			switch( strDisplayName ){
				case PropertyBase.PropertyNamePassword:
					editorAttribute = new EditorAttribute( typeof( PropertyPassword ), typeof( UITypeEditor ) );
					break;
				case PropertyBase.PropertyNamePath:
					editorAttribute = new EditorAttribute( typeof( PropertyPath ), typeof( UITypeEditor ) );
					break;
				case PropertyBase.PropertyNameFormatConversion:
					editorAttribute = new EditorAttribute( typeof( PropertyFormatConversion ), typeof( UITypeEditor ) );
					break;
				default:
					break;
			}

			PropertyResourceDescriptor propertyResourceDescriptor;
			// The editor is attached only when the property is writable, has an editor and the
			// folder's Enabled is Yes. Otherwise the original descriptor is wrapped unchanged, so
			// a disabled folder shows no custom editor.
			if( !enableReadOnly && editorAttribute != null && 
			    objPropertyPage.Enabled == PropertyBase.YesNo.Yes ){
				propertyResourceDescriptor =
					new PropertyResourceDescriptor( TypeDescriptor.CreateProperty(
					                                     objPropertyDescriptor.ComponentType,
					                                     objPropertyDescriptor,
					                                     new Attribute[] { editorAttribute } ),
					                                objPropertyPage );
			}
			else{
				propertyResourceDescriptor =
					new PropertyResourceDescriptor( objPropertyDescriptor,
					                                objPropertyPage );
			}

			propertyResourceDescriptor.ReadOnly = enableReadOnly;
			return propertyResourceDescriptor;
		}
	}

	/// <summary>
	/// プロパティのソート対応のコンバータ（フォルダプロパティ以外で使う、一律ソートをかける）
	/// </summary>
	internal class PropertySortableTypeConverter : PropertyResourceConverter
	{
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
			// Reorders only for Categorized and CategorizedAlphabetical on a PropertyBase
			// instance, the same rule as FormatConversionConverter.IsSortNeed.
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

	/// <summary>
	/// フォルダ設定のプロパティのコンバータ
	/// </summary>
	internal class FolderPropertySortableTypeConverter : PropertySortableTypeConverter
	{
		/// <summary>
		/// プロパティのディスクリプタコレクションを取得する
		/// </summary>
		public override PropertyDescriptorCollection GetProperties( ITypeDescriptorContext context, object value, Attribute[] attributes )
		{
			PropertyDescriptorCollection propertyDescriptors =
				base.GetProperties( context, value, attributes );
			return this.SortProperties( context, propertyDescriptors );
		}

		/// <summary>
		/// プロパティの順番を変える
		/// </summary>
		protected PropertyDescriptorCollection SortProperties(
			ITypeDescriptorContext context, PropertyDescriptorCollection properties )
		{
			// When sorting applies, the eight named properties come first in this order and any
			// others follow alphabetically, per PropertyDescriptorCollection.Sort.
			if( !this.IsSortNeed( context ) ){
				return properties;
			}

			return properties.Sort( new string[] {
					PropertyBase.PropertyNameEnabled,
					PropertyBase.PropertyNameName,
					PropertyBase.PropertyNameSynchronizeFolderName,
					PropertyBase.PropertyNamePath,
					PropertyBase.PropertyNameEncryption,
					PropertyBase.PropertyNamePassword,
					PropertyBase.PropertyNameAutoDownload,
					PropertyBase.PropertyNameFormatConversion
				} );
		}

	}

	/// <summary>
	/// 設定のプロパティ一覧のコンバータ
	/// </summary>
	internal class FolderPropertySortableCustomTypeConverter : FolderPropertySortableTypeConverter
	{
		/// <summary>
		/// プロパティのディスクリプタコレクションを取得する
		/// </summary>
		public override PropertyDescriptorCollection GetProperties( ITypeDescriptorContext context, object value, Attribute[] attributes )
		{
			PropertyDescriptorCollection propertyDescriptors =
				base.GetProperties( context, value, attributes );

			List<PropertyDescriptor> extendedList = new List<PropertyDescriptor>();
			foreach( PropertyDescriptor property in propertyDescriptors ){

				if( property.Name == PropertyBase.PropertyNameAutoDownload ){
					// AutoDownload is kept only when the object from
					// ConfigBase.CreateInstance(true) reports EnablesAdvancedDownload as false;
					// every other property passes through.
					if( !ConfigBase.CreateInstance( true ).EnablesAdvancedDownload ){
						extendedList.Add( property );
					}
				}
				else{
					extendedList.Add( property );
				}
			}

			// Rebuilding the collection from the filtered list and sorting it again keeps the
			// fixed order for the remaining properties.
			propertyDescriptors = new PropertyDescriptorCollection( extendedList.ToArray() );

			propertyDescriptors = this.SortProperties( context, propertyDescriptors );

			return propertyDescriptors;
		}
	}
}
