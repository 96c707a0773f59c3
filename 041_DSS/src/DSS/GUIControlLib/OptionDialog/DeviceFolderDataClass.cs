/*
 * Holds one device folder's settings as properties for a PropertyGrid, where attributes pick what
 * is shown and under which label, and nested string converters supply the drop-down choices. The
 * page showing the folder is kept in parentDetailUCClass. Setting FolderName asks that page to vet
 * the name and, once the name is accepted, tells the page to apply the change. WorkType's choices
 * come from strWorkTypeNames, and turning Encryption on depends on editEncryption, so both should
 * be set before the grid edits the object. Subclasses override the virtual encryption and voice
 * recognition properties to change which of them the grid shows.
 */
using System.ComponentModel;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// デバイスフォルダ 1 つのプロパティ（デバイス設定のフォルダページの PropertyGrid に表示します）
    /// </summary>
    public class DeviceFolderDataClass
    {
        /// <summary>
        /// The string fields start empty. WorkType, EncryptionType and Password also turn a null
        /// assignment into an empty string, but FolderName stores whatever passes the page's check.
        /// </summary>
        private string folderName = "";
        private string workType = "";
        private bool encryption;
        private string encryptionType = "";
        private string password = "";

        /// <summary>このフォルダを表示しているページ（フォルダ名の検査と変更の通知に使います）</summary>
        [Browsable(false)]
        public DeviceFolderDetailUC parentDetailUCClass { get; set; }

        /// <summary>選べるワークタイプ</summary>
        [Browsable(false)]
        public string[] strWorkTypeNames { get; set; }

        /// <summary>プロパティがロックされているか</summary>
        [Browsable(false)]
        public bool lockedData { get; set; }

        /// <summary>暗号化を設定できるか（DSS モードがオフのときは設定できません）</summary>
        [Browsable(false)]
        public bool editEncryption { get; set; }

        [DisplayName("Enabled")]
        public bool Enabled { get; set; }

        /// <summary>フォルダ名（デバイスのフォルダ名として使えない名前は受け付けません）</summary>
        [DisplayName("Folder Name")]
        public string FolderName
        {
            get { return folderName; }
            set
            {
                // A rejected name returns before storing or notifying, so the old name stays. With
                // no page attached, every name is accepted and nobody is notified.
                if (parentDetailUCClass != null && !parentDetailUCClass.CheckInputFolderName(value))
                    return;
                folderName = value;
                // The notice comes after the store, so the page hears only about names it
                // accepted.
                if (parentDetailUCClass != null)
                    parentDetailUCClass.CallApplySetting();
            }
        }

        /// <summary>ワークタイプ（空文字列はワークタイプなし）</summary>
        [DisplayName("Worktype")]
        [TypeConverter(typeof(WorkTypeConverter))]
        public string WorkType
        {
            get { return workType; }
            // Null becomes the empty string, which the converter offers as the no-worktype choice.
            set { workType = value ?? ""; }
        }

        [DisplayName("AutoLock")]
        public bool AutoLock { get; set; }

        [DisplayName("Encryption")]
        public virtual bool Encryption
        {
            get { return encryption; }
            set
            {
                // Turning encryption off is always kept. Turning it on is kept only while
                // editEncryption is true, and is otherwise dropped without any error.
                if (editEncryption || !value)
                    encryption = value;
            }
        }

        /// <summary>暗号化の種類（なし／標準／強）。種類を選べる機種のフォルダで表示します</summary>
        [DisplayName("Encryption")]
        [Browsable(false)]
        [TypeConverter(typeof(EncryptionTypeConverter))]
        public virtual string EncryptionType
        {
            get { return encryptionType; }
            set { encryptionType = value ?? ""; }
        }

        [DisplayName("Password")]
        [PasswordPropertyText(true)]
        public string Password
        {
            get { return password; }
            set { password = value ?? ""; }
        }

        /// <summary>音声認識の対象フォルダか。音声認識に対応した機種のフォルダで表示します</summary>
        [DisplayName("Voice Recognition")]
        [Browsable(false)]
        public virtual bool VoiceRecognition { get; set; }

        /// <summary>ワークタイプの選択肢（このフォルダの strWorkTypeNames と「なし」）</summary>
        private class WorkTypeConverter : StringConverter
        {
            /// <summary>
            /// Returning true here and in GetStandardValuesExclusive makes the grid show a closed
            /// drop-down list instead of a free text box.
            /// </summary>
            public override bool GetStandardValuesSupported(ITypeDescriptorContext context) { return true; }

            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) { return true; }

            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                // The empty entry comes first, so the no-worktype choice is offered even when
                // there is no context or no name list.
                var values = new System.Collections.Generic.List<string> { "" };
                // context.Instance is the object being edited. Anything other than a
                // DeviceFolderDataClass gives null, and then only the empty entry is returned.
                DeviceFolderDataClass data = context == null ? null : context.Instance as DeviceFolderDataClass;
                if (data != null && data.strWorkTypeNames != null)
                    values.AddRange(data.strWorkTypeNames);
                return new StandardValuesCollection(values);
            }
        }

        /// <summary>暗号化の種類の選択肢</summary>
        private class EncryptionTypeConverter : StringConverter
        {
            public override bool GetStandardValuesSupported(ITypeDescriptorContext context) { return true; }

            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) { return true; }

            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                // The choices are the localized glossary texts, so the value stored in
                // EncryptionType is one of these strings in the current language.
                return new StandardValuesCollection(new string[] {
                    GUIResourceLib.Glossary.GetString(1271),
                    GUIResourceLib.Glossary.GetString(2292),
                    GUIResourceLib.Glossary.GetString(2293) });
            }
        }
    }
}
