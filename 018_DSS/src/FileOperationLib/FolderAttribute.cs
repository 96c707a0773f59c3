/*
 * Keeps per-folder flags for folder type, encryption, ownership and whether an attribute file
 * exists. Encryption and Ownership can be inherited. A folder that has a parent but no attribute
 * file of its own reads them from the parent, and a FolderAttribute parent applies the same rule
 * again, up the chain. Setters always store locally, so a value set on an inheriting folder stays
 * hidden until AttributeFileExist becomes true. One static ModuleType is shared by every instance.
 */
namespace DSS.FileOperationLib
{
    class FolderAttribute : IFolderAttribute
    {
        /// <summary>
        /// Static, so setting ModuleType on the class affects every FolderAttribute at once.
        /// </summary>
        private static ModuleType moduleType = ModuleType.ModuleUnknow;
        public static ModuleType ModuleType
        {
            set { moduleType = value; }
            get { return moduleType; }
        }
        private IFolderAttribute parent = null;        
        private FolderType folderType = FolderType.Unknown;
        private bool exist = false;
        private bool encryption = false;
        private bool ownership = false;

        public FolderAttribute()
        {
        }
        public FolderAttribute(IFolderAttribute parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// The parent reference is shared, not cloned, so the copy keeps inheriting from the same
        /// parent object.
        /// </summary>
        public IFolderAttribute Clone()
        {
            FolderAttribute atb = new FolderAttribute();
            atb.parent = this.parent;
            atb.folderType = this.folderType;
            atb.exist = this.exist;
            atb.encryption = this.encryption;
            atb.ownership = this.ownership;

            return atb;
        }

        #region IFolderAtttribute
        public IFolderAttribute Parent 
        {
            get { return parent; }
            set { parent = value; }
        }
        public FolderType FolderType 
        {
            get { return folderType; }
            set { folderType = value; }
        }
        public bool Encryption 
        {
            get
            {
                bool encrypted = false;
                // Reads the parent's effective value, not its own field.
                if (UseParentAttribute())
                {
                    encrypted = parent.Encryption;
                }
                else
                {
                    encrypted = encryption;
                }
                return encrypted;
            }
            set { encryption = value; }
        }
        public bool Ownership
        {
            get
            {
                bool owned = false;
                if (UseParentAttribute())
                {
                    owned = parent.Ownership;
                }
                else
                {
                    owned = ownership;
                }
                return owned;
            }
            set { ownership = value; }
        }   
        /// <summary>
        /// Changing this switches Encryption and Ownership between the local fields and the parent.
        /// </summary>
        public bool AttributeFileExist 
        {
            get { return exist; }
            set { exist = value; }
        }
        #endregion

        /// <summary>
        /// Parent set and exist false gives the parent's value. Exist true, or no parent, gives the
        /// local field.
        /// </summary>
        private bool UseParentAttribute()
        {
            bool useParent = false;
            if ( null != parent && !exist)
            {
                useParent = true;
            }
            return useParent;
        }
    }
}
