using System.Windows.Forms;
using OptionManagement;

namespace DSS.CommonGUILib
{
    /// <summary>
    /// The password dialog for the pro formats, which also offer the stronger encryption: the
    /// user chooses the standard or the 256-bit AES one.
    /// </summary>
    public class EncryptionProPasswordDialog : EncryptionPasswordDialog
    {
        private readonly ComboBox formatBox = new ComboBox();

        public EncryptionProPasswordDialog()
            : this(true)
        {
        }

        /// <summary>
        /// confirm: the password is typed twice (see EncryptionPasswordDialog).
        /// </summary>
        public EncryptionProPasswordDialog(bool confirm)
            : base(confirm)
        {
            formatBox.DropDownStyle = ComboBoxStyle.DropDownList;
            formatBox.Items.Add(EncryptionFormatType.STANDARD);
            formatBox.Items.Add(EncryptionFormatType.AES256);
            formatBox.SelectedIndex = 0;
            formatBox.SetBounds(12, 96, 296, 20);
            Controls.Add(formatBox);
        }

        public override EncryptionFormatType EncryptionFormat
        {
            get { return (EncryptionFormatType)formatBox.SelectedItem; }
        }
    }
}
