/*
 * Declares two serializable value types: an option item pairing a name with an id, and a verbal
 * comment holding integer start and end times.
 */
using System;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Security.Permissions;

namespace DSS.DssFormat
{
	[Serializable]
	public struct DssOptionItem
	{
		public string Name;
		public string Id;

		public DssOptionItem(string name, string id)
		{
			Name = name;
			Id = id;
		}
	}

	[Serializable]
	public struct DssVerbalComment
	{
		public int StartTime;
		public int EndTime;

		public DssVerbalComment(int start, int end)
		{
			StartTime = start;
			EndTime = end;
		}
	}
}
