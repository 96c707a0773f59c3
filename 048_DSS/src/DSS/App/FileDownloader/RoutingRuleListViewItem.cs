/*
 * List-view row for one automatic routing rule, showing its author ID, worktype ID and the given
 * folder path as three columns while keeping the rule object for later retrieval.
 */
using System.Windows.Forms;

namespace DSS.App.FileDownloader
{
	/// <summary>
	/// 自動振り分け規則をListViewに保持するためのクラス.
	/// </summary>
	internal class RoutingRuleListViewItem : ListViewItem
	{
		private ConfigBase.RoutingRuleInfo rule;
		/// <summary>自動振り分け規則を取得.</summary>
		public ConfigBase.RoutingRuleInfo Rule
		{
			get { return rule; }
		}

		/// <summary>引数の参照渡しの保持.</summary>
		/// <param name="rule">規則情報</param>
		/// <param name="aliasFolderPath">格納先フォルダパス</param>
		public RoutingRuleListViewItem(ConfigBase.RoutingRuleInfo rule, string aliasFolderPath)
			: base(new string[] { rule.AuthorID, rule.WorktypeID, aliasFolderPath })
		{
			// Keeps the reference, so later changes to the rule are seen through Rule but not in
			// the column text set at construction.
			this.rule = rule;
		} // RoutingRuleListViewItem()
	}
}
