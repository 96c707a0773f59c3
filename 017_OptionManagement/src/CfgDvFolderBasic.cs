namespace OptionManagement
{
    /// <summary>
    /// One folder name of the basic settings of a recorder (Element/FolderNameList/FolderName)
    /// </summary>
    public class CfgDvFolderBasic
    {
        /// <summary>Folder name</summary>
        public string strFolderName { get; set; }

        /// <summary>Transfer of the folder name</summary>
        public uint uiFolderNameTransferValue { get; set; }
    }
}
