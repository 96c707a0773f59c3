using System.Windows.Forms;

namespace SOLLATRA.App.FileDownloader
{
	/// <summary>
	/// フォーマットリスト ListViewItemに対する拡張
	/// </summary>
	class FormatItemListViewItem : ListViewItem
	{
		/// <summary>
		/// フォーマット情報
		/// </summary>
		private ConfigXml.RenameFormatInfo formatInfo = null;
		/// <summary>
		/// フォーマット情報プロパティ
		/// </summary>
		public ConfigXml.RenameFormatInfo FormatInfo
		{
			get { return formatInfo; }
		}
		/// <summary>
		/// 有効フラグ
		/// </summary>
		public bool Enables
		{
			get { return this.formatInfo.Enables; }
			set { this.formatInfo.Enables = value; }
		}
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="formatInfo"></param>
		/// <param name="formatName"></param>
		public FormatItemListViewItem(ConfigXml.RenameFormatInfo formatInfo, string formatName) : base(formatName)
		{
			this.formatInfo = formatInfo;
			this.Checked = this.formatInfo.Enables;
		}
	}
}
