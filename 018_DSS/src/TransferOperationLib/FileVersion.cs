namespace DSS.TransferOperationLib
{
	/// <summary>
	/// The version of the received file history (ftpidx.xml).
	/// </summary>
	public class FileVersion
	{
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string version;
	}
}
