using System.Drawing;
using System.Windows.Forms;
using Glossary = DSS.GUIResourceLib.Glossary;

namespace DSS.CommonGUILib
{
    /// <summary>
    /// Asks whether a dictation recorded under another maker's licence is to be imported: import
    /// or skip this one, or all the others of the import too, or cancel the import.
    /// </summary>
    public class ImportDSSLicenseConfirmationDialog : Form
    {
        /// <summary>
        /// The answer; the callers name each answer in two ways.
        /// </summary>
        public enum ImportNonMinozaDSS
        {
            NONE = 0,
            Cancel = 1,
            CANCEL = Cancel,
            Import = 2,
            YES = Import,
            ImportAll = 3,
            YES_ALWAYS = ImportAll,
            Skip = 4,
            NO = Skip,
            SkipAll = 5,
            NO_ALWAYS = SkipAll,
        }

        private ImportNonMinozaDSS selection = ImportNonMinozaDSS.Cancel;
        private readonly Button importAllButton;
        private readonly Button skipAllButton;

        public ImportDSSLicenseConfirmationDialog(string fileName)
        {
            Text = "Import";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(460, 110);

            Label message = new Label();
            message.Text = string.Format("\"{0}\" was not recorded with a recorder of this product. Import it?", fileName);
            message.SetBounds(12, 12, 436, 40);
            Controls.Add(message);
            AddButton("Import", ImportNonMinozaDSS.Import, 12);
            importAllButton = AddButton("Import all", ImportNonMinozaDSS.ImportAll, 100);
            AddButton("Skip", ImportNonMinozaDSS.Skip, 188);
            skipAllButton = AddButton("Skip all", ImportNonMinozaDSS.SkipAll, 276);
            CancelButton = AddButton(Glossary.GetString(1002), ImportNonMinozaDSS.Cancel, 364);
        }

        private Button AddButton(string caption, ImportNonMinozaDSS answer, int x)
        {
            Button button = new Button();
            button.Text = caption;
            button.SetBounds(x, 72, 84, 26);
            button.Click += (sender, e) =>
            {
                selection = answer;
                DialogResult = answer == ImportNonMinozaDSS.Cancel ? DialogResult.Cancel : DialogResult.OK;
            };
            Controls.Add(button);
            return button;
        }

        /// <summary>
        /// For an import of one dictation: the answers for all the others are not offered.
        /// </summary>
        public void TransformForSingleDictation()
        {
            importAllButton.Visible = false;
            skipAllButton.Visible = false;
        }

        /// <summary>
        /// The answer given; Cancel when the dialog was closed.
        /// </summary>
        public ImportNonMinozaDSS GetUserSelection()
        {
            return selection;
        }
    }
}
