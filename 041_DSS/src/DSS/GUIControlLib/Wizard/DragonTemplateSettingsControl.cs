/*
 * Wizard page that lists the RTF files of the template folder in a drop-down headed by None, and
 * ties the chosen file to the author's rule that covers all work types. The drop-down items hold
 * file names, while templatePaths holds the full paths in the same order, one position behind.
 * LoadOptions fills both lists and selects the author's current template, and WriteBackOptions
 * edits the rule in the option cache.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using DSS.GUIResourceLib;
using OptionManagement;
using Label = System.Windows.Forms.Label;

namespace DSS.GUIControlLib.Wizard
{
	/// <summary>
	/// セットアップウィザードの音声認識のテンプレートのページです。テンプレートのフォルダ（SRTemplates）の
	/// テンプレートから作者の文書に使うものを選び、テンプレートの規則（作者、全ワークタイプ）に書き戻します。
	/// </summary>
	public class DragonTemplateSettingsControl : MainControlBase
	{
		/// <summary>
		/// 音声認識のテンプレートのフォルダ
		/// </summary>
		public static class SRTemplatesManager
		{
			/// <summary>既定のテンプレートのファイル名</summary>
			public const string DefaultTemplateFileName = "DefaultTemplate.rtf";

			/// <summary>
			/// プログラムのフォルダの既定のテンプレートを、テンプレートのフォルダにないときにコピーします
			/// </summary>
			public static void CopyToDefaultTemplateFile()
			{
				MethodBase method = MethodBase.GetCurrentMethod();
				try
				{
					// The default template is copied only when it exists next to the program and
					// is not yet in the folder, so an existing file is never overwritten.
					// CreateDirectory does nothing when the folder already exists. Any IO error is
					// logged, not thrown.
					string source = Path.Combine(Application.StartupPath, DefaultTemplateFileName);
					string folder = VRTemplateAccociationDialog.GetDefaultTemplatePath();
					string destination = Path.Combine(folder, DefaultTemplateFileName);
					if (File.Exists(source) && !File.Exists(destination))
					{
						Directory.CreateDirectory(folder);
						File.Copy(source, destination);
					}
				}
				catch (Exception ex)
				{
					Log.Output(Log.LogType.Error, method, ex.Message, ex);
				}
			}

			/// <summary>テンプレートのフォルダのテンプレート（RTF）</summary>
			public static string[] GetTemplateFiles()
			{
				string folder = VRTemplateAccociationDialog.GetDefaultTemplatePath();
				// Returns full paths. A missing folder gives an empty array, which leaves only
				// None in the list.
				return Directory.Exists(folder) ? Directory.GetFiles(folder, "*.rtf") : new string[0];
			}
		}

		private Label lblDescription;
		private ComboBox cboTemplate;
		/// <summary>
		/// Kept in step with the drop-down: item i, for i of 1 or more, is the file at
		/// templatePaths[i - 1].
		/// </summary>
		private List<string> templatePaths = new List<string>();
		private string authorID = string.Empty;

		public DragonTemplateSettingsControl()
		{
			this.lblDescription = new Label();
			this.lblDescription.Location = new Point(32, 48);
			this.lblDescription.Size = new Size(588, 29);
			this.cboTemplate = new ComboBox();
			this.cboTemplate.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboTemplate.Location = new Point(46, 90);
			this.cboTemplate.Name = "cboTemplate";
			this.cboTemplate.Size = new Size(285, 23);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.cboTemplate);
			this.Name = "DragonTemplateSettingsControl";
			this.Size = new Size(643, 371);
		}

		/// <summary>選んだテンプレートのパス（なしは空文字列）</summary>
		public string SelectedTemplate
		{
			get { return cboTemplate.SelectedIndex > 0 ? templatePaths[cboTemplate.SelectedIndex - 1] : string.Empty; }
			set
			{
				if (cboTemplate.Items.Count == 0)
				{
					return;
				}
				// IndexOf returns -1 when the path is not listed, so -1 + 1 selects None. A path
				// at position 2 selects item 3.
				cboTemplate.SelectedIndex = templatePaths.IndexOf(value) + 1;
			}
		}

		/// <summary>テンプレートを選ぶ作者を設定し、その作者の規則のテンプレートを選びます</summary>
		public void SetAuthorID(string authorID)
		{
			this.authorID = authorID ?? string.Empty;
			this.lblDescription.Text = string.Format(Glossary.GetString(Glossary.ID.SETUP_WIZARD_DRAGON_TEMPLATE_DESCRIPTION), this.authorID);
			CfgWfTemplate rule = FindRule(GetTemplateList());
			// Rules store the full path in strName, and SelectedTemplate compares against that
			// path.
			SelectedTemplate = rule != null ? rule.strName : string.Empty;
		}

		protected override void LoadOptions()
		{
			cboTemplate.Items.Clear();
			cboTemplate.Items.Add(Glossary.GetString(Glossary.ID.NONE));
			templatePaths.Clear();
			foreach (string path in SRTemplatesManager.GetTemplateFiles())
			{
				templatePaths.Add(path);
				cboTemplate.Items.Add(Path.GetFileName(path));
			}
			// The author may not be set yet. With an empty author ID, FindRule can match only a
			// rule whose author is empty.
			cboTemplate.SelectedIndex = 0;
			CfgWfTemplate rule = FindRule(GetTemplateList());
			SelectedTemplate = rule != null ? rule.strName : string.Empty;
		}

		/// <summary>作者の規則のテンプレートを選んだものにします（なければ規則を足す）</summary>
		public override bool WriteBackOptions()
		{
			if (!base.WriteBackOptions())
			{
				return true;
			}
			CfgWfVRTemplate template;
			if (CacheOptionManager.GetCfgWfVRTemplate(out template) != Return.NoError || template == null)
			{
				WriteErrorLog(MethodBase.GetCurrentMethod(), "OptionManagerにTemplateのXML情報がない");
				return false;
			}
			ArrayList templateList = template.cntTemplateList;
			CfgWfTemplate rule = FindRule(templateList);
			// With no rule and None chosen, nothing is added. Otherwise a new rule is made with an
			// empty work type, so FindRule finds it next time.
			if (rule == null)
			{
				if (string.IsNullOrEmpty(SelectedTemplate))
				{
					return true;
				}
				rule = new CfgWfTemplate();
				rule.strAuthor = authorID;
				rule.strWorkType = string.Empty;
				templateList.Add(rule);
			}
			rule.strName = SelectedTemplate;
			// The list is copied into a new ArrayList before it is set back on the settings.
			template.cntTemplateList = new ArrayList(templateList);
			return CacheOptionManager.SetCfgWfVRTemplate(template) == Return.NoError;
		}

		private ArrayList GetTemplateList()
		{
			CfgWfVRTemplate template;
			if (CacheOptionManager == null || CacheOptionManager.GetCfgWfVRTemplate(out template) != Return.NoError || template == null)
			{
				return new ArrayList();
			}
			return template.cntTemplateList;
		}

		private CfgWfTemplate FindRule(ArrayList templateList)
		{
			foreach (CfgWfTemplate rule in templateList)
			{
				if (rule.strAuthor == authorID && string.IsNullOrEmpty(rule.strWorkType))
				{
					return rule;
				}
			}
			return null;
		}
	}
}
