using DSS.DictationXMLLib;

namespace DSS.DictationLib
{
    /// <summary>
    /// class of information that is on WorkItem and is changed
    /// </summary>
    public class ChangedWorkItemProperties
    {
        /// <summary>
        /// WorkItemProperties's property kind
        /// </summary>
        public enum ChangeItemKinds
        {
            /// <summary>
            /// FileName item
            /// </summary>
            FileName = 0,
            /// <summary>
            /// Priority item
            /// </summary>
            PriorityLevel,
            /// <summary>
            /// PriorityStatus item
            /// </summary>
            PriorityStatus,
            /// <summary>
            /// WorkTypeID item
            /// </summary>
            WorkTypeID,
            /// <summary>
            /// Process
            /// </summary>
            Process,
            /// <summary>
            /// Values continue in order from FileName = 0, so reordering the members renumbers
            /// every stored value.
            /// </summary>
            Status,
            IndexMark,
            AuthorID,
            TypistID,
            Notes
        }


        /// <summary>
        /// add change item kinds
        /// </summary>
        /// <param name="addKind">kind to add</param>
        public void AddChangeItemKinds(ChangeItemKinds addKind)
        {
        }

        /// <summary>
        /// remove change item kinds
        /// </summary>
        /// <param name="addKind">kind to remove</param>
        public void RemoveChangeItemKinds(ChangeItemKinds addKind)
        {
        }
    }
}
