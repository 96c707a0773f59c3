/*
 * Fills the general option page's language list from the Glossary and writes the chosen language
 * ID into the shared config. Selections made while the drop-down is open are ignored until it
 * closes; the first real change shows a one-time notice, after which every applied selection
 * enables the apply button. The combo box holds display names, and languageTable maps IDs to those
 * names so SetLanguage can look the ID back up.
 */
namespace DSS.App.FileDownloader
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Text;
	using System.Security.Principal;
	using System.Windows.Forms;


	/// <summary>
	/// Option page for the general settings
	/// </summary>
	public partial class GeneralControl : UserControl
	{
		private ConfigBase config;
	    /// <summary>
	    /// Set once the notice has been shown; from then on SetLanguage skips both the notice and
	    /// the same-as-current check.
	    /// </summary>
	    private bool changesAlwaysLanguage;
		/// <summary>
		/// ID of the language last written to config, used to find the name that the first change
		/// is compared against.
		/// </summary>
		private string selectedLanguageID;
	    /// <summary>
	    /// True between the DropDown and DropDownClosed events, while SetLanguage must not act.
	    /// </summary>
	    private bool isNowShowDropDown;
		private Dictionary<string, string> languageTable = new Dictionary<string, string>();
        private Button applyButton;

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="config">current configuration that contains all options.</param>
		/// <param name="applyButton">button that is enabled when an option changes</param>
		public GeneralControl(ConfigBase config,Button applyButton)
		{
            this.config = config;
            this.applyButton = applyButton;
			InitializeComponent();

			this.languageGroupBox.Text  = Glossary.GetString(3802);
			this.languageInfoLabel.Text = Glossary.GetFormatString(3801, new Object[] { ApplicationInfo.GetApplicationShortName() });
			this.languageLabel.Text     = Glossary.GetString(3803);
		    Initialize();
		}
		#endregion // Constructors
		#region Methods
		private void Initialize()
		{
			// Both collections are cleared so ReConfig can refill them; Add throws if the language
			// list repeats an ID.
			this.languageComboBox.Items.Clear();
			this.languageTable.Clear();

			foreach (GlossaryLibrary.LanguageXML lang in Glossary.GetLanguageList())
			{
				this.languageComboBox.Items.Add(lang.Name);
				this.languageTable.Add(lang.ID, lang.Name);
			}

            
			// The ID is stored before SelectedItem is set because selecting raises
			// SelectedIndexChanged; SetLanguage then finds the selected name equal to this ID's
			// name and returns without a notice. config.Language must be a listed ID, or the
			// lookup throws KeyNotFoundException.
			this.selectedLanguageID = this.config.Language;
            this.languageComboBox.SelectedItem = this.languageTable[this.selectedLanguageID];

		}

        public void ReConfig(ConfigBase config)
        {
            this.config = config;
            Initialize();
        }

	    /// <summary>
	    /// 设置语种选项
	    /// </summary>
	    private void SetLanguage()
	    {
	        // ComboBox 会从用户开始选择项目的那一瞬间开始，就不断地触发 SelectedIndexChanged 事件
	        // 故需要加以控制，到DropDown不显示时再开始设置语言
            if (this.isNowShowDropDown)
            {
                return;
            }
            
            if (!this.changesAlwaysLanguage) // 第一次更改
            {
                string oldLanguageName = this.languageTable[selectedLanguageID];
                if ((string)this.languageComboBox.SelectedItem == oldLanguageName)
                {
                    // 当选择的与当前一致时，不提醒
                    return;
                }

                MessageBox.ShowInformation(
                    Glossary.GetFormatString(80021,
                        new Object[] { ApplicationInfo.GetApplicationShortName() }),
                    Glossary.GetStringWithTrimAmpersand(3701));
                changesAlwaysLanguage = true;
            }

            if (this.languageComboBox.SelectedItem != null)
            {
                // Reverse lookup from display name to ID; if two IDs shared a name, the first in
                // enumeration order would win.
                foreach (KeyValuePair<string, string> kvp in this.languageTable)
                {
                    if (kvp.Value == this.languageComboBox.SelectedItem.ToString())
                    {
                        this.config.Language = kvp.Key;
                        selectedLanguageID = kvp.Key;
                        break;
                    }
                }
            }
	        // Reached on every applied selection, including reselecting the same language once the
	        // notice has been shown.
	        this.applyButton.Enabled = true;
	    }

		/**
         * 语言选择 - 下拉框弹起前事件
         * 
         */
        private void languageComboBox_DropDown(object sender, EventArgs e)
        {
            try
            {
            	this.isNowShowDropDown = true;
            }
            catch (Exception ex)
            {
                MessageBox.ShowError(Glossary.GetFormatString(83002, new object[] { ex.Message }));
            }
        }
        /**
         * 语言选择事件
         * 
         */
        private void languageComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.SetLanguage();
            }
            catch (Exception ex)
            {
                MessageBox.ShowError(Glossary.GetFormatString(83002, new object[] { ex.Message }));
            }
        }
       /**
         * 语言选择 - 下拉框选定后的事件
         * 
         */
        private void languageComboBox_DropDownClosed(object sender, EventArgs e)
        {
            try
            {
				// The flag is cleared first; otherwise SetLanguage would return at once and the
				// choice made in the drop-down would never be applied.
				this.isNowShowDropDown = false;
				this.SetLanguage();
            }
            catch (Exception ex)
            {
                MessageBox.ShowError(Glossary.GetFormatString(83002, new object[] { ex.Message }));
            }
        }
		#endregion // Methods
	}
}
