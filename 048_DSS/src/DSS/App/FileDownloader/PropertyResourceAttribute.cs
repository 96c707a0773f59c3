/*
 * Attributes that tag a property with a glossary ID, from which its display name, description or
 * category text is looked up. The three subclasses add nothing but their type, so a descriptor can
 * ask a property's attribute collection for each kind separately.
 */
using System;

namespace DSS.App.FileDownloader
{
	/// <summary>
	///   プロパティグリッド要素のリソース取得基底
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	internal class ResourceAttribute : Attribute
	{
		#region Private Fields
		/// <summary>
		/// Set once in the constructor and exposed read-only.
		/// </summary>
		private int glossaryID;
		#endregion
		#region Public Properties and Constructor
		public int GlossaryID
		{
			get { return glossaryID; }
		}

		public ResourceAttribute(int id)
		{
			glossaryID = id;
		}
		#endregion
	}

	/// <summary>
	///   プロパティグリッド:Name属性の名称取得
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	internal class ResourceDisplayNameAttribute : ResourceAttribute
	{
		public ResourceDisplayNameAttribute(int id) : base(id)
		{
		}
	}

	/// <summary>
	///   プロパティグリッド:Description属性の名称取得
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	internal class ResourceDescriptionAttribute : ResourceAttribute
	{
		public ResourceDescriptionAttribute(int id) : base(id)
		{
		}
	}

	/// <summary>
	///   プロパティグリッド:Category属性の名称取得
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	internal class ResourceCategoryAttribute : ResourceAttribute
	{
		public ResourceCategoryAttribute(int id)
			: base(id)
		{
		}
	}

}
