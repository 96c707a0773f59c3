/*
 * Holds, for one grid row, the work item it shows and the row's display state: a reverse flag,
 * priority, process and status. The work item sits in one field that four properties share. Each
 * typed getter returns that item only when it is of the requested type. Each setter replaces the
 * item seen through all four.
 */
using System.Windows.Forms;

using Controls = System.Windows.Forms.Control;


namespace DSS.GUIControlLib
{
    public class DSSDataGridViewRow : SelsaTro.RenteTecRow
    {
        /// <summary>
        /// Left unassigned by the constructor, so it stays null until Folder is set.
        /// </summary>
        FolderLib.FolderReference folder;
        /// <summary>
        /// Single store behind WorkItem, Dictation, Document and Log; assigning through any of them
        /// overwrites it for the others.
        /// </summary>
        DictationLib.WorkItemProperties workItem;

        bool reverse;
        DssFormat.DssPriorityStatus priorityStatus;
        DictationProcess process;
        DictationStatus status;

        /// <summary>
        /// A new row starts with no item, no priority, and Unknown process and status.
        /// </summary>
        public DSSDataGridViewRow()
            : base()
        {
            workItem = null;
            reverse = false;
            priorityStatus = DssFormat.DssPriorityStatus.PRIORITY_NONE;
            process = DictationProcess.Unknown;
            status = DictationStatus.Unknown;
        }
        public bool Reverse
        {
            get
            {
                return reverse;
            }
            set
            {
                reverse = value;
            }
        }
        public FolderLib.FolderReference Folder
        {
            get
            {
                return folder;
            }
            set
            {
                folder = value;
            }
        }

        public DictationLib.WorkItemProperties WorkItem
        {
            get
            {
                return workItem;
            }
            set
            {
                workItem = value;
            }
        }
        /// <summary>
        /// The getter uses as, so it yields null when the stored item is not a DictationReference,
        /// for example right after Document was set to a plain DocumentReference.
        /// </summary>
        public DictationLib.DictationReference Dictation
        {
            get
            {
                return workItem as DictationLib.DictationReference;
            }
            set
            {
                workItem = value;
            }
        }
        /// <summary>
        /// Same pattern: null unless the current item is a DocumentReference.
        /// </summary>
        public DictationLib.DocumentReference Document
        {
            get
            {
                return workItem as DictationLib.DocumentReference;
            }
            set
            {
                workItem = value;
            }
        }
        /// <summary>
        /// Same pattern: null unless the current item is a LogReference.
        /// </summary>
        public DictationLib.LogReference Log
        {
            get
            {
                return workItem as DictationLib.LogReference;
            }
            set
            {
                workItem = value;
            }
        }

        public DssFormat.DssPriorityStatus Priority
        {
            get
            {
                return priorityStatus;
            }
            set
            {
                priorityStatus = value;
            }
        }
        public DictationProcess Process
        {
            get
            {
                return process;
            }
            set
            {
                process = value;
            }
        }
        public DictationStatus Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
            }
        }
    }
}
