/*
 * Parses one repository service XML reply, once, at construction, into a command name, version,
 * numeric result and a map of data elements. Parsing runs command, then version, then result, then
 * data. Any exception stops it, so every field after the failure keeps its default (null or 0) and
 * parsed stays false. The getters only return what was stored and never parse again.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace SOLLATRA.RepositoryServiceCommunicator
{
	public enum RSResult{
		Success = 0,
		Success_NoProfile =100,
		Error = 1000,
	}

	internal class CommandResponse
	{
		string entityBody;
		Dictionary<string, string> data = new Dictionary<string,string>();
		bool parsed;

		string commandName;
		int version;
		int result;

		/// <summary>
		/// No exception from a malformed body escapes. A failure shows only as unset fields.
		/// </summary>
		internal CommandResponse(string body)
		{
			this.entityBody = body;
			this.parsed = false;

			try
			{
				Parse();
				this.parsed = true;
			}
			catch
			{
				this.parsed = false;
			}
		}

		private RSResult Parse()
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(entityBody);

			commandName = ParseCommand(doc);
			version = ParseVersion(doc);
			result = ParseResult(doc);
			ParseData(doc);

			return RSResult.Success;
		}

		internal string GetCommandName()
		{
			return commandName;
		}

		internal int GetVersion()
		{
			return version;
		}

		internal int GetResult()
		{
			return result;
		}

		internal string GetDataObject(string key)
		{
			string value = null;

			// The lookup is case-sensitive, while ParseData matches userlist and grouplist by name
			// without regard to case.
			if (this.data.TryGetValue(key, out value))
			{
				return value;
			}
			else
				return null;
		}

		#region Parsers

		private string ParseCommand(XmlDocument xmlDoc)
		{
			// The command and version come from attributes of the response element. A missing node
			// makes InnerText throw, which the constructor catches.
			XmlNode node = xmlDoc.SelectSingleNode("repo_service/response/@command");
			return node.InnerText;
		}

		private int ParseVersion(XmlDocument xmlDoc)
		{
			XmlNode node = xmlDoc.SelectSingleNode("repo_service/response/@version");
			string strValue = node.InnerText;
			return Int32.Parse(strValue);
		}

		private int ParseResult(XmlDocument xmlDoc)
		{
			XmlNode node = xmlDoc.SelectSingleNode("repo_service/result");
			return Int32.Parse(node.InnerText);
		}

		private void ParseData(XmlDocument xmlDoc)
		{
			XmlNode node = xmlDoc.SelectSingleNode("repo_service/data");
			if (node != null)
			{
				XmlNodeList dataList = node.ChildNodes;
				if (dataList != null)
				{
					foreach (XmlNode dataNode in dataList)
					{
						string strName = dataNode.Name;
						// The userlist and grouplist elements keep their full markup, so the
						// CreateListFromXML builders can load them with that element as root.
						// Every other child keeps only its text. A repeated element name makes Add
						// throw and ends parsing.
						if((String.Compare(strName, "userlist", true) == 0) 
							|| (String.Compare(strName, "grouplist", true) == 0))
						{
							/*
							 * these are copied as xml again, because user will
							 * parse this specially
							 */
							string strValue = dataNode.OuterXml;
							XmlDocument toString = new XmlDocument();
							toString.LoadXml(strValue);
							this.data.Add(dataNode.Name, dataNode.OuterXml);
						}
						else
						{
							this.data.Add(dataNode.Name, dataNode.InnerText);
						}
					}
				}
			}
		}

		#endregion
	}


}
