/*
 * Defines property attributes that carry an integer glossary ID, set once in the constructor and
 * read through GlossaryID; the display-name variant only passes its ID to the base.
 */
using System;

namespace DSS.App.FileDownloader
{
	/// <summary>
	/// 用語集のIDを保持するプロパティ用の属性
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	internal class ResourceAttribute : System.Attribute
	{

		private int glossaryID = 0;

		/// <summary>用語集のID</summary>
		public int GlossaryID
		{
			get { return glossaryID; }
		}

		/// <summary>コンストラクタ</summary>
		public ResourceAttribute(int id)
		{
			this.glossaryID = id;

		}
	}

	/// <summary>
	/// Resourceから表示する文字列を得られる情報(Description)を
	/// 取り扱うことを定義する
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	internal class ResourceDisplayNameAttribute : ResourceAttribute
	{
		public ResourceDisplayNameAttribute(int id)
			: base(id)
		{

		}
	}
}
