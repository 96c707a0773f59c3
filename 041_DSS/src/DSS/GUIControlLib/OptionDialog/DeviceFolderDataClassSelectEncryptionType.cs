/*
 * Folder data for models that choose an encryption type: it hides the on/off Encryption property,
 * shows EncryptionType, and ignores changes to the type while editEncryption is false.
 */
using System.ComponentModel;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// 暗号化の種類を選べる機種のデバイスフォルダ（暗号化の有無の代わりに種類を表示します）
    /// </summary>
    public class DeviceFolderDataClassSelectEncryptionType : DeviceFolderDataClass
    {
        [Browsable(false)]
        public override bool Encryption
        {
            get { return base.Encryption; }
            set { base.Encryption = value; }
        }

        [Browsable(true)]
        public override string EncryptionType
        {
            get { return base.EncryptionType; }
            set
            {
                if (editEncryption)
                    base.EncryptionType = value;
            }
        }
    }
}
