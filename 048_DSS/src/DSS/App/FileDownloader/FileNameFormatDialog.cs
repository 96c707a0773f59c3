/*============================================================================*/
/*! FileNameFormatDialog.cs

-# File name format dialog
*/
/*============================================================================*/
using System;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using System.Threading;
using System.Collections.Generic;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// Modal dialog that edits an ordered list of rename parts and the separator that joins them.
    /// The constructor fills the list view from the given list sorted by Priority and preselects
    /// the given separator. Checkboxes, the move buttons and the combo box each rebuild the
    /// read-only preview. OK copies the view order into FormatList and the combo choice into
    /// SelectedSeparator, while Cancel reassigns neither property.
    /// </summary>
    public class FileNameFormatDialog : Form
    {
        private System.ComponentModel.IContainer components;
        private Label descriptionLabel;
        private Label previewLabel;
        private ComboBox separatorComboBox;
        private Label separatorLabel;
        private Button moveDownButton;
        private Button moveUpButton;
        private Button okButton;
        private Button cancelButton;
        private ListView formatItemListView;
        private TextBox previewTextBox;

        /// <summary>
        /// Result list of the dialog. Until OK it is the caller's own list object, which
        /// UpdateListView sorts in place during construction; OK replaces it with a new list read
        /// from the view in display order.
        /// </summary>
        public List<ConfigBase.RenameFormatInfo> FormatList { get; private set; }
        /// <summary>
        /// Holds the constructor argument until OK stores the combo box choice here.
        /// </summary>
        public ConfigBase.RenameSeparator SelectedSeparator { get;private set; }

        /// <summary>
        /// Display name for each RenameFormat, filled by InitializeRenameFormatTable.
        /// UpdateListView uses it as each row's text, which is also what the preview joins.
        /// </summary>
        private Dictionary<ConfigBase.RenameFormat, string> renameFormatTable = new Dictionary<ConfigBase.RenameFormat, string>();
        /// <summary>
        /// Maps a separator to its combo box index, so the constructor can preselect the incoming
        /// separator.
        /// </summary>
        private Dictionary<ConfigBase.RenameSeparator, int> renameSeparatorToIndexTable = new Dictionary<ConfigBase.RenameSeparator, int>();
        /// <summary>
        /// Reverse of renameSeparatorToIndexTable, used to turn the combo box SelectedIndex back
        /// into a separator; both tables and the combo items are built in the same order, indices 0
        /// to 4.
        /// </summary>
        private Dictionary<int, ConfigBase.RenameSeparator> indexToRenameSeparatorTable = new Dictionary<int, ConfigBase.RenameSeparator>();

        /*========================================================================*/
        /*! Constructor

        -# Set Format List
        */
        public FileNameFormatDialog(List<ConfigBase.RenameFormatInfo> formatList, ConfigBase.RenameSeparator separator)
        {
            // The matching "OUT" entry is written only if construction finishes without throwing.
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");
            // The controls must exist before the glossary texts below are assigned to them.
            InitializeComponent();

            // Set format list
            this.FormatList = formatList;
            
            // Set selected saparator
            this.SelectedSeparator = separator;

            // Initialize Glossary
            this.Text = Glossary.GetString((int)StringTable.GLOSSARY_FILENAME_FORMAT_DLGTITLE); ;
            this.descriptionLabel.Text = Glossary.GetString((int)StringTable.GLOSSARY_FILENAME_FORMAT_DESCRIPTIONLABEL_TEXT);
            string previewString = Glossary.GetString(new int[] { (int)StringTable.GLOSSARY_FILENAME_FORMAT_PREVIEW_TEXT,
                                                                            (int)StringTable.COLON_SYMBOL });
            this.previewLabel.Text = previewString;
            // Left empty here; the first preview text appears when StructSeparatorComboBox sets
            // the combo selection at the end of the constructor, which raises
            // SelectedIndexChanged.
            this.previewTextBox.Text = string.Empty;
            string separatorString = Glossary.GetString(new int[] { (int)StringTable.SUFFIX_OF_RENAME_SEPARATOR,
                                                                              (int)StringTable.COLON_SYMBOL });
            this.separatorLabel.Text = separatorString;
            this.moveDownButton.Text = Glossary.GetString((int)StringTable.GLOSSARY_MOVEDOWN_BUTTON_TEXT);
            this.moveUpButton.Text = Glossary.GetString((int)StringTable.GLOSSARY_MOVEUP_BUTTON_TEXT);
            this.okButton.Text = Glossary.GetString((int)StringTable.OK_BTN_STRING);
            this.cancelButton.Text = Glossary.GetString((int)StringTable.CANCEL_BTN_STRING);

            // Initialize rename format table
            InitializeRenameFormatTable();

            // Update Items of formatItemListView
            UpdateListView(formatList);
            
            // Struct Separator Combobox
            StructSeparatorComboBox(separator);

            // The three setup calls above must keep their order: the format table supplies row
            // names to UpdateListView, and the filled list view is what the preview reads when
            // StructSeparatorComboBox changes the combo selection.
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
        }
        /*- Constructor end ------------------------------------------------------*/

        /*========================================================================*/
        /*! Struct comboBox SeparatorComboBox

        */
        private void StructSeparatorComboBox(ConfigBase.RenameSeparator separator)
        {
            // Clear Element of Combobox
            this.renameSeparatorToIndexTable.Clear();
            // Both tables are cleared first because Dictionary.Add throws ArgumentException on a
            // duplicate key.
            this.indexToRenameSeparatorTable.Clear();

            // None
            string separatorName = " [" + Glossary.GetString((int)StringTable.NONE_OF_RENAME_SEPARATOR) + "]";
            // Each separator is added to the combo box and to both tables under the same index, so
            // index i always means the same separator in both directions. The display text begins
            // with the separator character itself, a blank for None and Space, followed by its
            // glossary name in brackets.
            this.separatorComboBox.Items.Add(separatorName);
            renameSeparatorToIndexTable.Add(ConfigBase.RenameSeparator.None, 0);
            indexToRenameSeparatorTable.Add(0, ConfigBase.RenameSeparator.None);

            // Space
            separatorName = " [" + Glossary.GetString((int)StringTable.SPACE_OF_RENAME_SEPARATOR) + "]";
            this.separatorComboBox.Items.Add(separatorName);
            renameSeparatorToIndexTable.Add(ConfigBase.RenameSeparator.Space, 1);
            indexToRenameSeparatorTable.Add(1, ConfigBase.RenameSeparator.Space);

            // HyPhen
            separatorName = "-[" + Glossary.GetString((int)StringTable.HIPHEN_OF_RENAME_SEPARATOR) + "]";
            this.separatorComboBox.Items.Add(separatorName);
            renameSeparatorToIndexTable.Add(ConfigBase.RenameSeparator.Hyphen, 2);
            indexToRenameSeparatorTable.Add(2, ConfigBase.RenameSeparator.Hyphen);

            // Period
            separatorName = ".[" + Glossary.GetString((int)StringTable.PERIOD_OF_RENAME_SEPARATOR) + "]";
            this.separatorComboBox.Items.Add(separatorName);
            renameSeparatorToIndexTable.Add(ConfigBase.RenameSeparator.Period, 3);
            indexToRenameSeparatorTable.Add(3, ConfigBase.RenameSeparator.Period);

            // Under bar
            separatorName = "_[" + Glossary.GetString((int)StringTable.UNDERSCORE_OF_RENAME_SEPARATOR) + "]";
            this.separatorComboBox.Items.Add(separatorName);
            renameSeparatorToIndexTable.Add(ConfigBase.RenameSeparator.Underscore, 4);
            indexToRenameSeparatorTable.Add(4, ConfigBase.RenameSeparator.Underscore);

            // Throws KeyNotFoundException for a separator outside the five added above, and that
            // exception leaves the constructor uncaught. Setting SelectedIndex raises
            // separatorComboBox_SelectedIndexChanged, so both tables must already be complete
            // here.
            separatorComboBox.SelectedIndex = renameSeparatorToIndexTable[separator];
        }
        /*- Struct comboBox SeparatorComboBox end --------------------------------*/

        /*========================================================================*/
        /*! Update formatListView

         -# Update rename format Listview
        */
        private void UpdateListView(List<ConfigBase.RenameFormatInfo> formatList)
        {
            // ソートを行いListViewに反映
            formatList.Sort((ConfigBase.RenameFormatInfo x, ConfigBase.RenameFormatInfo y) => { return x.Priority.CompareTo(y.Priority); });
            // The list passed in is sorted in place by ascending Priority, so the caller's list
            // changes order too. List.Sort is not stable, so items with equal Priority may land in
            // either order. The view is then rebuilt from scratch, which drops the current
            // selection.
            formatItemListView.Items.Clear();
            foreach (ConfigBase.RenameFormatInfo info in formatList)
            {
                ConfigBase.RenameFormatInfo formatInfo = info;
                // An exception while building one row is logged and only that row is skipped, so
                // the rest of the list still appears.
                try
                {
                    string formatName;
                    // For an unknown format, TryGetValue leaves formatName null; the error is
                    // logged and the row is still added with that name.
                    if (!renameFormatTable.TryGetValue(formatInfo.Format, out formatName))
                    {
                        DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Unknown Format Item. Format=[{0}]", formatInfo.Format.ToString());
                    }
                    FormatItemListViewItem formatItemListViewItem = new FormatItemListViewItem(formatInfo, formatName);
                    formatItemListView.Items.Add(formatItemListViewItem);
                }
                catch (Exception ex)
                {
                    DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                }
            }
        }
        /*- update ListView end --------------------------------------------------*/

        /*========================================================================*/
        /*! Rename form table

        */
        private void InitializeRenameFormatTable()
        {
                // Clearing first lets the table be rebuilt without Add throwing on existing keys.
                // A RenameFormat value with no entry here is logged as unknown by UpdateListView.
                this.renameFormatTable.Clear();
                this.renameFormatTable.Add(ConfigBase.RenameFormat.FileName, Glossary.GetString((int)StringTable.GLOSSARY_FILENAME));
                this.renameFormatTable.Add(ConfigBase.RenameFormat.AuthorID, Glossary.GetString((int)StringTable.AUTHORID_STRING));
                this.renameFormatTable.Add(ConfigBase.RenameFormat.WorktypeID, Glossary.GetString((int)StringTable.WORDTYPEID_STRING));
                this.renameFormatTable.Add(ConfigBase.RenameFormat.JobNumber, Glossary.GetString((int)StringTable.JOB_NUMBER_STRING));
                this.renameFormatTable.Add(ConfigBase.RenameFormat.Priority, Glossary.GetString((int)StringTable.GLOSSARY_RENAME_PRIORITY));
                this.renameFormatTable.Add(ConfigBase.RenameFormat.PriorityLevel, Glossary.GetString((int)StringTable.GLOSSARY_RENAME_PRIORITYLEVEL));
                this.renameFormatTable.Add(ConfigBase.RenameFormat.CreatedDate, Glossary.GetString((int)StringTable.GLOSSARY_RENAME_CREATEDDATE));
                this.renameFormatTable.Add(ConfigBase.RenameFormat.CompletedDate, Glossary.GetString((int)StringTable.GLOSSARY_RENAME_COMPLETEDDATE));
                this.renameFormatTable.Add(ConfigBase.RenameFormat.DownloadedDate, Glossary.GetString((int)StringTable.GLOSSARY_RENAME_DOWNLOADEDDATE));
                this.renameFormatTable.Add(ConfigBase.RenameFormat.OptionItem1, Glossary.GetString((int)StringTable.GLOSSARY_RENAME_OPTIONITEM1));
                this.renameFormatTable.Add(ConfigBase.RenameFormat.OptionItem2, Glossary.GetString((int)StringTable.GLOSSARY_RENAME_OPTIONITEM2));
                this.renameFormatTable.Add(ConfigBase.RenameFormat.OptionItem3, Glossary.GetString((int)StringTable.GLOSSARY_RENAME_OPTIONITEM3));
                this.renameFormatTable.Add(ConfigBase.RenameFormat.OptionItem4, Glossary.GetString((int)StringTable.GLOSSARY_RENAME_OPTIONITEM4));
                this.renameFormatTable.Add(ConfigBase.RenameFormat.OptionItem5, Glossary.GetString((int)StringTable.GLOSSARY_RENAME_OPTIONITEM5));
                this.renameFormatTable.Add(ConfigBase.RenameFormat.OptionItem6, Glossary.GetString((int)StringTable.GLOSSARY_RENAME_OPTIONITEM6));
                this.renameFormatTable.Add(ConfigBase.RenameFormat.OptionItem7, Glossary.GetString((int)StringTable.GLOSSARY_RENAME_OPTIONITEM7));
                this.renameFormatTable.Add(ConfigBase.RenameFormat.OptionItem8, Glossary.GetString((int)StringTable.GLOSSARY_RENAME_OPTIONITEM8));
                this.renameFormatTable.Add(ConfigBase.RenameFormat.OptionItem9, Glossary.GetString((int)StringTable.GLOSSARY_RENAME_OPTIONITEM9));
                this.renameFormatTable.Add(ConfigBase.RenameFormat.OptionItem10, Glossary.GetString((int)StringTable.GLOSSARY_RENAME_OPTIONITEM10));
                this.renameFormatTable.Add(ConfigBase.RenameFormat.Comment, Glossary.GetString((int)StringTable.GLOSSARY_COMMENT));
        }
        /*- Rename form table end ------------------------------------------------*/

        /*========================================================================*/
        /*! Get format list from listview

        */
        private List<ConfigBase.RenameFormatInfo> GetFormatItemListFromListView()
        {
            // Builds a new list in current display order, which after UpdateListView is ascending
            // Priority order. Each entry is the FormatInfo held by its row, including Enables as
            // last set through that row.
            List<ConfigBase.RenameFormatInfo> formatList = new List<ConfigBase.RenameFormatInfo>();
            foreach (FormatItemListViewItem listViewItem in formatItemListView.Items)
            {
                formatList.Add(listViewItem.FormatInfo);
            }

            return formatList;
        }
        /*- Get format list end --------------------------------------------------*/

        /*========================================================================*/
        /*! Get separator from combobox

        */
        private ConfigBase.RenameSeparator GetRenameSeparatorFromComboBox()
        {
            // Throws KeyNotFoundException if SelectedIndex is -1. The constructor always selects
            // an entry, and the DropDownList style gives the user no way to clear it.
            return indexToRenameSeparatorTable[this.separatorComboBox.SelectedIndex];
        }
        /*- Get separator end ----------------------------------------------------*/

        /*========================================================================*/
        /*! Get preview file name

        */
        private string GetPreviewFileName()
        {
            // Get selected separator
            ConfigBase.RenameSeparator selectedSeparator = this.GetRenameSeparatorFromComboBox();

            // Get separator from enum
            string separator = string.Empty;
            // Maps the enum to the literal joining character; None joins the parts with an empty
            // string.
            switch (selectedSeparator)
            {
                case ConfigBase.RenameSeparator.None:
                    separator = "";
                    break;

                case ConfigBase.RenameSeparator.Space:
                    separator = " ";
                    break;

                case ConfigBase.RenameSeparator.Hyphen:
                    separator = "-";
                    break;

                case ConfigBase.RenameSeparator.Period:
                    separator = ".";
                    break;

                case ConfigBase.RenameSeparator.Underscore:
                    separator = "_";
                    break;

                default:
                    separator = "_";
                    break;
            }

            // Only rows whose Enables is true contribute, in view order, and the preview is built
            // from their display names. Example: with FileName and AuthorID enabled and Hyphen
            // selected, the result is the FileName name, "-", then the AuthorID name. With no
            // enabled rows the result is an empty string.
            int listViewItemCount = formatItemListView.Items.Count;
            List<string> format = new List<string>();
            for (int index = 0; index < listViewItemCount; index++)
            {
                FormatItemListViewItem listViewitem = (FormatItemListViewItem)formatItemListView.Items[index];
                if ((listViewitem != null)&&(listViewitem.Enables))
                {
                    format.Add(listViewitem.Text);
                }
            }

            // string.Join puts the separator only between parts, never at either end; three parts
            // with "_" give "A_B_C".
            return string.Join(separator,format.ToArray());
        }
        /*- Get preview file name end --------------------------------------------*/

        /*========================================================================*/
        /*! Get lowest priority from format list

        */
        private int GetLowestPriorityFromFormatList()
        {
            // Returns 0 for an empty view. Otherwise it returns the last row's Priority, the
            // largest number because UpdateListView keeps rows sorted ascending, so "lowest" means
            // last in order.
            if (formatItemListView.Items.Count < 1)
            {
                return 0;
            }
            else
            {
                int lastIndex = formatItemListView.Items.Count - 1;
                FormatItemListViewItem formatListViewItem = (FormatItemListViewItem)formatItemListView.Items[lastIndex];
                return formatListViewItem.FormatInfo.Priority;
            }
        }
        /*- Get lowest priority from format list end -----------------------------*/

        /*========================================================================*/
        /*! Active screen

        */
        private void ActiveScreen()
        {
            // Looks up the thread that owns the current foreground window. This thread's input is
            // attached to it only for the Activate call, so the dialog can be brought forward, and
            // is detached straight after.
            int foreThreadId = Win32.GetWindowThreadProcessId(Win32.GetForegroundWindow(), IntPtr.Zero);
            int myThreadId = Thread.CurrentThread.ManagedThreadId;
            Win32.AttachThreadInput( myThreadId, foreThreadId, true);
            this.Activate();
            Win32.AttachThreadInput( myThreadId, foreThreadId, false);
        }
        /*- Active screen end ----------------------------------------------------*/

        /*========================================================================*/
        /*! Form load

        */
        private void FileNameFormatDialog_Load(object sender, EventArgs e)
        {
            try
            {
                ActiveScreen();
                // Selecting the first row raises SelectedIndexChanged, which sets the move
                // buttons; both start disabled in the designer. With an empty list, Items[0]
                // throws, and the exception is logged and shown as an error while the dialog still
                // opens.
                formatItemListView.Items[0].Selected=true;
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                MessageBox.ShowError(Glossary.GetFormatString((int)StringTable.GLOSSARY_FILENAME_ERROR_UNEXPECTED_REPLACE_PARTS, ex.Message));
            }
        }
        /*- Form load end --------------------------------------------------------*/

        /*========================================================================*/
        /*! Item checked

        */
        private void formatItemListView_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            try
            {
                // The cast relies on every row being a FormatItemListViewItem, which holds for
                // rows added by UpdateListView. Writing Checked into Enables below updates the
                // FormatInfo the row holds, which both the preview and the OK result read.
                FormatItemListViewItem formatItemListViewItem = (FormatItemListViewItem)e.Item;
                if (formatItemListViewItem == null)
                {
                    return;
                }

                // The FileName part cannot be unchecked. Clearing its box re-checks it, and that
                // assignment raises ItemChecked again; the row is now checked, so that second call
                // returns at once. On this path Enables is not written and the preview is not
                // refreshed.
                if (formatItemListViewItem.FormatInfo.Format == ConfigBase.RenameFormat.FileName)
                {
                    if (!formatItemListViewItem.Checked)
                        formatItemListViewItem.Checked = true;   // The file name item is always kept enabled.
                    return;
                }

                // Set Enable
                formatItemListViewItem.Enables = formatItemListViewItem.Checked;
                // Reflect current setting
                previewTextBox.Text = GetPreviewFileName();
                return;
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                MessageBox.ShowError(Glossary.GetFormatString((int)StringTable.GLOSSARY_FILENAME_ERROR_UNEXPECTED_REPLACE_PARTS, ex.Message));
            }
        }
        /*- Item checked end -----------------------------------------------------*/

        /*========================================================================*/
        /*! Change item select

        */
        private void formatItemListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // With no selection both move buttons are disabled, so the move handlers normally
                // run only with a selected row.
                if (formatItemListView.SelectedItems.Count < 1)
                {
                    moveUpButton.Enabled = false;
                    moveDownButton.Enabled = false;
                    return;
                }

                // MultiSelect is off, so SelectedItems[0] is the only selected row. Up is disabled
                // when the selected priority is 1, the value taken as the top; Down is disabled
                // when it equals the last row's priority. Example: with priorities 1, 2 and 3,
                // selecting 3 enables only Up. A single row with priority 1 disables both buttons.
                int lowestPriority = GetLowestPriorityFromFormatList();
                FormatItemListViewItem selectItem = (FormatItemListViewItem)formatItemListView.SelectedItems[0];
                int selectPriority = selectItem.FormatInfo.Priority;

                // If highest priority
                if (selectPriority == 1)
                {
                    moveUpButton.Enabled = false;
                }
                else
                {
                    moveUpButton.Enabled = true;
                }

                // If lowest priority
                if (selectPriority == lowestPriority)
                {
                    moveDownButton.Enabled = false;
                }
                else
                {
                    moveDownButton.Enabled = true;
                }

            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                MessageBox.ShowError(Glossary.GetFormatString((int)StringTable.GLOSSARY_FILENAME_ERROR_UNEXPECTED_REPLACE_PARTS, ex.Message));
            }
        }
        /*- Change item select end -----------------------------------------------*/

        /*========================================================================*/
        /*! Move up button click

        -# Update priority and count
        */
        private void moveUpButton_Click(object sender, EventArgs e)
        {
            try
            {
                // BeginUpdate suspends repainting while the rows are rebuilt. The finally block
                // always calls EndUpdate, on the early returns and on exceptions too.
                formatItemListView.BeginUpdate();

                // Without a selection the rows are only rebuilt from their current FormatInfo
                // values and re-sorted; no priority changes.
                if (formatItemListView.SelectedItems.Count < 1)
                {
                    List<ConfigBase.RenameFormatInfo> formatInfoList = GetFormatItemListFromListView();
                    UpdateListView(formatInfoList);
                    return;
                }

                // Select item
                FormatItemListViewItem selectItem = (FormatItemListViewItem)formatItemListView.SelectedItems[0];

                // If you selected highest priority, you will not change anything.
                if (selectItem.Index < 1)
                {
                    // The top row has nothing above it, so the view is only rebuilt, as in the
                    // no-selection case.
                    List<ConfigBase.RenameFormatInfo> formatInfoList = GetFormatItemListFromListView();
                    UpdateListView(formatInfoList);
                    return;
                }

                // One higher item in the selected item, priority exchange is performed.
                int previousIndex = selectItem.Index - 1;
                // The selected row and the row just above it trade Priority values in a new list,
                // and UpdateListView re-sorts it, moving the selected part up by one. Example:
                // selecting index 3 gives previousIndex 2.
                FormatItemListViewItem previousItem = (FormatItemListViewItem)formatItemListView.Items[previousIndex];

                List<ConfigBase.RenameFormatInfo> newFormatInfoList = new List<ConfigBase.RenameFormatInfo>();
                foreach (FormatItemListViewItem listViewItem in formatItemListView.Items)
                {
                    // Every row's FormatInfo goes into the new list, changed or not, so the
                    // rebuilt view holds the same parts.
                    ConfigBase.RenameFormatInfo info = listViewItem.FormatInfo;

                    // If item is select item, priority replace previous priority
                    // If item is previous item, priority replace select priority
                    if (listViewItem.Index == selectItem.Index)
                    {
                        info.Priority = previousItem.FormatInfo.Priority;
                    }
                    else if (listViewItem.Index == previousIndex)
                    {
                        info.Priority = selectItem.FormatInfo.Priority;
                    }

                    newFormatInfoList.Add(info);
                }

                UpdateListView(newFormatInfoList);
                // After the re-sort the moved part is expected at previousIndex, so that row is
                // reselected and scrolled into view, because the rebuild had cleared the
                // selection. Reselecting raises SelectedIndexChanged, which sets the move buttons
                // for the new position.
                formatItemListView.Items[previousIndex].Selected = true;
                formatItemListView.EnsureVisible(previousIndex);

                // The preview joins parts in view order, so it must be rebuilt after the reorder.
                previewTextBox.Text = GetPreviewFileName();
                return;
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                MessageBox.ShowError(Glossary.GetFormatString((int)StringTable.GLOSSARY_FILENAME_ERROR_UNEXPECTED_REPLACE_PARTS, ex.Message));
            }
            finally
            {
                // Update end
                formatItemListView.EndUpdate();
            }
        }
        /*- Move up button click end ---------------------------------------------*/

        /*========================================================================*/
        /*! Move down button click

        -# Update priority and count
        */
        private void moveDownButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Same update bracket as in moveUpButton_Click; the finally block ends it on every
                // path.
                formatItemListView.BeginUpdate();

                // Without a selection the view is only rebuilt and re-sorted.
                if (formatItemListView.SelectedItems.Count < 1)
                {
                    List<ConfigBase.RenameFormatInfo> formatInfoList = GetFormatItemListFromListView();
                    UpdateListView(formatInfoList);
                    return;
                }

                // Select item
                FormatItemListViewItem selectItem = (FormatItemListViewItem)formatItemListView.SelectedItems[0];

                // If you selected lowest priority, you will not change anything.
                if ((selectItem.Index + 1) >= formatItemListView.Items.Count)
                {
                    // The last row has nothing below it, because index + 1 reaches Count. Example:
                    // with 5 rows, index 4 stops here and the view is only rebuilt.
                    List<ConfigBase.RenameFormatInfo> formatInfoList = GetFormatItemListFromListView();
                    UpdateListView(formatInfoList);
                    return;
                }

                // One lower item in the selected item, priority exchange is performed.
                int nextIndex = selectItem.Index + 1;
                // The selected row and the row at nextIndex trade Priority values, and the re-sort
                // moves the selected part down by one. Example: selecting index 1 gives nextIndex
                // 2.
                FormatItemListViewItem nextItem = (FormatItemListViewItem)formatItemListView.Items[nextIndex];

                List<ConfigBase.RenameFormatInfo> newFormatInfoList = new List<ConfigBase.RenameFormatInfo>();
                foreach (FormatItemListViewItem listViewItem in formatItemListView.Items)
                {
                    ConfigBase.RenameFormatInfo info = listViewItem.FormatInfo;

                    // If item is select item, priority replace next priority
                    // If item is next item, priority replace select priority
                    if (listViewItem.Index == selectItem.Index)
                    {
                        info.Priority = nextItem.FormatInfo.Priority;
                    }
                    else if (listViewItem.Index == nextIndex)
                    {
                        info.Priority = selectItem.FormatInfo.Priority;
                    }

                    newFormatInfoList.Add(info);
                }

                UpdateListView(newFormatInfoList);
                // Reselects the moved part at its expected new position, which also refreshes the
                // move buttons through SelectedIndexChanged.
                formatItemListView.Items[nextIndex].Selected = true;
                formatItemListView.EnsureVisible(nextIndex);

                // The reorder changes the join order, so the preview is rebuilt.
                previewTextBox.Text = GetPreviewFileName();
                return;
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                MessageBox.ShowError(Glossary.GetFormatString((int)StringTable.GLOSSARY_FILENAME_ERROR_UNEXPECTED_REPLACE_PARTS, ex.Message));
            }
            finally
            {
                // Update end
                formatItemListView.EndUpdate();
            }
        }
        /*- Move down button click end -------------------------------------------*/

        /*========================================================================*/
        /*! Selected index changed in combo box

        */
        private void separatorComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs for the user's choice and once when the constructor sets the initial selection,
            // so it also fills the first preview.
            try
            {
                // Current setting review
                previewTextBox.Text = GetPreviewFileName();
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                MessageBox.ShowError(Glossary.GetFormatString((int)StringTable.GLOSSARY_FILENAME_ERROR_UNEXPECTED_REPLACE_PARTS, ex.Message));
            }
        }
        /*- Select IndexChanged at combobox end ----------------------------------*/

        /*========================================================================*/
        /*! Ok button click

        */
        private void okButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Get new format list and rename separator
                this.FormatList = GetFormatItemListFromListView();
                this.SelectedSeparator = GetRenameSeparatorFromComboBox();

                // Both results are stored before DialogResult is set, so a caller that gets OK
                // from ShowDialog reads the edited list and separator. The button's designer
                // DialogResult is OK as well.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                MessageBox.ShowError(Glossary.GetFormatString((int)StringTable.GLOSSARY_FILENAME_ERROR_UNEXPECTED_REPLACE_PARTS, ex.Message));
            }
        }
        /*- OK button click end --------------------------------------------------*/

        /*========================================================================*/
        /*! Cancel button click

        */
        private void cancelButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Neither property is reassigned, so FormatList still refers to the constructor's
                // list, which UpdateListView had sorted by Priority. Escape also reaches this
                // handler, because the form's CancelButton is this button.
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                MessageBox.ShowError(Glossary.GetFormatString((int)StringTable.GLOSSARY_FILENAME_ERROR_UNEXPECTED_REPLACE_PARTS, ex.Message));
            }
        }
        /*- Cancel button click end ----------------------------------------------*/

        /*========================================================================*/
        /*! Dispose

        */
        protected override void Dispose(bool disposing)
        {
            // Releases the components container only on an explicit Dispose and only if it exists.
            // The base Form then releases the controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /*- Dispose end ----------------------------------------------------------*/

        /*===========================================================================**/
        /* Rename Form Design                                                         */
        /*============================================================================*/

        /*========================================================================*/
        /*! Initialize Component

        */
        private void InitializeComponent()
        {
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.formatItemListView = new System.Windows.Forms.ListView();
            this.previewLabel = new System.Windows.Forms.Label();
            this.separatorComboBox = new System.Windows.Forms.ComboBox();
            this.separatorLabel = new System.Windows.Forms.Label();
            this.moveDownButton = new System.Windows.Forms.Button();
            this.moveUpButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.previewTextBox = new System.Windows.Forms.TextBox();
            ColumnHeader columnHeader = new System.Windows.Forms.ColumnHeader();

            this.SuspendLayout();

            columnHeader.Width = 200;
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.Location = new System.Drawing.Point(21, 9);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(481, 68);
            this.descriptionLabel.TabIndex = 0;
            this.descriptionLabel.Text = "descriptionLabel";
            // 
            // formatItemListView
            // 
            this.formatItemListView.CheckBoxes = true;
            this.formatItemListView.Columns.AddRange(new ColumnHeader[] { columnHeader});
            this.formatItemListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.formatItemListView.HideSelection = false;
            this.formatItemListView.Location = new System.Drawing.Point(24, 80);
            this.formatItemListView.MultiSelect = false;
            this.formatItemListView.Name = "formatItemListView";
            this.formatItemListView.Size = new System.Drawing.Size(347, 171);
            this.formatItemListView.TabIndex = 1;
            this.formatItemListView.UseCompatibleStateImageBehavior = false;
            this.formatItemListView.View = System.Windows.Forms.View.Details;
            this.formatItemListView.ItemChecked += new ItemCheckedEventHandler(this.formatItemListView_ItemChecked);
            this.formatItemListView.SelectedIndexChanged += new EventHandler(this.formatItemListView_SelectedIndexChanged);
            // 
            // previewLabel
            // 
            this.previewLabel.AutoSize = true;
            this.previewLabel.Location = new System.Drawing.Point(21, 305);
            this.previewLabel.Name = "previewLabel";
            this.previewLabel.Size = new System.Drawing.Size(49, 15);
            this.previewLabel.TabIndex = 6;
            this.previewLabel.Text = "preview";
            // 
            // separatorComboBox
            // 
            this.separatorComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.separatorComboBox.FormattingEnabled = true;
            this.separatorComboBox.Location = new System.Drawing.Point(154, 262);
            this.separatorComboBox.Name = "separatorComboBox";
            this.separatorComboBox.Size = new System.Drawing.Size(217, 23);
            this.separatorComboBox.TabIndex = 5;
            this.separatorComboBox.SelectedIndexChanged += new EventHandler(this.separatorComboBox_SelectedIndexChanged);
            // 
            // separatorLabel
            // 
            this.separatorLabel.AutoEllipsis = true;
            this.separatorLabel.AutoSize = true;
            this.separatorLabel.Location = new System.Drawing.Point(21, 265);
            this.separatorLabel.Name = "separatorLabel";
            this.separatorLabel.Size = new System.Drawing.Size(60, 15);
            this.separatorLabel.TabIndex = 4;
            this.separatorLabel.Text = "separator";
            // 
            // moveDownButton
            // 
            this.moveDownButton.Enabled = false;
            this.moveDownButton.Location = new System.Drawing.Point(377, 109);
            this.moveDownButton.Name = "moveDownButton";
            this.moveDownButton.Size = new System.Drawing.Size(125, 23);
            this.moveDownButton.TabIndex = 3;
            this.moveDownButton.Text = "moveDown";
            this.moveDownButton.UseVisualStyleBackColor = true;
            this.moveDownButton.Click += new EventHandler(this.moveDownButton_Click);
            // 
            // moveUpButton
            // 
            this.moveUpButton.Enabled = false;
            this.moveUpButton.Location = new System.Drawing.Point(377, 80);
            this.moveUpButton.Name = "moveUpButton";
            this.moveUpButton.Size = new System.Drawing.Size(125, 23);
            this.moveUpButton.TabIndex = 2;
            this.moveUpButton.Text = "moveUp";
            this.moveUpButton.UseVisualStyleBackColor = true;
            this.moveUpButton.Click += new EventHandler(this.moveUpButton_Click);
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(268, 357);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(114, 23);
            this.okButton.TabIndex = 8;
            this.okButton.Text = "ok";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(388, 357);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(114, 23);
            this.cancelButton.TabIndex = 9;
            this.cancelButton.Text = "cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            // 
            // previewTextBox
            // 
            this.previewTextBox.Location = new System.Drawing.Point(35, 327);
            this.previewTextBox.Name = "previewTextBox";
            this.previewTextBox.ReadOnly = true;
            this.previewTextBox.Size = new System.Drawing.Size(467, 21);
            this.previewTextBox.TabIndex = 10;
            this.previewTextBox.TabStop = false;
            this.previewTextBox.Text = "preview";
            // 
            // FileNameFormatDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = cancelButton;
            this.ClientSize = new System.Drawing.Size(514, 392);
            this.Controls.Add(this.previewTextBox);
            this.Controls.Add(this.formatItemListView);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.previewLabel);
            this.Controls.Add(this.separatorComboBox);
            this.Controls.Add(this.descriptionLabel);
            this.Controls.Add(this.separatorLabel);
            this.Controls.Add(this.moveDownButton);
            this.Controls.Add(this.moveUpButton);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FileNameFormatDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FileNameFormatDialog";
            this.Load += new EventHandler(FileNameFormatDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        /*- Initialize Component end ---------------------------------------------*/
    }

    /*========================================================================*/
    /*! Item of format list view for file name format dialog.
        -# ListViewItem extended for format item 
    */
    class FormatItemListViewItem : ListViewItem
    {
        /// <summary>
        /// The format part this row shows; FormatInfo returns this field and Enables reads and
        /// writes it.
        /// </summary>
        private ConfigBase.RenameFormatInfo formatInfo;

        public ConfigBase.RenameFormatInfo FormatInfo { get { return formatInfo; } }
        /// <summary>
        /// Updated from the checkbox by formatItemListView_ItemChecked, not by the row itself. The
        /// preview and the OK result read it.
        /// </summary>
        public bool Enables
        {
            get
            {
                return formatInfo.Enables;
            }
            set
            {
                formatInfo.Enables = value;
            }
        }

        /// <summary>
        /// The display name becomes the row's Text, which the preview joins. The checkbox starts
        /// from the stored Enables value.
        /// </summary>
        public FormatItemListViewItem(ConfigBase.RenameFormatInfo formatInfo, string formatName) : base(formatName)
        {
            this.formatInfo = formatInfo;

            // Update Checked state
            this.Checked = formatInfo.Enables;
        }
    }
    /*- ListViewItem End -----------------------------------------------------*/
}
