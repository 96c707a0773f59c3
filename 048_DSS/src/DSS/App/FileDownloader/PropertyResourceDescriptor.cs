/*
 * Wraps a property descriptor so a property grid shows localized text and page-dependent read-only
 * state, while values pass straight through to the wrapped descriptor. DisplayName, Description
 * and Category look for the matching Resource attribute, fetch text from Glossary by its ID, and
 * fall back to the wrapped descriptor's own text when there is no attribute, the lookup returns
 * null or it throws. IsReadOnly combines an explicit flag with the state of the owning property
 * page.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace DSS.App.FileDownloader
{
	/// <summary>
	///   プロパティグリッド要素のKey/Value取得
	/// </summary>
	public class PropertyResourceDescriptor : PropertyDescriptor
	{
		#region Private Fields
		/// <summary>
		/// Prefixes that number two categories on certain pages.
		/// </summary>
		private const string CategoryNumber1Text = "1. ";
		private const string CategoryNumber2Text = "2. ";
		/// <summary>
		/// The wrapped descriptor; every value access and fallback text goes through it.
		/// </summary>
		protected PropertyDescriptor oneProperty;
		private DssFormat.DssOptionItem optionItem;
		private bool hasOptionItem;
		private bool readOnly;
		/// <summary>
		/// Owning page; when null, only the readOnly flag and the wrapped descriptor decide
		/// IsReadOnly, and no category numbers are added.
		/// </summary>
		private PropertyBase propertyPage;
		#endregion
		#region Public Properties and Constructor
		/// <summary>check OptionItem</summary>
		public DssFormat.DssOptionItem OptionItem
		{
			get { return optionItem; }
			set { optionItem = value; }
		}

		public bool HasOptionItem
		{
			get { return hasOptionItem; }
			set { hasOptionItem = value; }
		}

		public bool ReadOnly
		{
			get { return readOnly; }
			set { readOnly = value; }
		}

		public override Type ComponentType
		{
			get { return oneProperty.ComponentType; }
		}

		public override string Description
		{
			get
			{
				ResourceDescriptionAttribute attribute =
					(ResourceDescriptionAttribute)oneProperty.Attributes[typeof(ResourceDescriptionAttribute)];
				if (null == attribute)
				{
					return oneProperty.Description;
				}

				try
				{
					string description = Glossary.GetString(attribute.GlossaryID);
					if (description != null)
					{
						return description;
					}

					return oneProperty.Description;
				}
				catch (Exception ex)
				{
					DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
					return oneProperty.Description;
				}
			}
		}

		public override string Category
		{
			get
			{
				ResourceCategoryAttribute attribute =
					(ResourceCategoryAttribute)oneProperty.Attributes[typeof(ResourceCategoryAttribute)];
				if (null == attribute)
				{
					return oneProperty.Category;
				}
				try
				{
					// Category text has ampersands trimmed, as display names do, whereas
					// Description uses the plain text.
					string category = Glossary.GetStringWithTrimAmpersand(attribute.GlossaryID);
					if (category != null)
					{
						#region NX相互移行接続拡張
						string number = string.Empty;
						// Categories are numbered only on the download tray, download folder,
						// custom folder and sub folder pages: ID 3301 gets "1. " and 3302 gets "2.
						// ", so text X becomes "1. X"; other IDs get no prefix.
						if(propertyPage is DownloadTrayProperty
							|| propertyPage is DownloadFolderProperty
							|| propertyPage is CustomFolderProperty
							|| propertyPage is SubFolderProperty)
						{
							switch(attribute.GlossaryID)
							{
								case 3301:
									number = CategoryNumber1Text;
									break;
								case 3302:
									number = CategoryNumber2Text;
									break;
							}
						}

						return number + category;
						#endregion
					}

					return oneProperty.Category;
				}
				catch (Exception ex)
				{
					DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
					return oneProperty.Category;
				}
			}
		}

		public override bool IsReadOnly
		{
			get
			{
				// Checked in order: the explicit flag, a disabled parent page, the page's own
				// on/off switch, then the wrapped descriptor.
				if (readOnly)
				{
					return true;
				}
				if (null != propertyPage)
				{
					if (!propertyPage.EnablesParent)
					{
						return true;
					}
					else if (propertyPage is DictationFolderProperty)
					{
						// While the dictation folder is disabled every property except Enabled is
						// locked, so it can still be switched back on; the comparison uses the
						// wrapped descriptor's name, not this wrapper's localized DisplayName.
						if ((propertyPage as DictationFolderProperty).Enabled == PropertyBase.YesNo.No)
						{
							if (oneProperty.DisplayName != "Enabled")
							{
								return true;
							}
						}
					}
					else if ((propertyPage is FormatConversionProperty)
						&& ((propertyPage as FormatConversionProperty).FormatConversionEnabled == PropertyBase.YesNo.No))
					{
						// Likewise, with conversion off only the FormatConversionEnabled switch
						// stays editable.
						if (oneProperty.DisplayName != "FormatConversionEnabled")
						{
							return true;
						}
					}
				}
				return oneProperty.IsReadOnly;
			}
		}

		public override Type PropertyType
		{
			get { return oneProperty.PropertyType; }
		}

		public override bool IsBrowsable
		{
			// Reports false regardless of the wrapped property's own setting.
			get { return false; }
		}

		public override string DisplayName
		{
			get
			{
				ResourceDisplayNameAttribute attribute =
					(ResourceDisplayNameAttribute)oneProperty.Attributes[typeof(ResourceDisplayNameAttribute)];
				if (null != attribute)
				{
					return GetDisplayName(attribute.GlossaryID);
				}
				return oneProperty.DisplayName;
			}
		}

		/// <summary>
		/// Passing desc to the base copies its name and attributes; both flags start cleared and
		/// can be set through the public properties.
		/// </summary>
		public PropertyResourceDescriptor(PropertyDescriptor desc, PropertyBase page)
				: base(desc)
		{
			oneProperty = desc;
			hasOptionItem = false;
			readOnly = false;
			propertyPage = page;
		}
		#endregion

		#region Override Methods
		public override bool CanResetValue(object component)
		{
			// Reset is never offered, though ResetValue still forwards if called.
			return false;
		}

		public override object GetValue(object component)
		{
			return oneProperty.GetValue(component);
		}

		public override void ResetValue(object component)
		{
			oneProperty.ResetValue(component);
		}

		public override bool ShouldSerializeValue(object component)
		{
			return oneProperty.ShouldSerializeValue(component);
		}

		public override void SetValue(object component, object value)
		{
			oneProperty.SetValue(component, value);
		}
		#endregion
		#region Private Methods
		/// <summary>
		/// Same fallback rule as Description: null text or an exception from Glossary yields the
		/// wrapped descriptor's DisplayName.
		/// </summary>
		private string GetDisplayName(int id)
		{
			try
			{
				string name = Glossary.GetStringWithTrimAmpersand(id);
				if (name != null)
				{
					return name;
				}

				return oneProperty.DisplayName;
			}
			catch (Exception ex)
			{
				DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
				return oneProperty.DisplayName;
			}
		}
		#endregion
	}
}
