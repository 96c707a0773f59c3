/*
 * Base for the folder attribute settings: a lock flag and an enabled flag, both false unless a
 * constructor sets them.
 */
namespace DSS.FileOperationLib.FolderAttributes
{
    public class AttrbuteStatus
    {
        protected bool locked;  //  ロックされたか否か
        protected bool enabled; //  使用可能か否か

        /// <summary>
        /// The constructors are protected, so only subclasses can create instances.
        /// </summary>
        protected AttrbuteStatus()
        {
        }

        protected AttrbuteStatus(bool locked, bool enabled)
        {
            this.locked = locked;
            this.enabled = enabled;
        }

        /// <summary>
        /// The copy constructor dereferences src, so passing null throws.
        /// </summary>
        protected AttrbuteStatus(AttrbuteStatus src)
        {
            this.locked  = src.Locked;
            this.enabled = src.Enabled;
        }


        public bool Locked { get { return this.locked; } set { this.locked = value; } }

        public bool Enabled { get { return this.enabled; } set { this.enabled = value; } }
    }
}
