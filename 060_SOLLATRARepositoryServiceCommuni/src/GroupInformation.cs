/*
 * Holds one group's name and notes, and builds a list of such groups from a grouplist XML fragment
 * like the one CommandResponse stores under that key.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace SOLLATRA.RepositoryServiceCommunicator
{
	/// <summary>
	/// Single group information
	/// </summary>
	public class GroupInformation
	{
		private GroupInformation(string id)
		{
			name = id;
		}

		string name;
		/// <summary>
		/// Retrieves group name.
		/// </summary>
		public string Name
		{get{return name;}}

		string notes;
		/// <summary>
		/// Retrieves group notes
		/// </summary>
		public string Notes
		{
			get { return notes; } 
			internal set{ notes = value;}
		}

		/// <summary>
		/// Appends to the caller's list instead of replacing it. Returns Error for a null list or
		/// for XML that does not parse; groups added before such a failure stay in the list.
		/// </summary>
		internal static RSResult CreateListFromXML(string xml, List<GroupInformation> groupList)
		{
			if (groupList == null)
				return RSResult.Error;
			
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(xml);

				// selects <grouplist>
				XmlNode root = doc.SelectSingleNode("grouplist");
				if (root != null)
				{
					// selects all the groups
					XmlNodeList users = root.ChildNodes;
					if (users != null)
					{
						foreach (XmlNode user in users)
						{
							XmlNode name = user.SelectSingleNode("Name");
							// Children without a Name element are skipped. Notes is optional and
							// stays null when absent.
							if (name != null)
							{
								string strGroupName = name.InnerText;
								GroupInformation newGroupInfo = new GroupInformation(strGroupName);
								XmlNode notes = user.SelectSingleNode("Notes");
								if (notes != null)
								{
									newGroupInfo.Notes = notes.InnerText;
								}
								groupList.Add(newGroupInfo);
							}
						}
					}
				}
			}
			catch (Exception)
			{
				return RSResult.Error;
			}

			return RSResult.Success;
		}
	}
}
