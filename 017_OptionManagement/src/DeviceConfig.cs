/*
 * Loads a device configuration XML file, lifts older profile versions to the current layout,
 * splits it into typed sections, and writes them back. Load always reads the default device XML
 * from the registry-located install folder as well. It then reads the profile version, lets
 * Upgrade step the document forward, and builds the device, author and worktype sections from the
 * upgraded XML. Save rebuilds one root element from those sections and encrypts folder passwords
 * before writing. Failures are not thrown; they return false, null or empty values.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using Microsoft.Win32;

namespace OptionManagement
{
  public class DeviceConfig
  {
    public enum AppliType
    {
      Unknown = 0,
      Dcp,
        // the names the device settings screens give these values
        IsisForWF = 100,
    }

    /// <summary>
    /// Registry key and value read from HKEY_LOCAL_MACHINE to find the install folder that holds
    /// DefaultDevice.xml.
    /// </summary>
    private const string DcpInstallPathKey = @"SOFTWARE\Minoza\DeviceCustomizationProgram4\Install";
    private const string DcpInstallPathName = "Path";
    private const string DefaultDeviceXmlFileName = "DefaultDevice.xml";
    private const string AppliNameDcp = "DCP";
    /// <summary>
    /// Root element template for Save; {0} takes ProfileVersion and {1} the application name from
    /// GetAppliName.
    /// </summary>
    private const string ElementRootTop = @"<DeviceConfig version=""{0}"" type=""{1}"">";
    private const string ElementRootEnd = @"</DeviceConfig>";

    private const string Version_6_0_0_0 = "6.0.0.0";
    private const string Version_6_2_0_0 = "6.2.0.0";
    private const string Version_6_3_0_0 = "6.3.0.0";

    private const string XPathVersion = @"/DeviceConfig/@version";
    private const string XPathAppliType = @"/DeviceConfig/@type";
    private const string XPathAuthor = @"/DeviceConfig/Author";
    private const string XPathWorktype = @"/DeviceConfig/Worktype";
    private const string XPathDevice = @"/DeviceConfig/Device";
    /// <summary>
    /// Each {0} in these templates is a device name and {1} in XPathDeviceElement is an element
    /// type; the remaining placeholders are filled by the upgrade helper these templates are passed
    /// to.
    /// </summary>
    private const string XPathDeviceName = @"/DeviceConfig/Device[@name=""{0}""]";
    /// <summary>
    /// This path has no device-name filter, so it matches password nodes under every Device node in
    /// the document.
    /// </summary>
    private const string XPathDeviceFolderPassword = @"/DeviceConfig/Device/ElementList/Element[@id=9]/FolderDesign/FolderList/Folder/Password";

    private const string XPathDeviceElement = @"/DeviceConfig/Device[@name=""{0}""]/ElementList/Element[@type=""{1}""]";
    private const string XPathDeviceFunctionButton = @"/DeviceConfig/Device[@name=""{0}""]/ElementList/Element/FunctionButton";
    private const string XPathDevieFunctionButtonList2 = @"/DeviceConfig/Device[@name=""{0}""]/ElementList/Element/FunctionButton/FunctionButtonList2";
    private const string XPathDeviceFunctionButtonListValue = @"/DeviceConfig/Device[@name=""{0}""]/ElementList/Element/FunctionButton/FunctionButtonList/{1}/{2}";
    private const string XPathDeviceFunctionButtonList2Value = @"/DeviceConfig/Device[@name=""{0}""]/ElementList/Element/FunctionButton/FunctionButtonList2/{1}/{2}/Value";
    private const string XPathDeviceFunctionButtonListTransfer = @"/DeviceConfig/Device[@name=""{0}""]/ElementList/Element/FunctionButton/FunctionButtonList/{1}/{2}/@transferValue";
    private const string XPathDeviceFunctionButtonList2Transfer = @"/DeviceConfig/Device[@name=""{0}""]/ElementList/Element/FunctionButton/FunctionButtonList2/{1}/{2}/@transferValue";
    private const string XPathDeviceFolderDesignFolder = @"/DeviceConfig/Device[@name=""{0}""]/ElementList/Element/FolderDesign/FolderList/Folder";
    private const string XPathDeviceFolderDesignFolderVR = @"/DeviceConfig/Device[@name=""{0}""]/ElementList/Element/FolderDesign/FolderList/Folder/VoiceRecognition";

    private const string XPathDataLossPrevention = @"/DeviceConfig/Device[@name=""{0}""]/ElementList/Element[@type=""{1}""]/DataLossPrevention";

    private const string SecurityElementType = "106";

    /// <summary>
    /// Working document; the upgrade helpers receive it by ref, so they may replace it outright.
    /// </summary>
    private XmlData deviceConfigXml;
    /// <summary>
    /// Default document that the upgrade steps copy missing nodes from; it is loaded even when a
    /// separate file is given.
    /// </summary>
    private XmlData defaultDeviceConfigXml;
    private string profileVersion = string.Empty;
    private AppliType appliType;
    /// <summary>
    /// All Device nodes of the loaded document, kept so that GetCfgDvDevice can pick a device by
    /// name after Load.
    /// </summary>
    private XmlNodeList cfgDvDeviceXNodeList;
    
    public string ProfileVersion
    {
      get
      {
        return profileVersion;
      }
      // Only Load, the upgrade steps and LoadProfileVersion change this.
      private set
      {
        this.profileVersion = value;
      }
    }

    public AppliType ApplicationType
    {
      get
      {
        return appliType;
      }
      set
      {
        appliType = value;
      }
    }

    CfgDvDevice cfgDvDevice;
    public CfgDvDevice CfgDvDevice
    {
      get
      {
        return cfgDvDevice;
      }
      set
      {
        cfgDvDevice = value;
      }
    }

    CfgWfAuthor cfgWfAuthor;
    public CfgWfAuthor CfgWfAuthor
    {
      get
      {
        return cfgWfAuthor;
      }
      set
      {
        cfgWfAuthor = value;
      }
    }

    CfgWfWorktype cfgWfWorktype;
    public CfgWfWorktype CfgWfWorktype
    {
      get
      {
        return cfgWfWorktype;
      }
      set
      {
        cfgWfWorktype = value;
      }
    }

    public DeviceConfig()
    {
    }

    /// <summary>
    /// Returns false only if the chosen document cannot be loaded. With no path, the default file
    /// serves as both the working and the default document.
    /// </summary>
    public bool Load(string deviceConfigFilePath = null)
    {
      string defaultDeviceXmlPath = this.GetDefaultDeviceXmlPath();
      defaultDeviceConfigXml = this.GetDeviceConfigXmlData(defaultDeviceXmlPath);
      if (string.IsNullOrEmpty(deviceConfigFilePath))
      {
        deviceConfigXml = defaultDeviceConfigXml;
        if (deviceConfigXml == null)
        {
          return false;
        }
      }
      else
      {
        deviceConfigXml = this.GetDeviceConfigXmlData(deviceConfigFilePath);
        if (deviceConfigXml == null)
        {
          return false;
        }
      }

      // Order matters: Upgrade compares ProfileVersion, so it must be read first, and the sections
      // are built after Upgrade so they come from the upgraded XML.
      this.LoadProfileVersion();
      this.Upgrade();
      this.LoadAppliType();
      this.LoadCfgDvDevice();
      this.LoadCfgWfAuthor();
      this.LoadCfgWfWorktype();

      return true;
    }

    public void Save(string deviceConfigFilePath)
    {
      // GetAppliName gives an empty name for any type other than Dcp, so such a profile is written
      // with type="".
      string appliName = GetAppliName(this.ApplicationType);
      StringBuilder stb = new StringBuilder();
      stb.AppendFormat(ElementRootTop, this.ProfileVersion, appliName);
      // A null section is left out of the output instead of stopping the save.
      if (this.CfgDvDevice == null)
      {
        Assert(MethodBase.GetCurrentMethod(), "this.CfgDvDevice is null.");
      }
      else
      {
        stb.Append(this.CfgDvDevice.XML.OuterXml);
      }
      if (this.CfgWfAuthor == null)
      {
        Assert(MethodBase.GetCurrentMethod(), "this.CfgWfAuthor is null.");
      }
      else
      {
        stb.Append(this.CfgWfAuthor.XML.OuterXml);
      }
      if (this.CfgWfWorktype == null)
      {
        Assert(MethodBase.GetCurrentMethod(), "this.CfgWfWorktype is null.");
      }
      else
      {
        stb.Append(this.CfgWfWorktype.XML.OuterXml);
      }
      stb.Append(ElementRootEnd);

      var document = new XmlDocument();
      // Reparsing the joined string lets the password nodes be found by XPath; LoadXml throws if
      // the pieces do not form well-formed XML.
      document.LoadXml(stb.ToString());

      var nodes = document.SelectNodes(XPathDeviceFolderPassword);
      if (nodes != null)
      {
        foreach (XmlNode node in nodes)
        {
          string result;
          // Empty passwords are skipped; if encryption reports failure the plain text stays in the
          // node.
          if ((!string.IsNullOrEmpty(node.InnerText)) && new Cryptogram().ExecEncrypt(node.InnerText, out result))
          {
            node.InnerText = result;
          }
        }
      }

      var xmlOption = new global::OptionXML.OptionXml(deviceConfigFilePath);
      xmlOption.FileSave(document, global::OptionXML.OptionXml.XMLFileSaveOption.Indent);
    }

    /// <summary>
    /// Parses each stored Device node and stops at the first whose strName equals the target. If
    /// none matches, the property keeps the device chosen earlier, normally the first one from
    /// Load, so that device is returned rather than null.
    /// </summary>
    public CfgDvDevice GetCfgDvDevice(string targetDeviceName)
    {
      if (this.cfgDvDeviceXNodeList == null)
      {
        Assert(MethodBase.GetCurrentMethod(), "this.cfgDvDeviceXNodeList is null.");
        return null;
      }

      foreach (XmlNode node in this.cfgDvDeviceXNodeList)
      {
        var XDoc = this.CreateXmlDocument(node.OuterXml);
        CfgDvDevice cfg = new CfgDvDevice(XDoc);
        if (cfg.strName == targetDeviceName)
        {
          this.CfgDvDevice = cfg;
          break;
        }
      }
      if (this.CfgDvDevice == null)
      {
        Assert(MethodBase.GetCurrentMethod(), "this.CfgDvDevice is null.");
      }
      return this.CfgDvDevice;
    }
    
    public uint Get8DigitVersion()
    {
      return Get8DigitVersion(this.ProfileVersion);
    }

    public static uint Get8DigitVersion(string version)
    {
      string[] versionValues = version.Split('.');
      uint versionNumber = 0;
      uint accumulator = 1;
      for (int index = 3; index >= 0; --index)
      {
        uint versionValue = 0;
        if (index < versionValues.Length)
        {
          // TryParse leaves versionValue at 0 when the text is not a number, for example the
          // single empty part produced by splitting an empty version.
          uint.TryParse(versionValues[index], out versionValue);
        }
        versionNumber += versionValue * accumulator;
        accumulator *= 100;
      }
      return versionNumber;
    }
    
    private void LoadProfileVersion()
    {
      ProfileVersion = this.deviceConfigXml.getValue(XPathVersion);
      if (string.IsNullOrEmpty(ProfileVersion))
      {
        Assert(MethodBase.GetCurrentMethod(), "this.ProfileVersion is null or empty.");
        ProfileVersion = string.Empty;
      }
    }

    private void LoadAppliType()
    {
      string appTypeString = deviceConfigXml.getValue(XPathAppliType);
      // A missing type attribute gives Unknown; GetAppliType maps a non-empty name.
      if (string.IsNullOrWhiteSpace(appTypeString))
      {
        Assert(MethodBase.GetCurrentMethod(), "appTypeString is null or white space.");
        ApplicationType = AppliType.Unknown;
        return;
      }
      ApplicationType = GetAppliType(appTypeString);
    }

    private void LoadCfgWfAuthor()
    {
      // An absent Author node leaves the section null, and Save then omits it.
      var xmlNode = deviceConfigXml.getXmlNode(XPathAuthor);
      if (xmlNode == null)
      {
        Assert(MethodBase.GetCurrentMethod(), "xmlNode is null.");
        this.CfgWfAuthor = null;
        return;
      }
      // The node is copied into its own document so the section object does not share nodes with
      // the working document.
      var xmlDoc = this.CreateXmlDocument(xmlNode.OuterXml);
      this.CfgWfAuthor = new CfgWfAuthor(xmlDoc);
      if (this.CfgWfAuthor == null)
      {
        Assert(MethodBase.GetCurrentMethod(), "this.CfgWfAuthor is null.");
      }
    }

    private void LoadCfgWfWorktype()
    {
      var xmlNode = deviceConfigXml.getXmlNode(XPathWorktype);
      if (xmlNode == null)
      {
        Assert(MethodBase.GetCurrentMethod(), "xmlNode is null.");
        this.CfgWfWorktype = null;
        return;
      }
      var xmlDoc = this.CreateXmlDocument(xmlNode.OuterXml);
      this.CfgWfWorktype = new CfgWfWorktype(xmlDoc);
      if (this.CfgWfWorktype == null)
      {
        Assert(MethodBase.GetCurrentMethod(), "this.CfgWfWorktype is null.");
      }
    }

    private void LoadCfgDvDevice()
    {
      this.cfgDvDeviceXNodeList = this.deviceConfigXml.getXmlNodes(XPathDevice);
      if (this.cfgDvDeviceXNodeList == null || this.cfgDvDeviceXNodeList.Count == 0)
      {
        Assert(MethodBase.GetCurrentMethod(), "this.cfgDvDeviceXNodeList is null.");
        this.CfgDvDevice = null;
        return;
      }
      // Only the first Device node becomes CfgDvDevice. An empty node list takes the null
      // branch as well.
      var xmlDoc = this.CreateXmlDocument(this.cfgDvDeviceXNodeList[0].OuterXml);
      this.CfgDvDevice = new CfgDvDevice(xmlDoc);
      if (this.CfgDvDevice == null)
      {
        Assert(MethodBase.GetCurrentMethod(), "this.CfgDvDevice is null.");
      }
    }

    private XmlDocument CreateXmlDocument(string outerXml)
    {
      var xmlDocument = new XmlDocument();
      xmlDocument.LoadXml(outerXml);
      return xmlDocument;
    }

    private string GetDcpInstallFolderPath()
    {
      // Returns empty if the key or the Path value is missing; the cast to string throws if the
      // value holds another type.
      RegistryKey regInstallKey = Registry.LocalMachine.OpenSubKey(DcpInstallPathKey);
      if (regInstallKey == null)
      {
        Assert(MethodBase.GetCurrentMethod(), "regInstallKey is null.");
        return string.Empty;
      }
      string installFolderPath = (string)regInstallKey.GetValue(DcpInstallPathName);
      if (string.IsNullOrEmpty(installFolderPath))
      {
        Assert(MethodBase.GetCurrentMethod(), "installFolderPath is null or empty.");
        return string.Empty;
      }
      return installFolderPath;
    }

    /// <summary>
    /// An empty result makes GetDeviceConfigXmlData return null, so Load fails when no file path is
    /// given.
    /// </summary>
    private string GetDefaultDeviceXmlPath()
    {
      string installFolderPath = this.GetDcpInstallFolderPath();
      if (string.IsNullOrEmpty(installFolderPath))
      {
        Assert(MethodBase.GetCurrentMethod(), "installFolderPath is null or empty.");
        return string.Empty;
      }
      string defaultDeviceXmlPath = Path.Combine(installFolderPath, DefaultDeviceXmlFileName);
      if (string.IsNullOrEmpty(defaultDeviceXmlPath))
      {
        Assert(MethodBase.GetCurrentMethod(), "defaultDeviceXmlPath is null or empty.");
        return string.Empty;
      }
      return defaultDeviceXmlPath;
    }

    /// <summary>
    /// Returns null for a blank path, a missing file, or a load that OptionXml reports as failed.
    /// </summary>
    private XmlData GetDeviceConfigXmlData(string deviceXmlPath)
    {
      if (string.IsNullOrWhiteSpace(deviceXmlPath))
      {
        Assert(MethodBase.GetCurrentMethod(), "deviceXmlPath is null or  white space.");
        return null;
      }
      if (!File.Exists(deviceXmlPath))
      {
        Assert(MethodBase.GetCurrentMethod(), "deviceXmlPath is not exist. deviceXmlPath=[{0}]", deviceXmlPath);
        return null;
      }
      var xmlOption = new global::OptionXML.OptionXml(deviceXmlPath);
      XmlDocument xmlDoc;
      if (!xmlOption.FileLoad(out xmlDoc))
      {
        Assert(MethodBase.GetCurrentMethod(), "xmlOption.FileLoad(out xmlDoc) is false.");
        return null;
      }
      var xmlData = new XmlData(xmlDoc);
      if (xmlData == null)
      {
        Assert(MethodBase.GetCurrentMethod(), "xmlData is null.");
      }
      return xmlData;
    }

    /// <summary>
    /// Only the exact, case-sensitive name "DCP" maps to Dcp; everything else, IsisForWF included,
    /// becomes Unknown.
    /// </summary>
    private AppliType GetAppliType(string appliName)
    {
      AppliType appliType = AppliType.Unknown;
      if (appliName == DeviceConfig.AppliNameDcp)
      {
        appliType = AppliType.Dcp;
      }
      else
      {
        appliType = AppliType.Unknown;
        Assert(MethodBase.GetCurrentMethod(), "appTypeString is nuknown. appTypeString=[{0}]", appliName);
      }
      return appliType;
    }

    private string GetAppliName(AppliType appliType)
    {
      string appliName = string.Empty;
      if (appliType == AppliType.Dcp)
      {
        appliName = DeviceConfig.AppliNameDcp;
      }
      else
      {
        appliName = string.Empty;
        Assert(MethodBase.GetCurrentMethod(), "appliType is nuknown. appliType=[{0}]", appliType.ToString());
      }
      return appliName;
    }

    private void Upgrade()
    {
      var version600 = Get8DigitVersion(DeviceConfig.Version_6_0_0_0);
      var version620 = Get8DigitVersion(DeviceConfig.Version_6_2_0_0);
      var version630 = Get8DigitVersion(DeviceConfig.Version_6_3_0_0);

      for (;;)
      {
        var versionNumber = this.Get8DigitVersion();
        if (versionNumber < version600)
        {
          Assert(MethodBase.GetCurrentMethod(), "versionNumber < version_6_0_0_0. versionNumber=[{0}]", versionNumber.ToString());
          break;
        }
        if (versionNumber >= version600 && versionNumber < version620)
        {
          if (!Update_6_0_0_0_to_6_2_0_0())
          {
            break;
          }
        }
        else if (versionNumber >= version620 && versionNumber < version630)
        {
          if (!Update_6_2_0_0_to_6_3_0_0())
          {
            break;
          }
        }
        else
        {
          break;
        }
      }
    }

    private bool Update_6_0_0_0_to_6_2_0_0()
    {
      var result0 = IOptionManager.UpdateConfigFile_6_1_0_0forDVFunctionButtonList(ref this.deviceConfigXml,
                                                                     this.defaultDeviceConfigXml,
                                                                     DeviceConfig.XPathDevieFunctionButtonList2,
                                                                     DeviceConfig.XPathDeviceFunctionButton,
                                                                     DeviceConfig.XPathDeviceFunctionButtonListValue,
                                                                     DeviceConfig.XPathDeviceFunctionButtonList2Value,
                                                                     DeviceConfig.XPathDeviceFunctionButtonListTransfer,
                                                                     DeviceConfig.XPathDeviceFunctionButtonList2Transfer,
                                                                     true);
      if (result0 != Return.retSuccess)
      {
        Assert(MethodBase.GetCurrentMethod(), "IOptionManager.UpdateConfigFile_6_1_0_0forDVFunctionButtonList() Return=[{0}]", result0.ToString());
        return false;
      }

      var result1 = IOptionManager.UpdateConfigFile_6_1_0_0forDVFolderVoiceRecognition(ref this.deviceConfigXml,
                                                                     this.defaultDeviceConfigXml,
                                                                     DeviceConfig.XPathDeviceFolderDesignFolderVR,
                                                                     DeviceConfig.XPathDeviceFolderDesignFolder,
                                                                     true);
      if (result1 != Return.retSuccess)
      {
        Assert(MethodBase.GetCurrentMethod(), "IOptionManager.UpdateConfigFile_6_1_0_0forDVFolderVoiceRecognition() Return=[{0}]", result1.ToString());
        return false;
      }

      this.ProfileVersion = DeviceConfig.Version_6_2_0_0;
      return true;
    }

    private bool Update_6_2_0_0_to_6_3_0_0()
    {
      var result = this.AppendDataLossPreventionNode(ref this.deviceConfigXml, this.defaultDeviceConfigXml);
      if (result != Return.retSuccess)
      {
        Assert(MethodBase.GetCurrentMethod(), "this.AppendDataLossPreventionNode() Return=[{0}]", result.ToString());
        return false;
      }

      this.ProfileVersion = DeviceConfig.Version_6_3_0_0;
      return true;
    }

    /// <summary>
    /// Tries the listed model names in order and appends the node only for the first one present in
    /// the working document. If none is present nothing changes, yet success is still returned, so
    /// the profile is marked 6.3.0.0. The result reflects only whether an exception was thrown.
    /// </summary>
    private Return AppendDataLossPreventionNode(ref XmlData currentConfigXml, XmlData defaultConfigXml)
    {
      try
      {
        string[] modelList = {"DS-7000", "DS-3500", "DS-5500"};
        foreach(string model in modelList)
        {
          string XPathDeviceName = string.Format(DeviceConfig.XPathDeviceName, model);
        
          if (currentConfigXml.getXmlNode(XPathDeviceName) != null)
          {
            this.AppendDataLossPreventionNode(ref currentConfigXml, defaultConfigXml, model);
            break;
          }
        }
        return Return.retSuccess;
      }
      catch (Exception)
      {
        return Return.retError;
      }
    }

    private Return AppendDataLossPreventionNode(ref XmlData currentConfigXml, XmlData defaultConfigXml, string device)
    {
      // Targets the Element of type SecurityElementType under the named device as the parent for
      // the DataLossPrevention node taken from the default document.
      string XPathDeviceElement = string.Format(DeviceConfig.XPathDeviceElement, device, DeviceConfig.SecurityElementType);

      return IOptionManager.AppendNode(string.Format(DeviceConfig.XPathDataLossPrevention, device, DeviceConfig.SecurityElementType), XPathDeviceElement, ref currentConfigXml, defaultConfigXml);
    }

    /// <summary>
    /// Both overloads have empty bodies, so each call records nothing and control goes on to the
    /// caller's own fallback.
    /// </summary>
    private static void Assert(MethodBase method, string message)
    {
    }

    private static void Assert(MethodBase method, string message, params object[] args)
    {
    }

    /// <summary>
    /// Produces "DeclaringType.Method" from the reflected method.
    /// </summary>
    private static string GetMethodName(MethodBase method)
    {
      return method.DeclaringType.Name + "." + method.Name;
    }
  }
}
