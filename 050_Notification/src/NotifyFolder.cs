namespace Notification
{
    /// <summary>
    /// NotifyFolder
    /// フォルダの値を保持する
    /// </summary>
    class NotifyFolder
    {
        //フォルダ名
        private string name = "";
        //フォルダのパス
        private string path = "";


        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="name">フォルダ名</param>
        /// <param name="path">フォルダのパス</param>
        internal NotifyFolder(string name, string path)
        {
            // Both values are stored as given; null is not replaced, so Name and Path can return
            // null even though the fields start as empty strings.
            this.name = name;
            this.path = path;
        }


        /// <summary>
        /// フォルダ名
        /// </summary>
        internal string Name
        {
            // Read-only: a folder's name and path never change after construction.
            get { return this.name; }
        }


        /// <summary>
        /// フォルダのパス
        /// </summary>
        internal string Path 
        {
            get { return this.path; }
        }
    }
}
