/*
 * Lets the user edit the advanced download settings: an on/off switch, a choice between routing
 * everything to one folder or routing by an ordered list of rules, and the add, edit, remove and
 * reorder actions on that rule list. Every change is written straight into the shared config
 * object and enables the caller's apply button. After most list edits the control rebuilds the
 * list from config with Initialize, which sorts rules by ascending priority, and then reselects a
 * rule by priority number. The isInitializingNow flag stops the CheckedChanged events raised while
 * the control loads values from enabling the apply button.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using GlossaryLibrary;

namespace DSS.App.FileDownloader
{
	public partial class AdvancedDownloadControl: UserControl
	{
		#region Variables

		/// <summary>
		/// Settings object that every handler reads and writes directly; ReConfig can replace it.
		/// </summary>
		private ConfigBase config = null;
		/// <summary>
		/// Button owned by the caller; it is enabled whenever the user changes a setting.
		/// </summary>
		private Button applyButton = null;
		/// <summary>
		/// True while values are being loaded into the controls. Setting Checked in Initialize
		/// fires the CheckedChanged handlers, and this flag keeps those handlers from marking the
		/// settings as changed.
		/// </summary>
		private bool isInitializingNow = true;

		#endregion
		#region Constructors

		public AdvancedDownloadControl( ConfigBase config, Button applyButton )
		{
			this.config = config;
			this.applyButton = applyButton;

			// Must run before the text assignments below, because it creates the controls they
			// set.
			InitializeComponent();

			this.advancedDownloadGroupBox.Text = Glossary.GetString( DownloaderInfomation.GlossaryID.AdvancedDownload );
			
			this.advancedDownloadInfoLabel.Text = Glossary.GetString( DownloaderInfomation.GlossaryID.AdvancedDownloadInfo );
			this.advancedDownloadCheckBox.Text = Glossary.GetString( DownloaderInfomation.GlossaryID.EnableAdvancedDownload );
			this.specificFolderRadioButton.Text = Glossary.GetString( DownloaderInfomation.GlossaryID.SpecificFolderRouting );
			this.referenceButton.Text = Glossary.GetString( DownloaderInfomation.GlossaryID.ReferenceFolder );
			this.specificRuleRadioButton.Text = Glossary.GetString( DownloaderInfomation.GlossaryID.SpecificRuleRouting );
			this.specificRuleInfoLabel.Text = Glossary.GetString( DownloaderInfomation.GlossaryID.SpecificRuleRoutingRuleInfo );
			
			this.authorIDColumnHeader.Text = Glossary.GetString( DownloaderInfomation.GlossaryID.RoutingRuleAuthorID );
			this.worktypeIDColumnHeader.Text = Glossary.GetString( DownloaderInfomation.GlossaryID.RoutingRuleWorktypeID );
			this.destinationColumnHeader.Text = Glossary.GetString( DownloaderInfomation.GlossaryID.RoutingRuleDestination );
			
			this.modifyButton.Text = Glossary.GetString( new int[] { 4107, 1009 } );
			this.addButton.Text = Glossary.GetString( new int[] { 1005, 1009 } );
			this.removeButton.Text = Glossary.GetString( DownloaderInfomation.GlossaryID.Remove );
			
			this.moveUpButton.Image = Properties.Resources.DM_TM_Icon_UpArrow2_22;
			this.moveDownButton.Image = Properties.Resources.DM_TM_Icon_DownArrow2_22;

			// Loading values comes before fixing enabled states, since those states depend on the
			// checkbox and radio buttons that Initialize sets.
			Initialize();
			ChangeAdvancedDownloadSubControlEnabled();

			// Cleared last, so only changes made by the user after construction enable the apply
			// button.
			isInitializingNow = false;
		}

		#endregion
		#region Functions

		/// <summary>
		/// Loads another config into the already built control. The flag is raised around the
		/// reload for the same reason as in the constructor.
		/// </summary>
		public void ReConfig( ConfigBase config )
		{
			this.config = config;

			isInitializingNow = true;

			Initialize();
			ChangeAdvancedDownloadSubControlEnabled();

			isInitializingNow = false;
		}

		/// <summary>
		/// Copies config into the controls. The rule list is sorted by ascending priority, so the
		/// last item holds the highest priority number, which GetLowestPriorityFromRoutingRule
		/// relies on.
		/// </summary>
		private void Initialize()
		{
			advancedDownloadCheckBox.Checked = config.EnablesAdvancedDownload;
			if ( config.AdvancedDownloadRoutingRule == ConfigBase.AdvancedDownloadRoutingRuleType.SpecificRules )
			{
				specificRuleRadioButton.Checked = true;
			}
			else
			{
				specificFolderRadioButton.Checked = true;
			}
			
			// If the folder path cannot be resolved, the error is logged and the box is left empty
			// rather than stopping the load.
			try
			{
				string folderID = config.AdvancedDownlaodSpecificFolderID;
				specificFolderPathTextBox.Text = config.GetAliasFolderPath( folderID );
			}
			catch( Exception ex )
			{
				DebugLogWritter.Warn( System.Reflection.MethodBase.GetCurrentMethod(), "Exception", ex );
				specificFolderPathTextBox.Text = String.Empty;
			}

			List<ConfigBase.RoutingRuleInfo> rules = config.AdvancedDownlaodRoutingRuleList;
			rules.Sort( delegate( ConfigBase.RoutingRuleInfo x, ConfigBase.RoutingRuleInfo y ) {
				return x.Priority.CompareTo( y.Priority );
			});
			
			routingRuleListView.Items.Clear();
			foreach ( ConfigBase.RoutingRuleInfo rule in rules )
			{
				// A path failure adds the rule with an empty destination. Any other failure logs
				// an error and leaves that rule out of the list.
				try
				{
					string path;
					try
					{
						path = config.GetAliasFolderPath( rule.SpecificFolderID );
					}
					catch( Exception ex )
					{
						DebugLogWritter.Warn( System.Reflection.MethodBase.GetCurrentMethod(), "Exception", ex );
						path = String.Empty;
					}
					
					RoutingRuleListViewItem item = new RoutingRuleListViewItem( rule, path );
					routingRuleListView.Items.Add( item );
				}
				catch( Exception ex )
				{
					DebugLogWritter.Error( System.Reflection.MethodBase.GetCurrentMethod(), "Exception", ex );
				}
			}
		}

		private void ChangeSpecificFolderSubControlEnabled()
		{
			specificFolderPathTextBox.Enabled = specificFolderRadioButton.Checked;
			referenceButton.Enabled = specificFolderRadioButton.Checked;
		}

		/// <summary>
		/// Turning off rule routing also clears the selection, which raises SelectedIndexChanged
		/// and so disables the per-item buttons.
		/// </summary>
		private void ChangeSpecificRuleSubControlEnabled()
		{
			specificRuleInfoLabel.Enabled = specificRuleRadioButton.Checked;
			routingRuleListView.Enabled = specificRuleRadioButton.Checked;
			addButton.Enabled = specificRuleRadioButton.Checked;
			if ( !specificRuleRadioButton.Checked )
			{
				ReleaseAllSelectedRoutingRule();
			}
		}

		/// <summary>
		/// The checkbox sets the enabled state first. When it is checked, the two helpers then
		/// narrow that state according to the selected radio button, so the rule controls set here
		/// may be disabled again. The four per-item buttons are always disabled because no item is
		/// treated as selected; SelectedIndexChanged enables them again.
		/// </summary>
		private void ChangeAdvancedDownloadSubControlEnabled()
		{
			specificFolderRadioButton.Enabled = advancedDownloadCheckBox.Checked;
			specificRuleRadioButton.Enabled = advancedDownloadCheckBox.Checked;
			
			specificRuleInfoLabel.Enabled = advancedDownloadCheckBox.Checked;
			routingRuleListView.Enabled = advancedDownloadCheckBox.Checked;
			addButton.Enabled = advancedDownloadCheckBox.Checked;
			if ( advancedDownloadCheckBox.Checked )
			{
				ChangeSpecificFolderSubControlEnabled();
				ChangeSpecificRuleSubControlEnabled();
			}
			else
			{
				specificFolderPathTextBox.Enabled = false;
				referenceButton.Enabled = false;
				ReleaseAllSelectedRoutingRule();
			}
			
			moveUpButton.Enabled = false;
			moveDownButton.Enabled = false;
			modifyButton.Enabled = false;
			removeButton.Enabled = false;
		}
		
		/// <summary>
		/// Returns the priority of the last listed item, which after Initialize's sort is the
		/// largest, or 0 for an empty list, so the first added rule gets priority 1.
		/// </summary>
		private int GetLowestPriorityFromRoutingRule()
		{
			if ( routingRuleListView.Items.Count < 1 )
			{
				return 0;
			}

			int index = routingRuleListView.Items.Count - 1;
			return ( ( RoutingRuleListViewItem )( routingRuleListView.Items[index] ) ).Rule.Priority;
		}

		/// <summary>
		/// Collects rules in the list's current, sorted order; callers edit this list and write it
		/// back to config.
		/// </summary>
		private List<ConfigBase.RoutingRuleInfo> GetRulesFromRoutingRule()
		{
			List<ConfigBase.RoutingRuleInfo> rules = new List<ConfigBase.RoutingRuleInfo>();
			foreach ( RoutingRuleListViewItem item in routingRuleListView.Items )
			{
				rules.Add( item.Rule );
			}
			
			return rules;
		}

		/// <summary>
		/// Selects the item with the given priority. If no item matches, it retries with the
		/// largest priority seen (at least 1). Example: priorities 1 and 2 remain and 3 is
		/// requested, so nothing matches, max becomes 2, and the retry selects the rule with
		/// priority 2.
		/// </summary>
		private void SelectRoutingRule( int priority )
		{
			if ( routingRuleListView.Items.Count < 1 )
			{
				return;
			}

			int max = 1;
			for( int i = 0; i < routingRuleListView.Items.Count; i++ )
			{
				RoutingRuleListViewItem item = ( RoutingRuleListViewItem )( routingRuleListView.Items[i] );
				if ( item.Rule.Priority == priority )
				{
					routingRuleListView.Items[i].Selected = true;
					return;
				}
				
				if ( max < item.Rule.Priority )
				{
					max = item.Rule.Priority;
				}
			}
			SelectRoutingRule( max );
		}

		private void ReleaseAllSelectedRoutingRule()
		{
			for( int i = 0; i < routingRuleListView.Items.Count; i++ )
			{
				routingRuleListView.Items[i].Selected = false;
			}
		}

		#endregion
		#region Events

		/// <summary>
		/// The two radio buttons toggle together, so each change fires both handlers; each writes
		/// the same routing type to config, which keeps the two consistent.
		/// </summary>
		private void specificFolderRadioButton_CheckedChanged( object sender, EventArgs e )
		{
			try
			{
				if ( specificFolderRadioButton.Checked )
				{
					config.AdvancedDownloadRoutingRule = ConfigBase.AdvancedDownloadRoutingRuleType.SpecificFolder;
				}
				else
				{
					config.AdvancedDownloadRoutingRule = ConfigBase.AdvancedDownloadRoutingRuleType.SpecificRules;
				}
				
				ChangeAdvancedDownloadSubControlEnabled();
				
				if ( !isInitializingNow )
				{
					applyButton.Enabled = true;
				}
			}
			catch ( Exception ex )
			{
				MessageBox.ShowError( Glossary.GetFormatString( DownloaderInfomation.GlossaryID.CommonError, ex.Message ) );
			}
		}

		private void specificRuleRadioButton_CheckedChanged( object sender, EventArgs e )
		{
			try
			{
				if ( specificRuleRadioButton.Checked )
				{
					config.AdvancedDownloadRoutingRule = ConfigBase.AdvancedDownloadRoutingRuleType.SpecificRules;
				}
				else
				{
					config.AdvancedDownloadRoutingRule = ConfigBase.AdvancedDownloadRoutingRuleType.SpecificFolder;
				}
				
				ChangeAdvancedDownloadSubControlEnabled();
				
				if ( !isInitializingNow )
				{
					applyButton.Enabled = true;
				}
			}
			catch ( Exception ex )
			{
				MessageBox.ShowError( Glossary.GetFormatString( DownloaderInfomation.GlossaryID.CommonError, ex.Message ) );
			}
		}

		private void advancedDownloadCheckBox_CheckedChanged( object sender, EventArgs e )
		{
			try
			{
				config.EnablesAdvancedDownload = advancedDownloadCheckBox.Checked;
				
				ChangeAdvancedDownloadSubControlEnabled();
				
				if ( !isInitializingNow )
				{
					applyButton.Enabled = true;
				}
			}
			catch ( Exception ex )
			{
				MessageBox.ShowError( Glossary.GetFormatString( DownloaderInfomation.GlossaryID.CommonError, ex.Message ) );
			}
		}

		/// <summary>
		/// The dialog returns a folder ID. The ID is stored in config, and the box shows the path
		/// that config resolves for it.
		/// </summary>
		private void referenceButton_Click( object sender, EventArgs e )
		{
			try
			{
				using ( FolderSelectDialog f = new FolderSelectDialog( config ) )
				{
					if ( f.ShowDialog() == DialogResult.OK )
					{
						string selectedPath = f.SelectedFolderID;
						config.AdvancedDownlaodSpecificFolderID = selectedPath;
						specificFolderPathTextBox.Text = config.GetAliasFolderPath( selectedPath );
						applyButton.Enabled = true;
					}
				}
			}
			catch ( Exception ex )
			{
				MessageBox.ShowError( Glossary.GetFormatString( DownloaderInfomation.GlossaryID.CommonError, ex.Message ) );
			}
		}

		/// <summary>
		/// Enables the per-item buttons for the single selected rule (the list does not allow
		/// multiple selection). Priority 1 cannot move up, and the rule whose priority equals the
		/// last item's cannot move down.
		/// </summary>
		private void routingRuleListView_SelectedIndexChanged( object sender, EventArgs e )
		{
			try
			{
				if ( routingRuleListView.SelectedItems.Count < 1 )
				{
					moveUpButton.Enabled = false;
					moveDownButton.Enabled = false;
					modifyButton.Enabled = false;
					removeButton.Enabled = false;
					return;
				}
				
				modifyButton.Enabled = true;
				removeButton.Enabled = true;
				
				int lowestPriority = GetLowestPriorityFromRoutingRule();
				int targetPriority = ( ( RoutingRuleListViewItem )( routingRuleListView.SelectedItems[0] ) ).Rule.Priority;
				if ( targetPriority == 1 )
				{
					moveUpButton.Enabled = false;
				}
				else
				{
					moveUpButton.Enabled = true;
				}
				
				if ( targetPriority == lowestPriority )
				{
					moveDownButton.Enabled = false;
				}
				else
				{
					moveDownButton.Enabled = true;
				}
			}
			catch ( Exception ex )
			{
				MessageBox.ShowError( Glossary.GetFormatString( DownloaderInfomation.GlossaryID.CommonError, ex.Message ) );
			}
		}

		/// <summary>
		/// The new rule starts one past the highest existing priority, e.g. 4 when rules 1 to 3
		/// exist. The dialog edits it, and the list is saved and reloaded only if the user
		/// confirms.
		/// </summary>
		private void addButton_Click( object sender, EventArgs e )
		{
			try
			{
				int lowestPriority = GetLowestPriorityFromRoutingRule();
				ConfigBase.RoutingRuleInfo info = new ConfigBase.RoutingRuleInfo();
				info.Priority = lowestPriority + 1;
				using ( RoutingRuleSettingDialog dialog = new RoutingRuleSettingDialog( info, config ) )
				{
					if ( dialog.ShowDialog() == DialogResult.OK )
					{
						List<ConfigBase.RoutingRuleInfo> rules = GetRulesFromRoutingRule();
						rules.Add( dialog.Rule );
						config.AdvancedDownlaodRoutingRuleList = rules;
						
						Initialize();
						
						applyButton.Enabled = true;
					}
				}
			}
			catch ( Exception ex )
			{
				MessageBox.ShowError( Glossary.GetFormatString( DownloaderInfomation.GlossaryID.CommonError, ex.Message ) );
			}
		}

		/// <summary>
		/// With nothing selected, the list and button states are reloaded from config instead of
		/// opening the dialog.
		/// </summary>
		private void modifyButton_Click( object sender, EventArgs e )
		{
			try
			{
				if ( routingRuleListView.SelectedItems.Count < 1 )
				{
					Initialize();
					ChangeAdvancedDownloadSubControlEnabled();
					return;
				}
				
				RoutingRuleListViewItem item = ( RoutingRuleListViewItem )( routingRuleListView.SelectedItems[0] );
				using ( RoutingRuleSettingDialog dialog = new RoutingRuleSettingDialog( item.Rule, config ) )
				{
					if ( dialog.ShowDialog() == DialogResult.OK )
					{
						// The old rule is taken out and the edited one added; Initialize then
						// re-sorts by priority and the edited rule is reselected by its priority.
						List<ConfigBase.RoutingRuleInfo> routingRuleInfos = GetRulesFromRoutingRule();
						routingRuleInfos.Remove( item.Rule );
						routingRuleInfos.Add( dialog.Rule );
						config.AdvancedDownlaodRoutingRuleList = routingRuleInfos;
						
						Initialize();
						SelectRoutingRule( dialog.Rule.Priority );
						
						applyButton.Enabled = true;
					}
				}
			}
			catch ( Exception ex )
			{
				MessageBox.ShowError( Glossary.GetFormatString( DownloaderInfomation.GlossaryID.CommonError, ex.Message ) );
			}
		}

		private void removeButton_Click( object sender, EventArgs e )
		{
			try
			{
				if ( routingRuleListView.SelectedItems.Count < 1 )
				{
					Initialize();
					ChangeAdvancedDownloadSubControlEnabled();
					return;
				}

				RoutingRuleListViewItem item = ( RoutingRuleListViewItem )( routingRuleListView.SelectedItems[0] );
				// The rule is removed only after the user answers Yes.
				if ( MessageBox.ShowQuestion( Glossary.GetFormatString( 80028,
						new int[] { DownloaderInfomation.GlossaryID.RoutingRule } ) ) == DialogResult.Yes )
				{
					List<ConfigBase.RoutingRuleInfo> infos = GetRulesFromRoutingRule();
					infos.Remove( item.Rule );
					
					List<ConfigBase.RoutingRuleInfo> newInfos = new List<ConfigBase.RoutingRuleInfo>( infos.Count );
					// Priorities above the removed one move down by one so the numbering has no
					// gap. Example: removing 2 from 1, 2, 3, 4 turns 3 into 2 and 4 into 3.
					foreach ( ConfigBase.RoutingRuleInfo info in infos )
					{
						ConfigBase.RoutingRuleInfo newInfo = info;
						if ( newInfo.Priority > item.Rule.Priority )
						{
							--newInfo.Priority;
						}
						newInfos.Add( newInfo );
					}
					
					config.AdvancedDownlaodRoutingRuleList = newInfos;
					
					Initialize();
					// Reselecting the removed priority number picks the rule that moved into that
					// place, or falls back to the highest remaining rule when the last one was
					// removed. An empty list instead resets the button states.
					if ( routingRuleListView.Items.Count > 0 )
					{
						SelectRoutingRule( item.Rule.Priority );
					}
					else
					{
						ChangeAdvancedDownloadSubControlEnabled();
					}
					
					applyButton.Enabled = true;
				}
			}
			catch ( Exception ex )
			{
				MessageBox.ShowError( Glossary.GetFormatString( DownloaderInfomation.GlossaryID.CommonError, ex.Message ) );
			}
		}

		/// <summary>
		/// Swaps priorities with the rule just above. Example: selected rule 3 becomes 2, the old
		/// rule 2 becomes 3, and after re-sorting rule 2 is selected, which keeps the moved rule
		/// highlighted.
		/// </summary>
		private void moveUpButton_Click( object sender, EventArgs e )
		{
			try
			{
				if ( routingRuleListView.SelectedItems.Count < 1 )
				{
					Initialize();
					ChangeAdvancedDownloadSubControlEnabled();
					return;
				}
				
				RoutingRuleListViewItem item = ( RoutingRuleListViewItem )( routingRuleListView.SelectedItems[0] );
				
				List<ConfigBase.RoutingRuleInfo> infos = GetRulesFromRoutingRule();
				List<ConfigBase.RoutingRuleInfo> newInfos = new List<ConfigBase.RoutingRuleInfo>( infos.Count );
				int prePriority = item.Rule.Priority - 1;
				foreach ( ConfigBase.RoutingRuleInfo info in infos )
				{
					ConfigBase.RoutingRuleInfo newInfo = info;
					if ( newInfo.Priority == item.Rule.Priority )
					{
						--newInfo.Priority;
					}
					else if ( newInfo.Priority == prePriority )
					{
						++newInfo.Priority;
					}
					
					newInfos.Add( newInfo );
				}
				
				config.AdvancedDownlaodRoutingRuleList = newInfos;
				Initialize();
				SelectRoutingRule( prePriority );

				applyButton.Enabled = true;
			}
			catch ( Exception ex )
			{
				MessageBox.ShowError( Glossary.GetFormatString( DownloaderInfomation.GlossaryID.CommonError, ex.Message ) );
			}
		}

		/// <summary>
		/// Same swap, downward: prePriority here is the next larger priority. Example: selected 2
		/// becomes 3, old 3 becomes 2, and priority 3 is then selected.
		/// </summary>
		private void moveDownButton_Click( object sender, EventArgs e )
		{
			try
			{
				if ( routingRuleListView.SelectedItems.Count < 1 )
				{
					Initialize();
					ChangeAdvancedDownloadSubControlEnabled();
					return;
				}
				
				RoutingRuleListViewItem item = ( RoutingRuleListViewItem )( routingRuleListView.SelectedItems[0] );
				
				List<ConfigBase.RoutingRuleInfo> infos = GetRulesFromRoutingRule();
				List<ConfigBase.RoutingRuleInfo> newInfos = new List<ConfigBase.RoutingRuleInfo>( infos.Count );
				int prePriority = item.Rule.Priority + 1;
				foreach ( ConfigBase.RoutingRuleInfo info in infos )
				{
					ConfigBase.RoutingRuleInfo newInfo = info;
					if ( newInfo.Priority == item.Rule.Priority )
					{
						++newInfo.Priority;
					}
					else if ( newInfo.Priority == prePriority )
					{
						--newInfo.Priority;
					}
					
					newInfos.Add( newInfo );
				}
				
				config.AdvancedDownlaodRoutingRuleList = newInfos;
				Initialize();
				SelectRoutingRule( prePriority );
				
				applyButton.Enabled = true;
			}
			catch ( Exception ex )
			{
				MessageBox.ShowError( Glossary.GetFormatString( DownloaderInfomation.GlossaryID.CommonError, ex.Message ) );
			}
		}
		
		#endregion
	}
}
