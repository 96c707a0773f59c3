/*
 * Builds the sub-category tree of the device settings page for three device models, with one
 * method per model. Each method fills trvSubCategory with a root node holding a common-settings
 * group and an administrative-settings group. Unless deviceCustomizationTool is set, it also adds
 * a second root node with one child. Every node carries a label from Glossary, a Tag holding a
 * value of that model's sub-category enum, and image keys built from an enum member name. The
 * three builders share one shape, except that the DS9500 one adds an email child to the common
 * group and three more children to the administrative group.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DSS.DSSLogger;
using DSS.GUIResourceLib;
using WordController;

namespace DSS.GUIControlLib.OptionDialog
{
	public partial class DeviceSettingUC : SettingUC
	{
		/// <summary>
		/// Builds the DS9000 tree: a root whose first child is a group of 3 common leaves and whose
		/// second child is a group of 9 administrative leaves, plus an optional button-function
		/// root. Nodes are appended to trvSubCategory.Nodes as they stand, so a caller that
		/// rebuilds the tree for another model must clear it first or the nodes appear twice.
		/// </summary>
		private void SetTreeViewForDS9000()
		{
			// Nodes.Add returns the new node, which is kept so both groups can be hung under it.
			var treeNode = trvSubCategory.Nodes.Add(Glossary.GetString(1770));
			// Root and group nodes take the Tag of their first leaf, here CommonSettingsGeneral,
			// so a Tag read from any node, leaf or not, is a usable sub-category value; only the
			// image differs.
			treeNode.Tag = SubCategoryTypeDS9000.CommonSettingsGeneral;
			// Image keys are the enum member name as text, so StandAlone gives the key
			// "StandAlone". The picture is looked up by that name in the tree's image list, so
			// renaming an enum member changes which image is found.
			treeNode.ImageKey = SubCategoryTypeDS9000.StandAlone.ToString();
			treeNode.SelectedImageKey = SubCategoryTypeDS9000.StandAlone.ToString();
			var treeNode2 = treeNode.Nodes.Add(Glossary.GetString(1267));
			treeNode2.Tag = SubCategoryTypeDS9000.CommonSettingsGeneral;
			treeNode2.ImageKey = SubCategoryTypeDS9000.CommonSettings.ToString();
			treeNode2.SelectedImageKey = SubCategoryTypeDS9000.CommonSettings.ToString();
			// Each leaf is then set through LastNode, which is the node just added only because
			// Nodes.Add appends at the end. Inserting at another position would make the following
			// Tag and image lines change the wrong node.
			treeNode2.Nodes.Add(Glossary.GetString(1043));
			// Label 1043 is used again for the administrative General leaf, and 1116 and 1679
			// likewise appear in both groups. Leaves therefore cannot be told apart by Text; the
			// Tag is what separates them.
			treeNode2.LastNode.Tag = SubCategoryTypeDS9000.CommonSettingsGeneral;
			treeNode2.LastNode.ImageKey = SubCategoryTypeDS9000.CommonSettingsGeneral.ToString();
			treeNode2.LastNode.SelectedImageKey = SubCategoryTypeDS9000.CommonSettingsGeneral.ToString();
			// The General leaf is selected as soon as it exists, before its siblings and the
			// administrative group are added, so it is the node that starts out selected once this
			// model's tree is built.
			trvSubCategory.SelectedNode = treeNode2.LastNode;
			treeNode2.Nodes.Add(Glossary.GetString(1116));
			treeNode2.LastNode.Tag = SubCategoryTypeDS9000.Recording;
			treeNode2.LastNode.ImageKey = SubCategoryTypeDS9000.Recording.ToString();
			treeNode2.LastNode.SelectedImageKey = SubCategoryTypeDS9000.Recording.ToString();
			treeNode2.Nodes.Add(Glossary.GetString(1679));
			treeNode2.LastNode.Tag = SubCategoryTypeDS9000.Display;
			treeNode2.LastNode.ImageKey = SubCategoryTypeDS9000.Display.ToString();
			treeNode2.LastNode.SelectedImageKey = SubCategoryTypeDS9000.Display.ToString();
			// Second child of the root: the administrative group. Its Tag
			// AdministrativeSettingGeneral matches its first leaf, while its image comes from the
			// AdministrativeSetting member, which no leaf uses as a Tag.
			var treeNode3 = treeNode.Nodes.Add(Glossary.GetString(1338));
			treeNode3.Tag = SubCategoryTypeDS9000.AdministrativeSettingGeneral;
			treeNode3.ImageKey = SubCategoryTypeDS9000.AdministrativeSetting.ToString();
			treeNode3.SelectedImageKey = SubCategoryTypeDS9000.AdministrativeSetting.ToString();
			treeNode3.Nodes.Add(Glossary.GetString(1043));
			treeNode3.LastNode.Tag = SubCategoryTypeDS9000.AdministrativeSettingGeneral;
			treeNode3.LastNode.ImageKey = SubCategoryTypeDS9000.AdministrativeSettingGeneral.ToString();
			treeNode3.LastNode.SelectedImageKey = SubCategoryTypeDS9000.AdministrativeSettingGeneral.ToString();
			treeNode3.Nodes.Add(Glossary.GetString(1679));
			treeNode3.LastNode.Tag = SubCategoryTypeDS9000.AdministrativeSettingDisplay;
			treeNode3.LastNode.ImageKey = SubCategoryTypeDS9000.AdministrativeSettingDisplay.ToString();
			treeNode3.LastNode.SelectedImageKey = SubCategoryTypeDS9000.AdministrativeSettingDisplay.ToString();
			treeNode3.Nodes.Add(Glossary.GetString(2052));
			treeNode3.LastNode.Tag = SubCategoryTypeDS9000.Security;
			treeNode3.LastNode.ImageKey = SubCategoryTypeDS9000.Security.ToString();
			treeNode3.LastNode.SelectedImageKey = SubCategoryTypeDS9000.Security.ToString();
			treeNode3.Nodes.Add(Glossary.GetString(1613));
			treeNode3.LastNode.Tag = SubCategoryTypeDS9000.AuthorList;
			treeNode3.LastNode.ImageKey = SubCategoryTypeDS9000.AuthorList.ToString();
			treeNode3.LastNode.SelectedImageKey = SubCategoryTypeDS9000.AuthorList.ToString();
			treeNode3.Nodes.Add(Glossary.GetString(1150));
			treeNode3.LastNode.Tag = SubCategoryTypeDS9000.WorktypeList;
			treeNode3.LastNode.ImageKey = SubCategoryTypeDS9000.WorktypeList.ToString();
			treeNode3.LastNode.SelectedImageKey = SubCategoryTypeDS9000.WorktypeList.ToString();
			// This label alone is fetched with GetStringTrimAccesskey instead of GetString, and
			// the same call is made in all three builders.
			treeNode3.Nodes.Add(Glossary.GetStringTrimAccesskey(2051));
			treeNode3.LastNode.Tag = SubCategoryTypeDS9000.Folder;
			treeNode3.LastNode.ImageKey = SubCategoryTypeDS9000.Folder.ToString();
			treeNode3.LastNode.SelectedImageKey = SubCategoryTypeDS9000.Folder.ToString();
			treeNode3.Nodes.Add(Glossary.GetString(1116));
			treeNode3.LastNode.Tag = SubCategoryTypeDS9000.Dictation;
			treeNode3.LastNode.ImageKey = SubCategoryTypeDS9000.Dictation.ToString();
			treeNode3.LastNode.SelectedImageKey = SubCategoryTypeDS9000.Dictation.ToString();
			treeNode3.Nodes.Add(Glossary.GetString(1649));
			treeNode3.LastNode.Tag = SubCategoryTypeDS9000.Button;
			treeNode3.LastNode.ImageKey = SubCategoryTypeDS9000.Button.ToString();
			treeNode3.LastNode.SelectedImageKey = SubCategoryTypeDS9000.Button.ToString();
			treeNode3.Nodes.Add(Glossary.GetString(1703));
			treeNode3.LastNode.Tag = SubCategoryTypeDS9000.HandsFree;
			treeNode3.LastNode.ImageKey = SubCategoryTypeDS9000.HandsFree.ToString();
			treeNode3.LastNode.SelectedImageKey = SubCategoryTypeDS9000.HandsFree.ToString();
			// The button-function root and its single leaf are added only when
			// deviceCustomizationTool is false; when it is true, the tree ends with the
			// administrative group.
			if (!deviceCustomizationTool)
			{
				var treeNode4 = trvSubCategory.Nodes.Add(Glossary.GetString(1673));
				treeNode4.Tag = SubCategoryTypeDS9000.ButtonFunction;
				// The root's Tag is ButtonFunction, the same as its only leaf, while its image
				// uses the PCLink member.
				treeNode4.ImageKey = SubCategoryTypeDS9000.PCLink.ToString();
				treeNode4.SelectedImageKey = SubCategoryTypeDS9000.PCLink.ToString();
				treeNode4.Nodes.Add(Glossary.GetString(2075));
				treeNode4.LastNode.Tag = SubCategoryTypeDS9000.ButtonFunction;
				treeNode4.LastNode.ImageKey = SubCategoryTypeDS9000.ButtonFunction.ToString();
				treeNode4.LastNode.SelectedImageKey = SubCategoryTypeDS9000.ButtonFunction.ToString();
			}
		}

		/// <summary>
		/// Builds the DS9100 tree with the same nodes, labels and order as the DS9000 builder,
		/// differing only in taking Tag and image values from SubCategoryTypeDS9100. A change to
		/// one model's layout must be made here too if the two are to stay alike.
		/// </summary>
		private void SetTreeViewForDS9100()
		{
			var treeNode = trvSubCategory.Nodes.Add(Glossary.GetString(1770));
			treeNode.Tag = SubCategoryTypeDS9100.CommonSettingsGeneral;
			treeNode.ImageKey = SubCategoryTypeDS9100.StandAlone.ToString();
			treeNode.SelectedImageKey = SubCategoryTypeDS9100.StandAlone.ToString();
			var treeNode2 = treeNode.Nodes.Add(Glossary.GetString(1267));
			treeNode2.Tag = SubCategoryTypeDS9100.CommonSettingsGeneral;
			treeNode2.ImageKey = SubCategoryTypeDS9100.CommonSettings.ToString();
			treeNode2.SelectedImageKey = SubCategoryTypeDS9100.CommonSettings.ToString();
			treeNode2.Nodes.Add(Glossary.GetString(1043));
			treeNode2.LastNode.Tag = SubCategoryTypeDS9100.CommonSettingsGeneral;
			treeNode2.LastNode.ImageKey = SubCategoryTypeDS9100.CommonSettingsGeneral.ToString();
			treeNode2.LastNode.SelectedImageKey = SubCategoryTypeDS9100.CommonSettingsGeneral.ToString();
			// As in the DS9000 builder, selection lands on the common General leaf before the rest
			// of the tree exists.
			trvSubCategory.SelectedNode = treeNode2.LastNode;
			treeNode2.Nodes.Add(Glossary.GetString(1116));
			treeNode2.LastNode.Tag = SubCategoryTypeDS9100.Recording;
			treeNode2.LastNode.ImageKey = SubCategoryTypeDS9100.Recording.ToString();
			treeNode2.LastNode.SelectedImageKey = SubCategoryTypeDS9100.Recording.ToString();
			treeNode2.Nodes.Add(Glossary.GetString(1679));
			treeNode2.LastNode.Tag = SubCategoryTypeDS9100.Display;
			treeNode2.LastNode.ImageKey = SubCategoryTypeDS9100.Display.ToString();
			treeNode2.LastNode.SelectedImageKey = SubCategoryTypeDS9100.Display.ToString();
			var treeNode3 = treeNode.Nodes.Add(Glossary.GetString(1338));
			treeNode3.Tag = SubCategoryTypeDS9100.AdministrativeSettingGeneral;
			treeNode3.ImageKey = SubCategoryTypeDS9100.AdministrativeSetting.ToString();
			treeNode3.SelectedImageKey = SubCategoryTypeDS9100.AdministrativeSetting.ToString();
			treeNode3.Nodes.Add(Glossary.GetString(1043));
			treeNode3.LastNode.Tag = SubCategoryTypeDS9100.AdministrativeSettingGeneral;
			treeNode3.LastNode.ImageKey = SubCategoryTypeDS9100.AdministrativeSettingGeneral.ToString();
			treeNode3.LastNode.SelectedImageKey = SubCategoryTypeDS9100.AdministrativeSettingGeneral.ToString();
			treeNode3.Nodes.Add(Glossary.GetString(1679));
			treeNode3.LastNode.Tag = SubCategoryTypeDS9100.AdministrativeSettingDisplay;
			treeNode3.LastNode.ImageKey = SubCategoryTypeDS9100.AdministrativeSettingDisplay.ToString();
			treeNode3.LastNode.SelectedImageKey = SubCategoryTypeDS9100.AdministrativeSettingDisplay.ToString();
			treeNode3.Nodes.Add(Glossary.GetString(2052));
			treeNode3.LastNode.Tag = SubCategoryTypeDS9100.Security;
			treeNode3.LastNode.ImageKey = SubCategoryTypeDS9100.Security.ToString();
			treeNode3.LastNode.SelectedImageKey = SubCategoryTypeDS9100.Security.ToString();
			treeNode3.Nodes.Add(Glossary.GetString(1613));
			treeNode3.LastNode.Tag = SubCategoryTypeDS9100.AuthorList;
			treeNode3.LastNode.ImageKey = SubCategoryTypeDS9100.AuthorList.ToString();
			treeNode3.LastNode.SelectedImageKey = SubCategoryTypeDS9100.AuthorList.ToString();
			treeNode3.Nodes.Add(Glossary.GetString(1150));
			treeNode3.LastNode.Tag = SubCategoryTypeDS9100.WorktypeList;
			treeNode3.LastNode.ImageKey = SubCategoryTypeDS9100.WorktypeList.ToString();
			treeNode3.LastNode.SelectedImageKey = SubCategoryTypeDS9100.WorktypeList.ToString();
			treeNode3.Nodes.Add(Glossary.GetStringTrimAccesskey(2051));
			treeNode3.LastNode.Tag = SubCategoryTypeDS9100.Folder;
			treeNode3.LastNode.ImageKey = SubCategoryTypeDS9100.Folder.ToString();
			treeNode3.LastNode.SelectedImageKey = SubCategoryTypeDS9100.Folder.ToString();
			treeNode3.Nodes.Add(Glossary.GetString(1116));
			treeNode3.LastNode.Tag = SubCategoryTypeDS9100.Dictation;
			treeNode3.LastNode.ImageKey = SubCategoryTypeDS9100.Dictation.ToString();
			treeNode3.LastNode.SelectedImageKey = SubCategoryTypeDS9100.Dictation.ToString();
			treeNode3.Nodes.Add(Glossary.GetString(1649));
			treeNode3.LastNode.Tag = SubCategoryTypeDS9100.Button;
			treeNode3.LastNode.ImageKey = SubCategoryTypeDS9100.Button.ToString();
			treeNode3.LastNode.SelectedImageKey = SubCategoryTypeDS9100.Button.ToString();
			treeNode3.Nodes.Add(Glossary.GetString(1703));
			treeNode3.LastNode.Tag = SubCategoryTypeDS9100.HandsFree;
			treeNode3.LastNode.ImageKey = SubCategoryTypeDS9100.HandsFree.ToString();
			treeNode3.LastNode.SelectedImageKey = SubCategoryTypeDS9100.HandsFree.ToString();
			// Same deviceCustomizationTool check as in the other builders: false adds the
			// button-function root with its one leaf.
			if (!deviceCustomizationTool)
			{
				var treeNode4 = trvSubCategory.Nodes.Add(Glossary.GetString(1673));
				treeNode4.Tag = SubCategoryTypeDS9100.ButtonFunction;
				treeNode4.ImageKey = SubCategoryTypeDS9100.PCLink.ToString();
				treeNode4.SelectedImageKey = SubCategoryTypeDS9100.PCLink.ToString();
				treeNode4.Nodes.Add(Glossary.GetString(2075));
				treeNode4.LastNode.Tag = SubCategoryTypeDS9100.ButtonFunction;
				treeNode4.LastNode.ImageKey = SubCategoryTypeDS9100.ButtonFunction.ToString();
				treeNode4.LastNode.SelectedImageKey = SubCategoryTypeDS9100.ButtonFunction.ToString();
			}
		}

		/// <summary>
		/// Builds the DS9500 tree on the DS9000 layout with four extra leaves. An email leaf
		/// becomes the fourth common leaf, and wireless network, wireless download and
		/// administrative email leaves follow HandsFree, giving 4 common and 12 administrative
		/// leaves.
		/// </summary>
		private void SetTreeViewForDS9500()
		{
			var treeNode = trvSubCategory.Nodes.Add(Glossary.GetString(1770));
			treeNode.Tag = SubCategoryTypeDS9500.CommonSettingsGeneral;
			treeNode.ImageKey = SubCategoryTypeDS9500.StandAlone.ToString();
			treeNode.SelectedImageKey = SubCategoryTypeDS9500.StandAlone.ToString();
			var treeNode2 = treeNode.Nodes.Add(Glossary.GetString(1267));
			treeNode2.Tag = SubCategoryTypeDS9500.CommonSettingsGeneral;
			treeNode2.ImageKey = SubCategoryTypeDS9500.CommonSettings.ToString();
			treeNode2.SelectedImageKey = SubCategoryTypeDS9500.CommonSettings.ToString();
			treeNode2.Nodes.Add(Glossary.GetString(1043));
			treeNode2.LastNode.Tag = SubCategoryTypeDS9500.CommonSettingsGeneral;
			treeNode2.LastNode.ImageKey = SubCategoryTypeDS9500.CommonSettingsGeneral.ToString();
			treeNode2.LastNode.SelectedImageKey = SubCategoryTypeDS9500.CommonSettingsGeneral.ToString();
			trvSubCategory.SelectedNode = treeNode2.LastNode;
			treeNode2.Nodes.Add(Glossary.GetString(1116));
			treeNode2.LastNode.Tag = SubCategoryTypeDS9500.Recording;
			treeNode2.LastNode.ImageKey = SubCategoryTypeDS9500.Recording.ToString();
			treeNode2.LastNode.SelectedImageKey = SubCategoryTypeDS9500.Recording.ToString();
			treeNode2.Nodes.Add(Glossary.GetString(1679));
			treeNode2.LastNode.Tag = SubCategoryTypeDS9500.Display;
			treeNode2.LastNode.ImageKey = SubCategoryTypeDS9500.Display.ToString();
			treeNode2.LastNode.SelectedImageKey = SubCategoryTypeDS9500.Display.ToString();
			// Extra DS9500 common leaf, added after Display so the already selected General leaf
			// stays first in its group.
			treeNode2.Nodes.Add(Glossary.GetString(2679));
			treeNode2.LastNode.Tag = SubCategoryTypeDS9500.CommonEmail;
			treeNode2.LastNode.ImageKey = SubCategoryTypeDS9500.CommonEmail.ToString();
			treeNode2.LastNode.SelectedImageKey = SubCategoryTypeDS9500.CommonEmail.ToString();
			// Administrative group; as in the other two builders, its Tag
			// AdministrativeSettingGeneral equals the Tag of its first leaf.
			var treeNode3 = treeNode.Nodes.Add(Glossary.GetString(1338));
			treeNode3.Tag = SubCategoryTypeDS9500.AdministrativeSettingGeneral;
			treeNode3.ImageKey = SubCategoryTypeDS9500.AdministrativeSetting.ToString();
			treeNode3.SelectedImageKey = SubCategoryTypeDS9500.AdministrativeSetting.ToString();
			treeNode3.Nodes.Add(Glossary.GetString(1043));
			treeNode3.LastNode.Tag = SubCategoryTypeDS9500.AdministrativeSettingGeneral;
			treeNode3.LastNode.ImageKey = SubCategoryTypeDS9500.AdministrativeSettingGeneral.ToString();
			treeNode3.LastNode.SelectedImageKey = SubCategoryTypeDS9500.AdministrativeSettingGeneral.ToString();
			treeNode3.Nodes.Add(Glossary.GetString(1679));
			treeNode3.LastNode.Tag = SubCategoryTypeDS9500.AdministrativeSettingDisplay;
			treeNode3.LastNode.ImageKey = SubCategoryTypeDS9500.AdministrativeSettingDisplay.ToString();
			treeNode3.LastNode.SelectedImageKey = SubCategoryTypeDS9500.AdministrativeSettingDisplay.ToString();
			treeNode3.Nodes.Add(Glossary.GetString(2052));
			treeNode3.LastNode.Tag = SubCategoryTypeDS9500.Security;
			treeNode3.LastNode.ImageKey = SubCategoryTypeDS9500.Security.ToString();
			treeNode3.LastNode.SelectedImageKey = SubCategoryTypeDS9500.Security.ToString();
			treeNode3.Nodes.Add(Glossary.GetString(1613));
			treeNode3.LastNode.Tag = SubCategoryTypeDS9500.AuthorList;
			treeNode3.LastNode.ImageKey = SubCategoryTypeDS9500.AuthorList.ToString();
			treeNode3.LastNode.SelectedImageKey = SubCategoryTypeDS9500.AuthorList.ToString();
			treeNode3.Nodes.Add(Glossary.GetString(1150));
			treeNode3.LastNode.Tag = SubCategoryTypeDS9500.WorktypeList;
			treeNode3.LastNode.ImageKey = SubCategoryTypeDS9500.WorktypeList.ToString();
			treeNode3.LastNode.SelectedImageKey = SubCategoryTypeDS9500.WorktypeList.ToString();
			treeNode3.Nodes.Add(Glossary.GetStringTrimAccesskey(2051));
			treeNode3.LastNode.Tag = SubCategoryTypeDS9500.Folder;
			treeNode3.LastNode.ImageKey = SubCategoryTypeDS9500.Folder.ToString();
			treeNode3.LastNode.SelectedImageKey = SubCategoryTypeDS9500.Folder.ToString();
			treeNode3.Nodes.Add(Glossary.GetString(1116));
			treeNode3.LastNode.Tag = SubCategoryTypeDS9500.Dictation;
			treeNode3.LastNode.ImageKey = SubCategoryTypeDS9500.Dictation.ToString();
			treeNode3.LastNode.SelectedImageKey = SubCategoryTypeDS9500.Dictation.ToString();
			treeNode3.Nodes.Add(Glossary.GetString(1649));
			treeNode3.LastNode.Tag = SubCategoryTypeDS9500.Button;
			treeNode3.LastNode.ImageKey = SubCategoryTypeDS9500.Button.ToString();
			treeNode3.LastNode.SelectedImageKey = SubCategoryTypeDS9500.Button.ToString();
			treeNode3.Nodes.Add(Glossary.GetString(1703));
			treeNode3.LastNode.Tag = SubCategoryTypeDS9500.HandsFree;
			treeNode3.LastNode.ImageKey = SubCategoryTypeDS9500.HandsFree.ToString();
			treeNode3.LastNode.SelectedImageKey = SubCategoryTypeDS9500.HandsFree.ToString();
			// The wireless and email leaves follow HandsFree, so the first nine administrative
			// leaves keep the same order and labels as on the other two models.
			treeNode3.Nodes.Add(Glossary.GetString(2591));
			treeNode3.LastNode.Tag = SubCategoryTypeDS9500.WirelessNetwork;
			treeNode3.LastNode.ImageKey = SubCategoryTypeDS9500.WirelessNetwork.ToString();
			treeNode3.LastNode.SelectedImageKey = SubCategoryTypeDS9500.WirelessNetwork.ToString();
			treeNode3.Nodes.Add(Glossary.GetString(2622));
			treeNode3.LastNode.Tag = SubCategoryTypeDS9500.WirelessDownload;
			treeNode3.LastNode.ImageKey = SubCategoryTypeDS9500.WirelessDownload.ToString();
			treeNode3.LastNode.SelectedImageKey = SubCategoryTypeDS9500.WirelessDownload.ToString();
			// Label 2666 differs from the 2679 used for the common email leaf, and Tag and image
			// use the AdministrativeSettingsEmail member.
			treeNode3.Nodes.Add(Glossary.GetString(2666));
			treeNode3.LastNode.Tag = SubCategoryTypeDS9500.AdministrativeSettingsEmail;
			treeNode3.LastNode.ImageKey = SubCategoryTypeDS9500.AdministrativeSettingsEmail.ToString();
			treeNode3.LastNode.SelectedImageKey = SubCategoryTypeDS9500.AdministrativeSettingsEmail.ToString();
			// With deviceCustomizationTool true, the tree ends after these twelve administrative
			// leaves.
			if (!deviceCustomizationTool)
			{
				var treeNode4 = trvSubCategory.Nodes.Add(Glossary.GetString(1673));
				treeNode4.Tag = SubCategoryTypeDS9500.ButtonFunction;
				treeNode4.ImageKey = SubCategoryTypeDS9500.PCLink.ToString();
				treeNode4.SelectedImageKey = SubCategoryTypeDS9500.PCLink.ToString();
				// Label 2075 and Tag ButtonFunction match the single button-function leaf of the
				// other builders.
				treeNode4.Nodes.Add(Glossary.GetString(2075));
				treeNode4.LastNode.Tag = SubCategoryTypeDS9500.ButtonFunction;
				treeNode4.LastNode.ImageKey = SubCategoryTypeDS9500.ButtonFunction.ToString();
				treeNode4.LastNode.SelectedImageKey = SubCategoryTypeDS9500.ButtonFunction.ToString();
			}
		}
	}
}
