namespace DSS.TransferOperationLib
{
	/// <summary>
	/// A directory of a server profile in the received file history (ftpidx.xml).
	/// </summary>
	public class ServerDirectory
	{
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string name;
	}
}
