/*
 * Wraps one email_ftp toolbar node and maps each property to a path relative to it through the
 * inherited getUintValue and setValue helpers. The toolbar's own enabled flag and its position
 * child sit directly under that node. Each of the three items under items carries an enabled
 * attribute and an order attribute, read and written as decimal uint text.
 */
using System.Xml;

namespace OptionManagement
{ 
	/// <summary>
	/// Keeps no state of its own; every property works through the node given to the base
	/// constructor.
	/// </summary>
	public class UsrWcMainWindowEmailFtpToolBar :XmlRefData
	{
		/// <summary>
		/// 有効無効変更フィールドXPath名
		/// </summary>
		private const string strEnableXPath = "@enabled";
		/// <summary>
		/// 座標横位置XPath名
		/// </summary>
		private const string strPositionXXPath = "position/@x";
		/// <summary>
		/// 座標縦位置XPath名
		/// </summary>
		private const string strPositionYXPath = "position/@y";
		/// <summary>
		/// メールで送信XPath名
		/// </summary>
		private const string strSubmitForEmailXPath = "items/submit_for_email/@enabled";
		/// <summary>
		/// メールで送信表示順XPath名
		/// </summary>
		private const string strSubmitForEmailOrderXPath = "items/submit_for_email/@order";
		/// <summary>
		/// FTPにファイルを送信XPath名
		/// </summary>
		private const string strSubmitFtpXPath = "items/submit_ftp/@enabled";
		/// <summary>
		/// FTPにファイルを送信表示順XPath名
		/// </summary>
		private const string strSubmitFtpOrderXPath = "items/submit_ftp/@order";
		/// <summary>
		/// 送受信XPath名
		/// </summary>
		private const string strSendAndReceiveXPath = "items/send_and_receive/@enabled";
		/// <summary>
		/// 送受信表示順XPath名
		/// </summary>
		private const string strSendAndReceiveOrderXPath = "items/send_and_receive/@order";

		/// <summary>
		/// 有効無効変更フィールド
		/// </summary>
		public uint uiEnabled
		{
			// A relative @enabled addresses the flag on the toolbar element itself, distinct from
			// the per-item enabled flags under items.
			get { return getUintValue(strEnableXPath); }
			set { setValue(strEnableXPath, value.ToString()); }
		}

		/// <summary>
		/// 座標横位置
		/// </summary>
		public uint uiPositionX
		{
			// position is a child element of the toolbar, and x and y are its attributes.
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
		/// メールで送信
		/// </summary>
		public uint uiSubmitForEmail
		{
			// Each item is one element under items, with @enabled and @order as a pair of
			// attributes on it.
			get { return getUintValue(strSubmitForEmailXPath); }
			set { setValue(strSubmitForEmailXPath, value.ToString()); }
		}

		/// <summary>
		/// メールで送信表示順
		/// </summary>
		public uint uiSubmitForEmailOrder
		{
			// Order values are stored as given; nothing here checks that the three orders differ.
			get { return getUintValue(strSubmitForEmailOrderXPath); }
			set { setValue(strSubmitForEmailOrderXPath, value.ToString()); }
		}

		/// <summary>
		/// FTPにファイルを送信
		/// </summary>
		public uint uiSubmitFtp
		{
			get { return getUintValue(strSubmitFtpXPath); }
			set { setValue(strSubmitFtpXPath, value.ToString()); }
		}

		/// <summary>
		/// FTPにファイルを送信表示順
		/// </summary>
		public uint uiSubmitFtpOrder
		{
			get { return getUintValue(strSubmitFtpOrderXPath); }
			set { setValue(strSubmitFtpOrderXPath, value.ToString()); }
		}

		/// <summary>
		/// 送受信
		/// </summary>
		public uint uiSendAndReceive
		{
			get { return getUintValue(strSendAndReceiveXPath); }
			set { setValue(strSendAndReceiveXPath, value.ToString()); }
		}

		/// <summary>
		/// 送受信表示順
		/// </summary>
		public uint uiSendAndReceiveOrder
		{
			get { return getUintValue(strSendAndReceiveOrderXPath); }
			set { setValue(strSendAndReceiveOrderXPath, value.ToString()); }
		}
	
		/// <summary>
		/// UsrWcMainWindow.clsTbEmailFtp passes the /main_window/tool_bar/email_ftp element here.
		/// </summary>
		public UsrWcMainWindowEmailFtpToolBar(XmlNode xmlNode)
			: base(xmlNode)
		{
		}
	
	}
}
