using System.Xml;
using DSS.FolderLib;

namespace DSS.FileOperationLib
{
    /// <summary>
    /// The layouts of the modules' work folders, as XML: the root of the folder tree that this
    /// process's file operation keeps for its module.
    /// </summary>
    internal sealed class FileLayoutFactory
    {
        private static readonly FileLayoutFactory instance = new FileLayoutFactory();

        private FileLayoutFactory()
        {
        }

        internal static FileLayoutFactory Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The layout of the module's work folders; null when this process does not keep that
        /// module's folders.
        /// </summary>
        internal XmlDocument GetLayout(OptionManagement.ModuleType moduleType)
        {
            FileOperation fileOperation = FileOperation.Instance;
            if (fileOperation == null || fileOperation.Processor == null || fileOperation.Processor.MyOptionmanager == null || fileOperation.Processor.MyOptionmanager.GetModuleType() != moduleType)
            {
                return null;
            }
            Folder root = fileOperation.Processor.GetFolderFromType(FolderType.PCRoot);
            if (root == null)
            {
                return null;
            }
            XmlDocument layout = new XmlDocument();
            XmlElement element = layout.CreateElement("FileLayout");
            element.SetAttribute("Module", moduleType.ToString());
            element.SetAttribute("RootPath", root.TargetPath);
            layout.AppendChild(element);
            return layout;
        }
    }
}
