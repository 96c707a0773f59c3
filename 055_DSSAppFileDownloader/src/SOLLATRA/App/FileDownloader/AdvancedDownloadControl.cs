/*
 * Edits the advanced-download part of a ConfigXml settings object: an on/off check box, a choice
 * between one fixed destination folder and a priority-ordered list of routing rules, and the rule
 * list itself. Each handler writes its change straight into configXml and then enables the apply
 * button supplied by the owner; nothing is saved here. Rule-list edits never patch the ListView in
 * place. They build a new rule list, assign it to configXml, call Initialize to rebuild the view
 * sorted by priority, and then reselect a row. ChangeAdvancedDownloadSubControlEnabled recomputes
 * which controls are enabled after each change and clears the selection-dependent buttons.
 */
namespace SOLLATRA.App.FileDownloader
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using SOLLATRA.App.FileDownloader.Properties;

    /// <summary>
    /// 応用ダウンロードのための UserControl 定義です。
    /// </summary>
    public partial class AdvancedDownloadControl : UserControl
    {
        //========================================================================================
        // フィールド
        //========================================================================================
        private GroupBox advancedDownloadGroupBox;
        private Label advancedDownloadInfoLabel;
        private Button removeButton;
        private Button addButton;
        private Button modifyButton;
        private Button moveDownButton;
        private Button moveUpButton;
        private ListView routingRuleListView;
        private Label specificRuleInfoLabel;
        private Button referenceButton;
        private TextBox specificFolderPathTextBox;
        private RadioButton specificRuleRadioButton;
        private RadioButton specificFolderRadioButton;
        private CheckBox advancedDownloadCheckBox;
        private ColumnHeader authorIDColumnHeader;
        private ColumnHeader worktypeIDColumnHeader;
        private ColumnHeader destinationColumnHeader;
        /// <summary>
        /// Settings object shared with the owner. Initialize reads it, and every handler writes to
        /// it.
        /// </summary>
        private ConfigXml configXml;
        /// <summary>
        /// The owner's apply button. It is enabled here after any change so the owner knows there
        /// is something to apply, and it is never disabled here.
        /// </summary>
        private Button applyButton;
        /// <summary>
        /// True until the constructor finishes. Setting Checked in Initialize fires the
        /// CheckedChanged handlers, and this flag stops those handlers from enabling the apply
        /// button for values that were only loaded, not changed.
        /// </summary>
        private bool isInitializingNow = true;
        //========================================================================================
        // 生成(Lifecycle)
        //========================================================================================
        /// <summary>
        /// このクラスの新しいインスタンスを初期化します。
        /// </summary>
        public AdvancedDownloadControl(ConfigXml configXml, Button applyButton)
        {
            this.configXml = configXml;
            this.applyButton = applyButton;
            // Must run before the text assignments below, because it creates the controls they
            // set.
            InitializeComponent();
            this.advancedDownloadGroupBox.Text = Glossary.GetString(GlossaryIDTable.AdvancedDownload);
            this.advancedDownloadInfoLabel.Text = Glossary.GetString(GlossaryIDTable.AdvancedDownloadInfo);
            this.advancedDownloadCheckBox.Text = Glossary.GetString(GlossaryIDTable.EnablesAdvancedDownload);
            this.specificFolderRadioButton.Text = Glossary.GetString(GlossaryIDTable.SpecificFolder);
            this.referenceButton.Text = Glossary.GetString(GlossaryIDTable.ReferenceButtonText);
            this.specificRuleRadioButton.Text = Glossary.GetString(GlossaryIDTable.SpecificRule);
            this.specificRuleInfoLabel.Text = Glossary.GetString(GlossaryIDTable.SpecificRuleInfo);
            this.authorIDColumnHeader.Text = Glossary.GetString(GlossaryIDTable.authorID);
            this.worktypeIDColumnHeader.Text = Glossary.GetString(GlossaryIDTable.worktypeID);
            this.destinationColumnHeader.Text = Glossary.GetString(GlossaryIDTable.RoutingDestination);
            this.modifyButton.Text = Glossary.GetString(GlossaryIDTable.ModifyButtonText, GlossaryIDTable.RoutingRule);
            this.addButton.Text = Glossary.GetString(GlossaryIDTable.AddButtonText, GlossaryIDTable.RoutingRule);
            this.removeButton.Text = Glossary.GetString(GlossaryIDTable.RemoveButtonText);
            this.moveUpButton.Image = Resources.DM_TM_Icon_UpArrow2_22;
            this.moveDownButton.Image = Resources.DM_TM_Icon_DownArrow2_22;

            // Loads values from configXml. The radio and check box assignments in it raise their
            // CheckedChanged handlers, which write the same values back into configXml.
            Initialize();

            // Called explicitly because the check box event fires only on a change. If advanced
            // download is off at load, nothing else would disable the sub-controls.
            ChangeAdvancedDownloadSubControlEnabled();

            this.isInitializingNow = false;
        }

        /// <summary>
        /// Copies configXml into the controls and rebuilds the rule list. The edit handlers call it
        /// again after each list change, so the view always reflects whatever was last assigned to
        /// AdvancedDownlaodRoutingRuleList.
        /// </summary>
        private void Initialize()
        {
            this.advancedDownloadCheckBox.Checked = this.configXml.EnablesAdvancedDownload;
            // Any routing rule type other than SpecificRules selects the folder option.
            if (this.configXml.AdvancedDownloadRoutingRule ==
                    ConfigXml.AdvancedDownloadRoutingRuleType.SpecificRules)
            {
                this.specificRuleRadioButton.Checked = true;
            }
            else
            {
                this.specificFolderRadioButton.Checked = true;
            }

            string folderID;
            // A folder ID that cannot be turned into a path leaves the box empty rather than
            // stopping the load. The failure is only logged as a warning.
            try
            {
                folderID = this.configXml.AdvancedDownlaodSpecificFolderID;
                this.specificFolderPathTextBox.Text = this.configXml.GetAliasFolderPath(folderID);
            }
            catch (Exception exception)
            {
                DebugLogWritter.Warn(
                        System.Reflection.MethodInfo.GetCurrentMethod(),
                        "Exception",
                        exception);

                this.specificFolderPathTextBox.Text = string.Empty;
            }

            List<ConfigXml.RoutingRuleInfo> ruleList = this.configXml.AdvancedDownlaodRoutingRuleList;
            // Sorts in ascending order, so row 0 holds priority 1 and the last row holds the
            // largest number. GetLowestPriorityFromRoutingRule and the move buttons depend on this
            // order. Example: rules with priorities 3, 1, 2 are shown as 1, 2, 3.
            ruleList.Sort(delegate(ConfigXml.RoutingRuleInfo x, ConfigXml.RoutingRuleInfo y)
            {
                return x.Priority.CompareTo(y.Priority);
            });

            this.routingRuleListView.Items.Clear();
            foreach (ConfigXml.RoutingRuleInfo rule in ruleList)
            {
                // A rule whose row cannot be built is logged and left out of the view. Later edits
                // read the rules back from the view, so the list they assign to configXml no
                // longer includes it.
                try
                {
                    string specificFolderPath;
                    try
                    {
                        specificFolderPath = this.configXml.GetAliasFolderPath(rule.SpecificFolderID);
                    }
                    catch (Exception exception)
                    {
                        DebugLogWritter.Warn(
                            System.Reflection.MethodInfo.GetCurrentMethod(),
                            "Exception",
                            exception);

                        // A rule whose folder cannot be resolved still gets a row, with an empty
                        // destination.
                        specificFolderPath = string.Empty;
                    }

                    RoutingRuleListViewItem item = new RoutingRuleListViewItem(
                        rule, specificFolderPath);

                    this.routingRuleListView.Items.Add(item);
                }
                catch (Exception exception)
                {
                    DebugLogWritter.Error(
                        System.Reflection.MethodInfo.GetCurrentMethod(),
                        "Exception",
                        exception);
                }
            }
        }

        /// <summary>
        /// The folder box and its browse button are usable only while the folder option is chosen.
        /// </summary>
        private void ChangeSpecificFolderSubControlEnabled()
        {
            this.specificFolderPathTextBox.Enabled = this.specificFolderRadioButton.Checked;
            this.referenceButton.Enabled = this.specificFolderRadioButton.Checked;
        }

        /// <summary>
        /// Leaving the rule option drops any selection, which raises SelectedIndexChanged and turns
        /// the row buttons off.
        /// </summary>
        private void ChangeSpecificRuleSubControlEnabled()
        {
            this.specificRuleInfoLabel.Enabled = this.specificRuleRadioButton.Checked;
            this.routingRuleListView.Enabled = this.specificRuleRadioButton.Checked;
            this.addButton.Enabled = this.specificRuleRadioButton.Checked;

            if (!this.specificRuleRadioButton.Checked)
            {
                this.ReleaseAllSelectedRoutingRule();
            }
        }

        /// <summary>
        /// Applies the check box first. Only when it is on does each radio option decide its own
        /// sub-controls; when it is off, the folder controls are disabled directly and the
        /// selection is cleared. It always ends by disabling move, modify and remove, so those come
        /// back only when the user selects a row again.
        /// </summary>
        private void ChangeAdvancedDownloadSubControlEnabled()
        {
            this.specificFolderRadioButton.Enabled = this.advancedDownloadCheckBox.Checked;
            this.specificRuleRadioButton.Enabled = this.advancedDownloadCheckBox.Checked;
            this.specificRuleInfoLabel.Enabled = this.advancedDownloadCheckBox.Checked;
            this.routingRuleListView.Enabled = this.advancedDownloadCheckBox.Checked;
            this.addButton.Enabled = this.advancedDownloadCheckBox.Checked;
            if (this.advancedDownloadCheckBox.Checked)
            {
                this.ChangeSpecificFolderSubControlEnabled();
                this.ChangeSpecificRuleSubControlEnabled();
            }
            else
            {
                this.specificFolderPathTextBox.Enabled = false;
                this.referenceButton.Enabled = false;
                this.ReleaseAllSelectedRoutingRule();
            }

            this.moveUpButton.Enabled = false;
            this.moveDownButton.Enabled = false;
            this.modifyButton.Enabled = false;
            this.removeButton.Enabled = false;
        }

        /// <summary>
        /// Returns the priority of the last row, which after the sort in Initialize is the largest
        /// number, i.e. the rule tried last. It returns 0 for an empty list. Example: rows 1, 2, 3
        /// give 3, so addButton_Click numbers a new rule 4; an empty list makes the first rule 1.
        /// </summary>
        private int GetLowestPriorityFromRoutingRule()
        {
            if (this.routingRuleListView.Items.Count < 1)
            {
                return 0;
            }

            int index = this.routingRuleListView.Items.Count - 1;
            RoutingRuleListViewItem item = (RoutingRuleListViewItem)this.routingRuleListView.Items[index];

            return item.Rule.Priority;
        }

        /// <summary>
        /// Collects the rules in display order, i.e. by ascending priority, as the starting list
        /// for each edit.
        /// </summary>
        private List<ConfigXml.RoutingRuleInfo> GetRulesFromRoutingRule()
        {
            List<ConfigXml.RoutingRuleInfo> ruleList = new List<ConfigXml.RoutingRuleInfo>();
            foreach (RoutingRuleListViewItem item in this.routingRuleListView.Items)
            {
                ruleList.Add(item.Rule);
            }

            return ruleList;
        }

        /// <summary>
        /// Selects the first row whose priority equals the argument. If none matches, it calls
        /// itself with the largest priority seen (starting from 1), so a number past the end falls
        /// back to the last rule. Example: after priority 4 is removed from rules 1 to 4, asking
        /// for 4 selects 3.
        /// </summary>
        private void SelectRoutingRule(int priority)
        {
            if (this.routingRuleListView.Items.Count < 1)
            {
                return;
            }

            int maxPriority = 1;
            for (int index = 0; index < this.routingRuleListView.Items.Count; index++)
            {
                RoutingRuleListViewItem item = (RoutingRuleListViewItem)this.routingRuleListView.Items[index];
                if (item.Rule.Priority == priority)
                {
                    this.routingRuleListView.Items[index].Selected = true;

                    return;
                }

                if (maxPriority < item.Rule.Priority)
                {
                    maxPriority = item.Rule.Priority;
                }
            }

            this.SelectRoutingRule(maxPriority);
        }

        /// <summary>
        /// Each deselection can raise SelectedIndexChanged, whose handler disables the row buttons
        /// once nothing is selected.
        /// </summary>
        private void ReleaseAllSelectedRoutingRule()
        {
            for (int index = 0; index < this.routingRuleListView.Items.Count; index++)
            {
                this.routingRuleListView.Items[index].Selected = false;
            }
        }

        /// <summary>
        /// On a switch, both radio buttons raise CheckedChanged, one unchecking and one checking.
        /// The two handlers store the same rule type for the same state, so the order they run in
        /// does not matter.
        /// </summary>
        private void specificFolderRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.specificFolderRadioButton.Checked)
                {
                    this.configXml.AdvancedDownloadRoutingRule =
                        ConfigXml.AdvancedDownloadRoutingRuleType.SpecificFolder;
                }
                else
                {
                    this.configXml.AdvancedDownloadRoutingRule =
                        ConfigXml.AdvancedDownloadRoutingRuleType.SpecificRules;
                }

                // Recomputes enabled states, which also clears the row buttons.
                this.ChangeAdvancedDownloadSubControlEnabled();

                if (!this.isInitializingNow)
                {
                    this.applyButton.Enabled = true;
                }
            }
            catch (Exception exception)
            {
                MessageBox.ShowError(Glossary.GetFormatString(GlossaryIDTable.SomethingError, exception.Message));
            }
        }

        private void specificRuleRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.specificRuleRadioButton.Checked)
                {
                    this.configXml.AdvancedDownloadRoutingRule =
                        ConfigXml.AdvancedDownloadRoutingRuleType.SpecificRules;
                }
                else
                {
                    this.configXml.AdvancedDownloadRoutingRule =
                        ConfigXml.AdvancedDownloadRoutingRuleType.SpecificFolder;
                }

                this.ChangeAdvancedDownloadSubControlEnabled();

                if (!this.isInitializingNow)
                {
                    this.applyButton.Enabled = true;
                }
            }
            catch (Exception exception)
            {
                MessageBox.ShowError(Glossary.GetFormatString(GlossaryIDTable.SomethingError, exception.Message));
            }
        }

        /// <summary>
        /// Only the flag is stored. The folder and rule settings in configXml are kept while
        /// advanced download is off.
        /// </summary>
        private void advancedDownloadCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.configXml.EnablesAdvancedDownload = this.advancedDownloadCheckBox.Checked;

                this.ChangeAdvancedDownloadSubControlEnabled();

                if (!this.isInitializingNow)
                {
                    this.applyButton.Enabled = true;
                }
            }
            catch (Exception exception)
            {
                MessageBox.ShowError(Glossary.GetFormatString(GlossaryIDTable.SomethingError, exception.Message));
            }
        }

        /// <summary>
        /// A cancelled dialog changes nothing. On OK, the folder ID rather than the path is stored
        /// in configXml, and the box shows the path resolved from that ID. Unlike in Initialize, a
        /// failed path lookup here is reported to the user, and by then the ID has already been
        /// stored.
        /// </summary>
        private void referenceButton_Click(object sender, EventArgs e)
        {
            try
            {
                using (FolderSelectDialog dialog = new FolderSelectDialog(this.configXml))
                {
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        string folderID = dialog.SelectedFolderID;
                        this.configXml.AdvancedDownlaodSpecificFolderID = folderID;
                        this.specificFolderPathTextBox.Text = this.configXml.GetAliasFolderPath(folderID);

                        this.applyButton.Enabled = true;
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.ShowError(Glossary.GetFormatString(GlossaryIDTable.SomethingError, exception.Message));
            }
        }

        /// <summary>
        /// Enables the row buttons to fit the single selected row (MultiSelect is off). Move up is
        /// disabled for priority 1 and move down for the last priority. Example: with rules 1, 2,
        /// 3, selecting 1 enables only down, 2 enables both and 3 enables only up; in a one-rule
        /// list both are disabled.
        /// </summary>
        private void routingRuleListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.routingRuleListView.SelectedItems.Count < 1)
                {
                    this.moveUpButton.Enabled = false;
                    this.moveDownButton.Enabled = false;
                    this.modifyButton.Enabled = false;
                    this.removeButton.Enabled = false;

                    return;
                }

                this.modifyButton.Enabled = true;
                this.removeButton.Enabled = true;

                int lowestPriority = this.GetLowestPriorityFromRoutingRule();

                RoutingRuleListViewItem item = (RoutingRuleListViewItem)this.routingRuleListView.SelectedItems[0];

                int priority = item.Rule.Priority;
                if (priority == 1)
                {
                    this.moveUpButton.Enabled = false;
                }
                else
                {
                    this.moveUpButton.Enabled = true;
                }

                if (priority == lowestPriority)
                {
                    this.moveDownButton.Enabled = false;
                }
                else
                {
                    this.moveDownButton.Enabled = true;
                }
            }
            catch (Exception exception)
            {
                MessageBox.ShowError(Glossary.GetFormatString(GlossaryIDTable.SomethingError, exception.Message));
            }
        }

        /// <summary>
        /// The new rule is numbered one past the current last rule before the dialog opens, so it
        /// joins at the end of the order.
        /// </summary>
        private void addButton_Click(object sender, EventArgs e)
        {
            try
            {
                int lowestPriority = this.GetLowestPriorityFromRoutingRule();

                ConfigXml.RoutingRuleInfo rule = new ConfigXml.RoutingRuleInfo();
                rule.Priority = lowestPriority + 1;

                using (RoutingRuleSettingDialog dialog = new RoutingRuleSettingDialog(rule, this.configXml))
                {
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        // The list is rebuilt from the view plus the dialog's rule and handed to
                        // configXml. Initialize then re-sorts and redraws it.
                        List<ConfigXml.RoutingRuleInfo> ruleList = this.GetRulesFromRoutingRule();
                        ruleList.Add(dialog.Rule);
                        this.configXml.AdvancedDownlaodRoutingRuleList = ruleList;
                        this.Initialize();

                        this.applyButton.Enabled = true;
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.ShowError(Glossary.GetFormatString(GlossaryIDTable.SomethingError, exception.Message));
            }
        }

        private void modifyButton_Click(object sender, EventArgs e)
        {
            try
            {
                // With no selection, which the disabled button normally prevents, the view is just
                // rebuilt from configXml and the controls are reset.
                if (this.routingRuleListView.SelectedItems.Count < 1)
                {
                    this.Initialize();
                    this.ChangeAdvancedDownloadSubControlEnabled();

                    return;
                }

                // The selected rule is passed to the dialog. On OK, the old rule is replaced by
                // the dialog's result in a fresh list, and the row is reselected by the resulting
                // priority.
                RoutingRuleListViewItem item = (RoutingRuleListViewItem)this.routingRuleListView.SelectedItems[0];

                using (RoutingRuleSettingDialog dialog = new RoutingRuleSettingDialog(
                        item.Rule,
                        this.configXml))
                {
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        List<ConfigXml.RoutingRuleInfo> ruleList = this.GetRulesFromRoutingRule();
                        ruleList.Remove(item.Rule);
                        ruleList.Add(dialog.Rule);
                        this.configXml.AdvancedDownlaodRoutingRuleList = ruleList;
                        this.Initialize();
                        this.SelectRoutingRule(dialog.Rule.Priority);

                        this.applyButton.Enabled = true;
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.ShowError(Glossary.GetFormatString(GlossaryIDTable.SomethingError, exception.Message));
            }
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Same no-selection fallback as in modifyButton_Click.
                if (this.routingRuleListView.SelectedItems.Count < 1)
                {
                    this.Initialize();
                    this.ChangeAdvancedDownloadSubControlEnabled();

                    return;
                }

                RoutingRuleListViewItem item = (RoutingRuleListViewItem)this.routingRuleListView.SelectedItems[0];

                // Nothing changes unless the user answers Yes.
                DialogResult result = MessageBox.ShowQuestion(
                        Glossary.GetFormatString(GlossaryIDTable.ConfirmationDialogMessage, GlossaryIDTable.RemoveOperation));
                if (result == DialogResult.Yes)
                {
                    // Removes the selected rule and closes the gap: every rule numbered above it
                    // moves up one place. Example: removing 2 from rules 1 to 4 keeps old 1 as 1,
                    // makes old 3 into 2 and old 4 into 3.
                    List<ConfigXml.RoutingRuleInfo> originalRuleList = this.GetRulesFromRoutingRule();
                    originalRuleList.Remove(item.Rule);

                    List<ConfigXml.RoutingRuleInfo> updtedRuleList =
                        new List<ConfigXml.RoutingRuleInfo>(originalRuleList.Count);
                    foreach (ConfigXml.RoutingRuleInfo newRule in originalRuleList)
                    {
                        ConfigXml.RoutingRuleInfo rule = newRule;
                        if (rule.Priority > item.Rule.Priority)
                        {
                            rule.Priority--;
                        }

                        updtedRuleList.Add(rule);
                    }

                    this.configXml.AdvancedDownlaodRoutingRuleList = updtedRuleList;
                    this.Initialize();
                    // Reselects at the removed number, which is the rule that slid into its place,
                    // or the last rule when the removed one was last. If the list is now empty,
                    // the controls are reset instead.
                    if (this.routingRuleListView.Items.Count > 0)
                    {
                        this.SelectRoutingRule(item.Rule.Priority);
                    }
                    else
                    {
                        this.ChangeAdvancedDownloadSubControlEnabled();
                    }

                    this.applyButton.Enabled = true;
                }
            }
            catch (Exception exception)
            {
                MessageBox.ShowError(Glossary.GetFormatString(GlossaryIDTable.SomethingError, exception.Message));
            }
        }

        /// <summary>
        /// Swaps the selected rule with the one ranked just above it: the selected number drops by
        /// one and the rule holding that number rises by one. Example: with rule 3 of 1 to 4
        /// selected, it becomes 2, the old 2 becomes 3, and the moved rule, now 2, is selected.
        /// </summary>
        private void moveUpButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.routingRuleListView.SelectedItems.Count < 1)
                {
                    this.Initialize();
                    this.ChangeAdvancedDownloadSubControlEnabled();

                    return;
                }

                RoutingRuleListViewItem item = (RoutingRuleListViewItem)this.routingRuleListView.SelectedItems[0];

                List<ConfigXml.RoutingRuleInfo> originalRuleList = this.GetRulesFromRoutingRule();
                List<ConfigXml.RoutingRuleInfo> updtedRuleList =
                    new List<ConfigXml.RoutingRuleInfo>(originalRuleList.Count);
                int upperPriority = item.Rule.Priority - 1;
                foreach (ConfigXml.RoutingRuleInfo newRule in originalRuleList)
                {
                    ConfigXml.RoutingRuleInfo rule = newRule;
                    if (rule.Priority == item.Rule.Priority)
                    {
                        rule.Priority--;
                    }
                    else if (rule.Priority == upperPriority)
                    {
                        rule.Priority++;
                    }

                    updtedRuleList.Add(rule);
                }

                this.configXml.AdvancedDownlaodRoutingRuleList = updtedRuleList;
                this.Initialize();
                this.SelectRoutingRule(upperPriority);

                this.applyButton.Enabled = true;
            }
            catch (Exception exception)
            {
                MessageBox.ShowError(Glossary.GetFormatString(GlossaryIDTable.SomethingError, exception.Message));
            }
        }

        /// <summary>
        /// Mirror of moveUpButton_Click. The branches raise the selected rule's number by one and
        /// lower the rule at lowerPriority by one, then the row at lowerPriority is selected.
        /// </summary>
        private void moveDownButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.routingRuleListView.SelectedItems.Count < 1)
                {
                    this.Initialize();
                    this.ChangeAdvancedDownloadSubControlEnabled();

                    return;
                }

                RoutingRuleListViewItem item = (RoutingRuleListViewItem)this.routingRuleListView.SelectedItems[0];

                List<ConfigXml.RoutingRuleInfo> originalRuleList = this.GetRulesFromRoutingRule();
                List<ConfigXml.RoutingRuleInfo> updtedRuleList =
                    new List<ConfigXml.RoutingRuleInfo>(originalRuleList.Count);
                int lowerPriority = item.Rule.Priority + 1;
                foreach (ConfigXml.RoutingRuleInfo newRule in originalRuleList)
                {
                    ConfigXml.RoutingRuleInfo rule = newRule;
                    if (rule.Priority == item.Rule.Priority)
                    {
                        rule.Priority++;
                    }
                    else if (rule.Priority == lowerPriority)
                    {
                        rule.Priority--;
                    }

                    updtedRuleList.Add(rule);
                }

                this.configXml.AdvancedDownlaodRoutingRuleList = updtedRuleList;
                this.Initialize();
                this.SelectRoutingRule(lowerPriority);

                this.applyButton.Enabled = true;
            }
            catch (Exception exception)
            {
                MessageBox.ShowError(Glossary.GetFormatString(GlossaryIDTable.SomethingError, exception.Message));
            }
        }
    }
}
