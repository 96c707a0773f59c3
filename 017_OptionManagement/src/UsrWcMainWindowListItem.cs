namespace OptionManagement
{ 
	/// <summary>
	/// Plain holder for one list view column: its visibility, order, width and filter settings.
	/// UsrWcMainWindowListView fills it when reading and turns it back into XML when writing.
	/// </summary>
	public class UsrWcMainWindowListItem
	{
		/// <summary>
		/// 有効変更フィールド
		/// </summary>
		private uint uiEnabled_;
		/// <summary>
		/// 表示順
		/// </summary>
		private uint uiOrder_;
		/// <summary>
		/// 横幅
		/// </summary>
		private uint uiWidth_;
		/// <summary>
		/// フィルタ
		/// </summary>
		private uint uiFilter_;
		/// <summary>
		/// 種別
		/// </summary>
		private string strKind_;
		/// <summary>
		/// 指定値
		/// </summary>
		private string strSpecify_;
	
		/// <summary>
		/// 有効変更フィールド
		/// </summary>
		public uint uiEnabled 
		{
			get { return uiEnabled_; }
			set { uiEnabled_ = value; }
		}
	
		/// <summary>
		/// 表示順
		/// </summary>
		public uint uiOrder
		{
			get { return uiOrder_; }
			set { uiOrder_ = value; }
		}
	
		/// <summary>
		/// 横幅
		/// </summary>
		public uint uiWidth
		{
			get { return uiWidth_; }
			set { uiWidth_ = value; }
		}
	
		/// <summary>
		/// フィルタ
		/// </summary>
		public uint uiFilter
		{
			// Holds the filter element's enabled attribute, not the column's own enabled
			// attribute.
			get { return uiFilter_; }
			set { uiFilter_ = value; }
		}
	
		/// <summary>
		/// 種別
		/// </summary>
		public string strKind
		{
			get { return strKind_; }
			set { strKind_ = value; }
		}
	
		/// <summary>
		/// 指定値
		/// </summary>
		public string strSpecify
		{
			// Becomes the specify element's text on save. Null is written as empty content.
			get { return strSpecify_; }
			set { strSpecify_ = value; }
		}
	    	
	}
}
