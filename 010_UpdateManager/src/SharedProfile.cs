/*
 * Reads the language and proxy settings from another application's profile XML. The constructor
 * picks one set of XPath expressions for the given profile source and loads the file. For the
 * device customization program, the language comes from the registry instead of the XML. Each
 * getter falls back to a default when a value is missing or cannot be read.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using DSS.UpdateManagerLibrary;
using Microsoft.Win32;
using OptionManagement;

namespace UpdateManager
{
	class SharedProfile : XMLDataReader
	{
		const string DEFAULT_LANGAGE = "ENU";
		/// <summary>
		/// Used when the proxy node is empty or holds text that does not convert.
		/// </summary>
		const Proxy DEFAULT_PROXY_VALUE = Proxy.InternatExplorer;

		/// <summary>
		/// DM paths are used by the author-side sources and TM paths by the transcription-side
		/// sources. Each takes the text of the first matching node.
		/// </summary>
		const string DM_LANGUAGE		= "/Profile/AuthorInformation/UserSetting/General/LanguageSelection/Language[1]/text()";
		const string TM_LANGUAGE		= "/Profile/TranscriptionInformation/UserSetting/General/LanguageSelection/Language[1]/text()";
		const string DM_PROXY_VALUE		= "/Profile/AuthorInformation/MailFtp/Proxy/Proxy/Value/text()";
		const string TM_PROXY_VALUE		= "/Profile/TranscriptionInformation/MailFtp/Proxy/Proxy/Value/text()";
        const string DM_PROXY_ADDRESS	= "/Profile/AuthorInformation/MailFtp/Proxy/Proxy/Address/text()";
		const string TM_PROXY_ADDRESS	= "/Profile/TranscriptionInformation/MailFtp/Proxy/Proxy/Address/text()";
        const string DM_PROXY_PORT		= "/Profile/AuthorInformation/MailFtp/Proxy/Proxy/Port/text()";
		const string TM_PROXY_PORT		= "/Profile/TranscriptionInformation/MailFtp/Proxy/Proxy/Port/text()";

        // DCPから取ってくるために使用する定数
        const string DCP_PROXY_VALUE = "/DCPConfiguration/Option/Network/Proxy/text()";
        const string DCP_PROXY_ADDRESS = "/DCPConfiguration/Option/Network/Address/text()";
        const string DCP_PROXY_PORT = "/DCPConfiguration/Option/Network/Port/text()";

        /// <summary>
        /// The registry is read under the current user first, and under the local machine only when
        /// the current-user key is absent.
        /// </summary>
        const string cdcpLangLocalRPath = @"SOFTWARE\Minoza\DeviceCustomizationProgram4\Install";
        const string cDcpLangCurrentRPath = @"Software\Minoza\DeviceCustomizationProgram\General";
        const string cdcpLangRKey = "Language";

		/// <summary>
		/// For an unrecognized source, this keeps its default value and the XPath fields stay
		/// empty.
		/// </summary>
		ProfileSource _appType;
		string _path = string.Empty;
		string _xpathLangage = string.Empty;
		string _xpathProxyValue = string.Empty;
		string _xpathProxyAddress = string.Empty;
		string _xpathProxyPort = string.Empty;

		public SharedProfile() : base(new XmlDocument())
        {
        }

        public SharedProfile(ProfileSource apptype, string path) : base(new XmlDocument())
		{
			try
			{
				switch (apptype)
				{
					case ProfileSource.DSSPlayerProDM:
					case ProfileSource.DSSPlayerStdDM:
						_appType = apptype;
                        _xpathLangage = SharedProfile.DM_LANGUAGE;
						_xpathProxyValue = SharedProfile.DM_PROXY_VALUE;
						_xpathProxyAddress = SharedProfile.DM_PROXY_ADDRESS;
						_xpathProxyPort = SharedProfile.DM_PROXY_PORT;
						break;
					case ProfileSource.DSSPlayerProTM:
					case ProfileSource.DSSPlayerStdTM:
						_appType = apptype;
						_xpathLangage = SharedProfile.TM_LANGUAGE;
						_xpathProxyValue = SharedProfile.TM_PROXY_VALUE;
						_xpathProxyAddress = SharedProfile.TM_PROXY_ADDRESS;
						_xpathProxyPort = SharedProfile.TM_PROXY_PORT;
						break;
                    case ProfileSource.DeviceCustomizationProgram:
                        _appType = apptype;
                        _xpathLangage = SharedProfile.DM_LANGUAGE;
                        _xpathProxyValue = SharedProfile.DCP_PROXY_VALUE;
                        _xpathProxyAddress = SharedProfile.DCP_PROXY_ADDRESS;
                        _xpathProxyPort = SharedProfile.DCP_PROXY_PORT;
                        break;
                    default:
						break;
				}

				// The file is loaded even for an unrecognized source. A failed load is swallowed
				// and leaves an empty document, so the getters return their defaults.
				this.XML.Load(path);
				this._path = path;
			}
			catch (Exception e)
			{


			}
		}

		public string Language
		{
			get
			{
				string lang = DEFAULT_LANGAGE;

                // This source takes its language from the registry, not from the profile XML.
                if (ProfileSource.DeviceCustomizationProgram == this._appType)
                {
                    RegistryKey key = Registry.CurrentUser.OpenSubKey(cDcpLangCurrentRPath, false);
                    if (key != null)
                    {
                        lang = (string)key.GetValue(cdcpLangRKey);
                        key.Close();
                    }
                    else
                    {
                        key = Registry.LocalMachine.OpenSubKey(cdcpLangLocalRPath, false);
                        if (key != null)
                        {
                            lang = (string)key.GetValue(cdcpLangRKey);
                            key.Close();
                        }
                    }
                }
                else
                {
                    try
                    {
                        string get = this.getValue(this._xpathLangage);
                        // An empty value keeps the default language.
                        if (get.Length != 0)
                        {
                            lang = get;
                        }
                    }
                    catch (Exception e)
                    {

                    }
                }

				return lang;
			}
        }

		public Proxy ProxyValue
		{
			get
			{
				Proxy value = SharedProfile.DEFAULT_PROXY_VALUE;
				try
				{
					string get = this.getValue(this._xpathProxyValue);
					if (get.Length != 0)
					{
						// The text is read as a number and cast to Proxy, so "1" becomes (Proxy)1.
						// Text that is not a number throws and keeps the default.
						value = (Proxy)Convert.ToUInt32(get);
					}
				}
				catch (Exception e)
				{

				}

				return value;
			}
		}
		public string ProxyAddress
		{
			get
			{
				string address = string.Empty;
				try
				{
					address = this.getValue(this._xpathProxyAddress);
				}
				catch (Exception e)
				{

				}

				return address;
			}
        }

		public int ProxyPort
		{
			get
			{
				int port = 0;
				try
				{
					// An empty or non-numeric value throws, and the port stays 0.
					port = Convert.ToInt32(this.getValue(this._xpathProxyPort));
				}
				catch (Exception e)
				{

				}

				return port;
			}
		}
	}
}
