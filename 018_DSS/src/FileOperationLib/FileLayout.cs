using System.Xml;

namespace DSS.FileOperationLib
{
    /// <summary>
    /// A module's work folder layout, read from the XML FileLayoutFactory gives.
    /// </summary>
    internal sealed class FileLayout
    {
        private readonly string rootPath;

        private FileLayout(string rootPath)
        {
            this.rootPath = rootPath;
        }

        internal static FileLayout CreateInstance(XmlDocument layout)
        {
            return new FileLayout(layout.DocumentElement.GetAttribute("RootPath"));
        }

        /// <summary>
        /// The root of the work folders.
        /// </summary>
        internal string RootPath
        {
            get { return rootPath; }
        }
    }
}
