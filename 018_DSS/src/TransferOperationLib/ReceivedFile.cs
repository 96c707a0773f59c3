using System;

namespace DSS.TransferOperationLib
{
	/// <summary>
	/// A file of the received file history: its name on the server and its time there.
	/// </summary>
	public class ReceivedFile
	{
		public string name;
		public DateTime time;
	}
}
