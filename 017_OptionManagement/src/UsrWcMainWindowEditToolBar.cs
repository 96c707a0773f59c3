using System.Xml;

namespace OptionManagement
{ 
	/// <summary>
	/// Edit toolbar settings read and written relative to the tool_bar/edit node. Each button has
	/// an enabled flag and an order attribute for its place on the bar.
	/// </summary>
	public class UsrWcMainWindowEditToolBar :XmlRefData
	{
		/// <summary>
		/// 有効変更設定XPath名
		/// </summary>
		private const string strEnabledXPath = "@enabled";
		/// <summary>
		/// 座標横位置XPath名
		/// </summary>
		private const string strPositionXXPath = "position/@x";
		/// <summary>
		/// 座標縦位置XPath名
		/// </summary>
		private const string strPositionYXPath = "position/@y";
		/// <summary>
		/// 切り取りXPath名
		/// </summary>
		private const string strCutXPath = "items/cut/@enabled";
		/// <summary>
		/// 切り取り表示順XPath名
		/// </summary>
		private const string strCutOrderXPath = "items/cut/@order";
		/// <summary>
		/// コピーXPath名
		/// </summary>
		private const string strCopyXPath = "items/copy/@enabled";
		/// <summary>
		/// コピー表示順XPath名
		/// </summary>
		private const string strCopyOrderXPath = "items/copy/@order";
		/// <summary>
		/// 貼り付けXPath名
		/// </summary>
		private const string strPasteXPath = "items/paste/@enabled";
		/// <summary>
		/// 貼り付け表示順XPath名
		/// </summary>
		private const string strPasteOrderXPath = "items/paste/@order";
		/// <summary>
		/// 削除XPath名
		/// </summary>
		private const string strDeleteXPath = "items/delete/@enabled";
		/// <summary>
		/// 削除表示順XPath名
		/// </summary>
		private const string strDeleteOrderXPath = "items/delete/@order";
		/// <summary>
		/// フォルダにコピーXPath名
		/// </summary>
		private const string strCopyToFolderXPath = "items/copy_to_folder/@enabled";
		/// <summary>
		/// フォルダにコピー表示順XPath名
		/// </summary>
		private const string strCopyToFolderOrderXPath = "items/copy_to_folder/@order";
		/// <summary>
		/// フォルダに移動XPath名
		/// </summary>
		private const string strMoveToFolderXPath = "items/move_to_folder/@enabled";
		/// <summary>
		/// フォルダに移動表示順XPath名
		/// </summary>
		private const string strMoveToFolderOrderXPath = "items/move_to_folder/@order";

		/// <summary>
		/// 有効変更設定
		/// </summary>
		public uint uiEnabled
		{
			// Relative XPath resolved against the node passed to the constructor, not against the
			// document root.
			get { return getUintValue(strEnabledXPath); }
			set { setValue(strEnabledXPath, value.ToString()); }
		}

		/// <summary>
		/// 座標横位置
		/// </summary>
		public uint uiPositionX
		{
			get { return getUintValue(strPositionXXPath); }
			set { setValue(strPositionXXPath, value.ToString()); }
		}

		/// <summary>
		/// 座標縦位置
		/// </summary>
		public uint uiPositionY
		{
			get { return getUintValue(strPositionYXPath); }
			set { setValue(strPositionYXPath, value.ToString()); }
		}

		/// <summary>
		/// 切り取り
		/// </summary>
		public uint uiCut
		{
			get { return getUintValue(strCutXPath); }
			set { setValue(strCutXPath, value.ToString()); }
		}

		/// <summary>
		/// 切り取り表示順
		/// </summary>
		public uint uiCutOrder
		{
			// The order is stored per button. Nothing here keeps order values unique or gap-free
			// across the buttons; that is left to the caller.
			get { return getUintValue(strCutOrderXPath); }
			set { setValue(strCutOrderXPath, value.ToString()); }
		}

		/// <summary>
		/// コピー
		/// </summary>
		public uint uiCopy
		{
			get { return getUintValue(strCopyXPath); }
			set { setValue(strCopyXPath, value.ToString()); }
		}

		/// <summary>
		/// コピー表示順
		/// </summary>
		public uint uiCopyOrder
		{
			get { return getUintValue(strCopyOrderXPath); }
			set { setValue(strCopyOrderXPath, value.ToString()); }
		}

		/// <summary>
		/// 貼り付け
		/// </summary>
		public uint uiPaste
		{
			get { return getUintValue(strPasteXPath); }
			set { setValue(strPasteXPath, value.ToString()); }
		}

		/// <summary>
		/// 貼り付け表示順
		/// </summary>
		public uint uiPasteOrder
		{
			get { return getUintValue(strPasteOrderXPath); }
			set { setValue(strPasteOrderXPath, value.ToString()); }
		}

		/// <summary>
		/// 削除
		/// </summary>
		public uint uiDelete
		{
			get { return getUintValue(strDeleteXPath); }
			set { setValue(strDeleteXPath, value.ToString()); }
		}

		/// <summary>
		/// 削除表示順
		/// </summary>
		public uint uiDeleteOrder
		{
			get { return getUintValue(strDeleteOrderXPath); }
			set { setValue(strDeleteOrderXPath, value.ToString()); }
		}

		/// <summary>
		/// フォルダにコピー
		/// </summary>
		public uint uiCopyToFolder
		{
			get { return getUintValue(strCopyToFolderXPath); }
			set { setValue(strCopyToFolderXPath, value.ToString()); }
		}

		/// <summary>
		/// フォルダにコピー表示順
		/// </summary>
		public uint uiCopyToFolderOrder
		{
			get { return getUintValue(strCopyToFolderOrderXPath); }
			set { setValue(strCopyToFolderOrderXPath, value.ToString()); }
		}

		/// <summary>
		/// フォルダに移動
		/// </summary>
		public uint uiMoveToFolder
		{
			get { return getUintValue(strMoveToFolderXPath); }
			set { setValue(strMoveToFolderXPath, value.ToString()); }
		}

		/// <summary>
		/// フォルダに移動表示順
		/// </summary>
		public uint uiMoveToFolderOrder
		{
			get { return getUintValue(strMoveToFolderOrderXPath); }
			set { setValue(strMoveToFolderOrderXPath, value.ToString()); }
		}

		/// <summary>
		/// xmlNode is the edit element taken from the main window settings. Writes through this
		/// object change that node in place.
		/// </summary>
		public UsrWcMainWindowEditToolBar(XmlNode xmlNode)
			: base(xmlNode)
		{
		}
	}
}
