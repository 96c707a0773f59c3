/*
 * Describes one user by login ID plus profile fields, and builds a list of users from a userlist
 * XML fragment like the one CommandResponse stores under that key. Every field is a string exactly
 * as the server sent it. Fields are filled only through internal setters during CreateListFromXML,
 * so outside callers see read-only values.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace SOLLATRA.RepositoryServiceCommunicator
{
	/// <summary>
	/// User type
	/// </summary>
	public enum UserType 
	{ 
		/// <summary>
		/// Explicit values start at 1, so a default-initialized UserType of 0 matches no named
		/// member.
		/// </summary>
		Author = 1, 
		Transcriptionist = 2 
	}

	/// <summary>
	/// User information
	/// </summary>
	public class UserInformation
	{
		/// <summary>
		/// The login ID is fixed here. Every other field stays null until CreateListFromXML sets
		/// it.
		/// </summary>
		internal UserInformation(string id)
		{
			loginID = id; 
		}

		string loginID;
		/// <summary>
		/// Retrieves user login id.
		/// </summary>
		public string LoginID
		{get{return loginID;}}

		string firstName;
		/// <summary>
		/// Retrieves user first name
		/// </summary>
		public string FirstName
		{
			get { return firstName; }
			internal set { this.firstName = value; }
		}

		string lastName;
		/// <summary>
		/// Retrieves user last name
		/// </summary>
		public string LastName
		{
			get { return lastName; }
			internal set { this.lastName = value; }
		}

		string fullName;
		/// <summary>
		/// Retrieves user full name
		/// </summary>
		public string FullName
		{
			get { return fullName; }
			internal set { this.fullName = value; }
		}

		string emailAddress;
		/// <summary>
		/// Retrieves user email address
		/// </summary>
		public string EmailAddress
		{
			get { return emailAddress; }
			internal set { this.emailAddress = value; }
		}

		string phoneNumber;
		/// <summary>
		/// Retrieves user phone number
		/// </summary>
		public string PhoneNumber
		{
			get { return phoneNumber; }
			internal set { this.phoneNumber = value; }
		}

		string department;
		/// <summary>
		/// Retrieves user department
		/// </summary>
		public string Department
		{
			get { return department; }
			internal set { this.department = value; }
		}



		/// <summary>
		/// Retrieves user network environment
		/// </summary>
		string networkEnvironment;
		public string NetworkEnvironment
		{
			get { return networkEnvironment; }
			internal set { this.networkEnvironment = value; }
		}

		/// <summary>
		/// Retrieves user group name
		/// </summary>
		string groupName;
		public string GroupName
		{
			get { return groupName; }
			internal set { this.groupName = value; }
		}

		/// <summary>
		/// Retrieves user notes
		/// </summary>
		string notes;
		public string Notes
		{
			get { return notes; }
			internal set { this.notes = value; }
		}
		/// <summary>
		/// Retrieves user module version
		/// </summary>
		string moduleVersion;
		public string ModuleVersion
		{
			get { return moduleVersion; }
			internal set { this.moduleVersion = value; }
		}

		/// <summary>
		/// Retrieves user last started date and time
		/// </summary>
		string lastStartedDateTime;
		/// <summary>
		/// Kept as the raw text from the server. No date parsing happens here.
		/// </summary>
		public string LastStartedDateTime
		{
			get { return lastStartedDateTime; }
			internal set { this.lastStartedDateTime = value; }
		}

		/// <summary>
		/// Appends to the caller's list instead of replacing it. Returns Error for a null list or
		/// for XML that does not parse.
		/// </summary>
		internal static RSResult CreateListFromXML(string xml, List<UserInformation> userList)
		{
			if (userList == null)
				return RSResult.Error;
			
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(xml);

				// selects <userlist>
				XmlNode root = doc.SelectSingleNode("userlist");
				if (root != null)
				{
					// selects all the <user>
					XmlNodeList users = root.ChildNodes;
					if (users != null)
					{
						foreach (XmlNode user in users)
						{
							XmlNode loginID = user.SelectSingleNode("LoginID");
							// Children without a LoginID element are skipped and do not affect the
							// result. Element names match case-sensitively, as XPath requires, so
							// loginid would not match.
							if (loginID != null)
							{
								string strLoginid = loginID.InnerText;
								UserInformation newUserInfo = new UserInformation(strLoginid);
								// Unlike LoginID, each of these elements is required.
								// SelectSingleNode returns null for an absent one, InnerText then
								// throws, and the catch returns Error. Users added earlier remain
								// in the list, but this one is not added.
								newUserInfo.FirstName = user.SelectSingleNode("FirstName").InnerText;
								newUserInfo.LastName = user.SelectSingleNode("LastName").InnerText;
								newUserInfo.FullName = user.SelectSingleNode("FullName").InnerText;
								newUserInfo.EmailAddress = user.SelectSingleNode("EmailAddress").InnerText;
								newUserInfo.PhoneNumber = user.SelectSingleNode("PhoneNumber").InnerText;
								newUserInfo.Department = user.SelectSingleNode("Department").InnerText;
								newUserInfo.NetworkEnvironment = user.SelectSingleNode("NetworkEnvironment").InnerText;
								// The XML element is named Group, while the property is GroupName.
								newUserInfo.GroupName = user.SelectSingleNode("Group").InnerText;
								newUserInfo.Notes = user.SelectSingleNode("Notes").InnerText;
                                newUserInfo.ModuleVersion = user.SelectSingleNode("ModuleVersion").InnerText;
                                newUserInfo.LastStartedDateTime = user.SelectSingleNode("LastStartedDateTime").InnerText;
								userList.Add(newUserInfo);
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
