using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Microsoft.Win32;

/// @file
///	@brief	PatchInformation.cs
namespace Minoza.Audio.WCSLogger.Diagnosis
{
	/// @class PatchInformation
	/// @brief	Class that acquires the patch information.
	public class PatchInformation
	{
		/// Registry path for WCS
		private const string	REG_WCS		 = @"SOFTWARE\MINOZA\WirelessCommunicationService\Install";
		/// Registry path for WD
		private const string	REG_WD		 = @"SOFTWARE\MINOZA\ODMSR8\WirelessDownloader\Install";
		/// Version registry value
		private const string	APP_VERSION	 = "Version";

		/// Name of PatchInfo file
		private const string	FILENAME_PATCHINFO = "PatchInfo.xml";

		/// Name of the Official release folder
		private const string	REL_NAME_OFFICIAL	= "Official";
		/// Name of the Temporary release folder
		private const string	REL_NAME_TEMPORARY	= "Temporary";

		/// Object type
		private ComponentType _component;

		/// @fn		PatchInformation(ComponentType component)
		/// @brief	Constructor.
		/// @param component [in] Interface component type
		public PatchInformation(ComponentType component)
		{
			_component = component;
		}

		/// @fn		string GetPatchInformationString(out int versionNumber)
		/// @brief	Returns the patch information string.
		/// @param versionNumber	[out]	Highest revision number of the official patches
		/// @return Patch information string. If not acquired, it returns empty string. 
		public string GetPatchInformationString(out int versionNumber)
		{
			// Zero stays the result when the registry version is missing or no folder yields a
			// numeric revision.
			versionNumber = 0;

			// Get the module version from the registry
			string moduleVersion = GetModuleVersionInRegistry();
			// Without a module version there is no folder to scan, so both release scans are
			// skipped.
			if (string.IsNullOrEmpty(moduleVersion))
			{
				return "";
			}
			
			// Get the temporary patch information
			Dictionary<string, string> dicInfo = GetInformationString(ref versionNumber, moduleVersion, REL_NAME_TEMPORARY);

			// Get the permanent patch information
			versionNumber = 0;
			foreach (KeyValuePair<string, string> info in GetInformationString(ref versionNumber, moduleVersion, REL_NAME_OFFICIAL))
			{
				// Temporary entries win: an official folder with the same name as a temporary one
				// is not added, though its revision still counts toward versionNumber.
				if (!dicInfo.ContainsKey(info.Key))
				{
					dicInfo.Add(info.Key, info.Value);
				}
			}
			
			// Create a patch information string
			if (dicInfo.Count == 0)
			{
				return "";
			}

			// Builds "(A, B, ...)" from the display labels, e.g. two folders labelled Patch0003
			// and Patch0012 give "(Patch0003, Patch0012)".
			string strVersionNumber = "";
			bool bFirst = true;
			foreach (KeyValuePair<string, string> info in dicInfo)
			{
				if (bFirst)
				{
					strVersionNumber = "(";
					bFirst = false;
				}
				else
				{
					strVersionNumber += ", ";
				}
				strVersionNumber += info.Value;
			}
			// bFirst is false only after at least one entry, so the closing parenthesis is never
			// added to an empty string.
			if (bFirst == false && strVersionNumber.Length > 0) {
				strVersionNumber += ")";
			}
			return strVersionNumber; 
		}

		/// @fn		Dictionary<string, string> GetInformationString(ref int versionNumber, string version, string releaseName)
		/// @brief	Returns the patch information of each patch folder.
		/// @param versionNumber	[in,out]	Highest revision number acquired
		/// @param version			[in]	Module version
		/// @param releaseName		[in]	Release name of patch information (Official or Temporary)
		/// @return Patch information keyed by patch folder name
		private static Dictionary<string, string> GetInformationString(ref int versionNumber, string version, string releaseName)
		{
			Dictionary<string, string> dicPatchInfo = new Dictionary<string, string>();

			// Folders are read from ProgramData\Minoza\Patch\WCS\<module version>\<release
			// name>, for example ...\WCS\1.2.0\Official.
			string strFolderPath = Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), @"Minoza\Patch\WCS");
			strFolderPath = Path.Combine( strFolderPath, version );
			strFolderPath = Path.Combine( strFolderPath, releaseName);

			IEnumerable<string> folderList = null;
			try
			{
				folderList = Directory.EnumerateDirectories(strFolderPath);
			}
			catch (DirectoryNotFoundException)
			{
				// A missing or unreadable release folder yields an empty result instead of an
				// exception.
				return dicPatchInfo;
			}
			catch(Exception)
			{
				return dicPatchInfo;
			}


			foreach (string folderPath in folderList)
			{
				string strDispInfo = "";

				string strPath = Path.Combine(folderPath, FILENAME_PATCHINFO);
				if (File.Exists(strPath))
				{
					try
					{
						XmlDocument doc = new XmlDocument();
						// With no resolver, external entities and DTDs referenced by the patch
						// file are not fetched while loading.
						doc.XmlResolver = null;
						doc.Load(strPath);

						// A file without DSSPatch/PatchInfo leaves patchInfo null; the next lookup
						// then throws and that folder is skipped by the catch below.
						XmlNode patchInfo = doc.SelectSingleNode("DSSPatch/PatchInfo");

						// Gets the DispInfo tag string if exists
						XmlNode node = patchInfo.SelectSingleNode("DispInfo");
						if( node != null )
						{
							strDispInfo = node.InnerText;
						}

						node = patchInfo.SelectSingleNode("Revision");
						if (node != null)
						{
							string strRevision = node.InnerText;

							int iRevision;
							// Only numeric revisions take part in the maximum; "D4" pads them, so
							// revision 7 is labelled "Patch0007".
							if (int.TryParse(strRevision, out iRevision))
							{
								if (string.IsNullOrEmpty(strDispInfo))
								{
									strDispInfo = "Patch" + iRevision.ToString("D4");
								}
								versionNumber = (iRevision > versionNumber) ? iRevision : versionNumber;
							}
							else
							{
								if (string.IsNullOrEmpty(strDispInfo))
								{
									// A non-numeric revision is still shown as a label but never
									// raises versionNumber.
									strDispInfo = "Patch" + strRevision;
								}
							}
						}

						if (!string.IsNullOrEmpty(strDispInfo))
						{
							// The folder name is the key, so the merge in the caller matches
							// patches by folder name across releases.
							string key = Path.GetFileName(folderPath);
							if (!string.IsNullOrEmpty(key))
							{
								if (dicPatchInfo.ContainsKey(key) == false) {
									dicPatchInfo.Add(key, strDispInfo);
								}
							}
						}
					}
					catch(Exception)
					{
						// ignore
					}
				}
			}

			return dicPatchInfo;
		}

		/// @fn		GetModuleVersionInRegistry()
		/// @brief	Returns the WCS version that is obtained from the registry.
		/// @param none 
		/// @return WCS version (empty="" if it is not obtained)
		/// The registry key name specified with _component.
		/// Registry path of WCS = "SOFTWARE\MINOZA\WirelessCommunicationService\Install"
		/// Registry path of WD = "SOFTWARE\MINOZA\ODMSR8\WirelessDownloader\Install"
		private string GetModuleVersionInRegistry()
		{
			string regPath;
			if (_component == ComponentType.WirelessCommunicationService)
			{
				regPath = PatchInformation.REG_WCS;
			}
			else
			{
				regPath = PatchInformation.REG_WD;
			}

			string version = "";
			RegistryKey key = null;
			try
			{
				// OpenSubKey returns null for a missing key; the null dereference and a non-string
				// value both end in the catch, leaving the empty version.
				key = Registry.LocalMachine.OpenSubKey(regPath);
				version = (string)key.GetValue(PatchInformation.APP_VERSION);
			}
			catch (System.Exception)
			{
			}
			finally
			{
				// The key is closed on every path, including when reading the value failed.
				if (key != null)
				{
					key.Close();
				}
			}
			return version;
		}
	}
}
