/*
 * Lets the user pick mail recipients from an address book and sort them into To, Cc and Bcc lists.
 * The caller fills the address book through EmailProfile and may preload entries through Sender or
 * the GetToData, GetCCData and GetBCCData setters, which take comma-separated "name/email"
 * strings. The To, Cc and Bcc buttons copy the selected address-book rows into the matching list
 * box, and each list box's context menu removes its selected entry. When the form closes, each
 * list is joined back into one comma-separated string, which the getters of those same properties
 * then return. Selection handlers enable buttons and menu items only when there is something for
 * them to act on.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Data;
using System.Windows.Forms;

namespace SOLLATRA.GUIControlLib.OptionDialog {
    /// <summary>
    /// POP.SMTP 메일 서버 주소록 조회를 담당하는 다이얼로그입니다.
    /// </summary>
    public class POPSMTPAddressDialog : DialogForm {
        /// <summary>
        /// Display strings for the title, columns, labels, buttons and delete menu items.
        /// InitializePOPSMTPAddressDialogComponent fills them from the glossary and copies them
        /// onto the controls.
        /// </summary>
        private string titleText,
            columnsNameText,
            columnsEmailText,
            addressBookText,
            messageRecipientsText,
            newContactText,
            propertiesText,
            toText,
            ccText,
            bccText,
            okText,
            cancelText,
            deleteText;

        /// <summary>
        /// Comma-joined recipient lists. Only the FormClosing handler writes them, so the matching
        /// getters return null until the dialog has closed once.
        /// </summary>
        private string toData,
            ccData,
            bccData;

        /// <summary>
        /// Each element must be a string array with the display name at index 0 and the email at
        /// index 1. Rows are appended after any existing ones, so setting the property twice lists
        /// every entry twice.
        /// </summary>
        public System.Collections.ArrayList EmailProfile {
            set {
                foreach (string[] item in value) {
                    addressListView.Items.Add(item[0]);
                    // The row just added is always the last one, so Count - 1 addresses it. The
                    // email goes into SubItems[1], where every other reader of the address book
                    // looks for it.
                    addressListView.Items[addressListView.Items.Count - 1].SubItems.Add(item[1]);
                }
            }
        }
        /// <summary>
        /// 보낸 사람의 Email 주소를 얻는다.
        /// </summary>
        public string Sender {
            // Returns the text before the first slash of the first To entry, which is the display
            // name. For example, "Name/name@host" gives "Name". An empty To list gives an empty
            // string.
            get {
                if (toListBox.Items.Count > 0) {
                    int borderIndex = toListBox.Items[0].ToString().IndexOf("/");
                    return toListBox.Items[0].ToString().Substring(0, borderIndex);
                }
                else
                    return "";
            }
            // Adds a "name/email" To entry for every address-book row whose display name equals
            // the value, so EmailProfile has to be set first. No match adds nothing, and several
            // matches add several entries.
            set {
                for (int i = 0; i < addressListView.Items.Count; i++) {
                    if (addressListView.Items[i].Text == value) {
                        toListBox.Items.Add(addressListView.Items[i].Text + "/" + addressListView.Items[i].SubItems[1].Text);
                    }
                }
            }
        }
        /// <summary>
        /// 받는 사람 정보를  저장한다.
        /// </summary>
        public string GetToData {
            get { return toData; }
            // Splits the value at commas and adds each piece to the To list without trimming. For
            // example, "A/a,B/b" gives two entries. A trailing comma leaves an empty remainder,
            // which ends the loop. The value itself is not stored in toData.
            set {
                string sTo = value;
                int wordStart = 0;
                while (sTo.Length != 0) {
                    wordStart = sTo.IndexOf(",");
                    if (wordStart < 0) {
                        toListBox.Items.Add(sTo);
                        break;
                    }
                    toListBox.Items.Add(sTo.Substring(0, wordStart));
                    sTo = sTo.Substring(wordStart + 1);
                }
            }
        }
        /// <summary>
        /// 참조자 정보를 저장한다.
        /// </summary>
        public string GetCCData {
            get { return ccData; }
            // Uses the same comma split as the To setter but fills the Cc list. An empty string
            // adds no entry because the loop condition fails at once.
            set {
                string sCC = value;
                int wordStart = 0;
                while (sCC.Length != 0) {
                    wordStart = sCC.IndexOf(",");
                    if (wordStart < 0) {
                        ccListBox.Items.Add(sCC);
                        break;
                    }
                    ccListBox.Items.Add(sCC.Substring(0, wordStart));
                    sCC = sCC.Substring(wordStart + 1);
                }
            }
        }
        /// <summary>
        /// 숨은 참조자 정보를 저장한다.
        /// </summary>
        public string GetBCCData {
            get { return bccData; }
            // Uses the same split for the Bcc list. A leading comma, as in ",A/a", adds an empty
            // entry before "A/a", because IndexOf returns 0 and Substring(0, 0) is empty.
            set {
                string sBCC = value;
                int wordStart = 0;
                while (sBCC.Length != 0) {
                    wordStart = sBCC.IndexOf(",");
                    if (wordStart < 0) {
                        bccListBox.Items.Add(sBCC);
                        break;
                    }
                    bccListBox.Items.Add(sBCC.Substring(0, wordStart));
                    sBCC = sBCC.Substring(wordStart + 1);
                }
            }
        }
        /// <summary>
        /// POP.SMTP 메일 서버 주소록 조회를 담당하는 다이얼로그의 새 인스턴스를 초기화합니다.
        /// </summary>
        public POPSMTPAddressDialog() {
            // The designer controls must exist before the glossary texts and list columns are
            // applied to them, so these two calls must stay in this order.
            InitializeComponent();
            InitializePOPSMTPAddressDialogComponent();
        }

        /// <summary>
        /// 다이얼로그 컴포넌트를 초기화합니다.
        /// </summary>
        private void InitializePOPSMTPAddressDialogComponent() {
            this.titleText = SOLLATRA.GUIResourceLib.Glossary.GetString(2726);
            this.columnsNameText = SOLLATRA.GUIResourceLib.Glossary.GetString(1134);
            this.columnsEmailText = SOLLATRA.GUIResourceLib.Glossary.GetString(1129);
            this.addressBookText = SOLLATRA.GUIResourceLib.Glossary.GetString(2723) + ":";
            this.messageRecipientsText = SOLLATRA.GUIResourceLib.Glossary.GetString(2727);
            this.newContactText = SOLLATRA.GUIResourceLib.Glossary.GetString(2728);
            this.propertiesText = SOLLATRA.GUIResourceLib.Glossary.GetString(1135);
            this.toText = SOLLATRA.GUIResourceLib.Glossary.GetString(2729);
            this.ccText = SOLLATRA.GUIResourceLib.Glossary.GetString(2725);
            this.bccText = SOLLATRA.GUIResourceLib.Glossary.GetString(2724);
            this.okText = SOLLATRA.GUIResourceLib.Glossary.GetString(1110);
            this.cancelText = SOLLATRA.GUIResourceLib.Glossary.GetString(1014);
            this.deleteText = SOLLATRA.GUIResourceLib.Glossary.GetString(1020);

            this.Text = this.titleText;
            // The columns are created here rather than in the designer: the name column is 75
            // pixels wide and the email column 200.
            this.addressListView.Columns.Add(this.columnsNameText, 75);
            this.addressListView.Columns.Add(this.columnsEmailText, 200);
            this.addressBookLabel.Text = this.addressBookText;
            this.recipientsLabel.Text = this.messageRecipientsText;
            this.newContactButton.Text = this.newContactText;
            this.propertiesButton.Text = this.propertiesText;
            this.toButton.Text = this.toText;
            this.ccButton.Text = this.ccText;
            this.bccButton.Text = this.bccText;
            this.okButton.Text = this.okText;
            this.cancelButton.Text = this.cancelText;
            // All three context menus share the same delete caption.
            this.deleteToMenuItem.Text = this.deleteText;
            this.deleteCCMenuItem.Text = this.deleteText;
            this.deleteBCCMenuItem.Text = this.deleteText;
        }

        /// <summary>
        /// 각 리스트에 사용자 정보를 추가합니다.
        /// </summary>
        /// <param name="SelectListBox">사용자 정보를 추가할 리스트</param>
        private void AddSelectItem(ListBox SelectListBox) {
            // Each selected address-book row becomes a "name/email" string, the same format the
            // recipient setters split and the Sender getter reads. The target list is scanned so
            // that an exact duplicate is not added.
            string strNewProfile = "";
            foreach (ListViewItem lvItem in addressListView.SelectedItems) {
                string strName = lvItem.Text;
                string strEmail = lvItem.SubItems[1].Text;
                strNewProfile = strName + '/' + strEmail;
                for (int i = 0; i < SelectListBox.Items.Count; i++) {
                    if ((string)SelectListBox.Items[i] == strNewProfile)
                        return;
                }
                SelectListBox.Items.Add(strNewProfile);
            }
        }

        /// <summary>
        /// 각 리스트에 선택된 사용자 정보를 제거합니다.
        /// </summary>
        /// <param name="SelectListBox">사용자 정보를 제거할 리스트</param>
        private void DeleteSelectItem(ListBox SelectListBox) {
            // This needs a selected entry. It is reached only from the delete menu items, and the
            // list SelectedIndexChanged handlers enable those only while SelectedIndex is not -1.
            SelectListBox.Items.RemoveAt(SelectListBox.SelectedIndex);
        }

        /// <summary>
        /// 새로운 사용자 정보를 주소록에 추가
        /// </summary>
        private void _btnNewContact_Click(object sender, EventArgs e) {
            // A contact confirmed with OK is appended as a new last row in the name/email layout.
            // The child dialog is disposed whichever way it was closed.
            NewContactDialog dlg = new NewContactDialog();

            if (dlg.ShowDialog() == DialogResult.OK) {
                addressListView.Items.Add(dlg.DisplayName);
                addressListView.Items[addressListView.Items.Count - 1].SubItems.Add(dlg.EmailAddress);
            }
            dlg.Dispose();
        }

        /// <summary>
        /// 선택된 사용자 정보를 수정 후 주소록에 반영시킨다.
        /// </summary>
        private void _btnProperties_Click(object sender, EventArgs e) {
            NewContactDialog dlg = new NewContactDialog();
            // FocusedItem is not null here because the Properties button is enabled only while the
            // focused row exists and is selected.
            dlg.DisplayName = addressListView.FocusedItem.Text;
            dlg.EmailAddress = addressListView.FocusedItem.SubItems[1].Text;
            if (dlg.ShowDialog() == DialogResult.OK) {
                // The row is replaced by removing it and inserting a fresh one at the same index,
                // which keeps its position in the list. The new row carries only the name and
                // email.
                int itemIndex = addressListView.FocusedItem.Index;
                addressListView.Items.RemoveAt(itemIndex);
                addressListView.Items.Insert(itemIndex, dlg.DisplayName);
                addressListView.Items[itemIndex].SubItems.Add(dlg.EmailAddress);
            }
            dlg.Dispose();
        }
        /// <summary>
        /// 사용자 정보가 선택된 경우에만 적용 버튼과 속성 버튼을 활성화 시킨다.
        /// </summary>
        private void _lvwAddress_SelectedIndexChanged(object sender, EventArgs e) {
            // The To, Cc and Bcc buttons follow whether any row is selected, and Properties follows
            // whether the focused row is selected, so they turn off when selection is cleared.
            toButton.Enabled = addressListView.SelectedItems.Count > 0;
            ccButton.Enabled = addressListView.SelectedItems.Count > 0;
            bccButton.Enabled = addressListView.SelectedItems.Count > 0;
            propertiesButton.Enabled = addressListView.FocusedItem != null && addressListView.FocusedItem.Selected;
        }
        /// <summary>
        /// 선택된 사용자 정보를 받는 사람 리스트에 추가한다.
        /// </summary>
        private void _btnTo_Click(object sender, EventArgs e) {
            AddSelectItem(toListBox);
        }
        /// <summary>
        /// 선택된 사용자 정보를 참조자 리스트에 추가한다.
        /// </summary>
        private void _btnCC_Click(object sender, EventArgs e) {
            AddSelectItem(ccListBox);
        }
        /// <summary>
        /// 선택된 사용자 정보를 숨은참조자 리스트에 추가한다.
        /// </summary>
        private void _btnBCC_Click(object sender, EventArgs e) {
            AddSelectItem(bccListBox);
        }
        /// <summary>
        /// 받는 사람 리스트에 선택된 사용자 정보가 있으면 삭제 버튼을 활성화 시킨다.
        /// </summary>
        private void _lstTo_SelectedIndexChanged(object sender, EventArgs e) {
            // Keeping the menu item disabled at -1 is what lets DeleteSelectItem call RemoveAt
            // without checking the index itself.
            deleteToMenuItem.Enabled = (toListBox.SelectedIndex != -1);
        }
        /// <summary>
        /// 참조자 리스트에 선택된 사용자 정보가 있으면 삭제 버튼을 활성화 시킨다.
        /// </summary>
        private void _lstCC_SelectedIndexChanged(object sender, EventArgs e) {
            deleteCCMenuItem.Enabled = (ccListBox.SelectedIndex != -1);
        }
        /// <summary>
        /// 숨은참조자 리스트에 선택된 사용자 정보가 있으면 삭제 버튼을 활성화 시킨다.
        /// </summary>
        private void _lstBCC_SelectedIndexChanged(object sender, EventArgs e) {
            deleteBCCMenuItem.Enabled = (bccListBox.SelectedIndex != -1);
        }
        /// <summary>
        /// 받는 사람 리스트에 선택된 사용자를 삭제한다.
        /// </summary>
        private void _tsmDeleteTo_Click(object sender, EventArgs e) {
            DeleteSelectItem(toListBox);
        }
        /// <summary>
        /// 참조자자 리스트에 선택된 사용자를 삭제한다.
        /// </summary>
        private void _tsmDeleteCC_Click(object sender, EventArgs e) {
            DeleteSelectItem(ccListBox);
        }
        /// <summary>
        /// 숨은참조자 리스트에 선택된 사용자를 삭제한다.
        /// </summary>
        private void _tsmDeleteBCC_Click(object sender, EventArgs e) {
            DeleteSelectItem(bccListBox);
        }
        /// <summary>
        /// 다이얼로그가 닫힐 때 리스트 박스에 저장된 모든 사용자 정보를 변수에 저장한다.
        /// </summary>
        private void POPSMTPAddressDialolg_FormClosing(object sender, FormClosingEventArgs e) {
            // This runs on every close, including Cancel and the window's close box, so the
            // getters always reflect the lists as last shown. Each list is built with a trailing
            // comma, which is removed below.
            this.toData = "";
            this.ccData = "";
            this.bccData = "";
            for (int i = 0; i < toListBox.Items.Count; i++) {
                this.toData += toListBox.Items[i] + ","; //반환값이 object 이므로 string 으로 형변환하면 오류가 발생
            }
            for (int i = 0; i < ccListBox.Items.Count; i++) {
                this.ccData += ccListBox.Items[i] + ",";
            }
            for (int i = 0; i < bccListBox.Items.Count; i++) {
                this.bccData += bccListBox.Items[i] + ",";
            }

            // For entries "A/a" and "B/b" the loop builds "A/a,B/b," and this trims it to
            // "A/a,B/b". An empty list leaves an empty string and skips the trim. The result has
            // the shape the setters split, so it can preload another instance of this dialog.
            if (!string.IsNullOrEmpty(this.toData)) {
                this.toData = this.toData.Remove(this.toData.Length - 1, 1);
            }
            if (!string.IsNullOrEmpty(this.ccData)) {
                this.ccData = this.ccData.Remove(this.ccData.Length - 1, 1);
            }
            if (!string.IsNullOrEmpty(this.bccData)) {
                this.bccData = this.bccData.Remove(this.bccData.Length - 1, 1);
            }
        }

        protected override void Dispose(bool disposing) {
            // The container is disposed only on an explicit Dispose call, when disposing is true.
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 구성 요소 디자이너에서 생성한 코드
        /// <summary>
        /// This container is passed to each ContextMenuStrip constructor, so disposing it also
        /// disposes the three context menus.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListBox bccListBox;
        private System.Windows.Forms.ListBox ccListBox;
        private System.Windows.Forms.ListBox toListBox;
        private System.Windows.Forms.Label recipientsLabel;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Label addressBookLabel;
        private System.Windows.Forms.Button propertiesButton;
        private System.Windows.Forms.Button newContactButton;
        private System.Windows.Forms.Button bccButton;
        private System.Windows.Forms.Button ccButton;
        private System.Windows.Forms.Button toButton;
        /// <summary>
        /// The address book, shown in Details view with full-row selection. Each row keeps the
        /// display name as its text and the email as SubItems[1].
        /// </summary>
        private System.Windows.Forms.ListView addressListView;
        private System.Windows.Forms.ContextMenuStrip toContext;
        private System.Windows.Forms.ContextMenuStrip ccContext;
        private System.Windows.Forms.ContextMenuStrip bccContext;
        private System.Windows.Forms.ToolStripMenuItem deleteCCMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteBCCMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToMenuItem;

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.bccListBox = new System.Windows.Forms.ListBox();
            this.bccContext = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteBCCMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ccListBox = new System.Windows.Forms.ListBox();
            this.ccContext = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteCCMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toListBox = new System.Windows.Forms.ListBox();
            this.toContext = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteToMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.recipientsLabel = new System.Windows.Forms.Label();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.addressBookLabel = new System.Windows.Forms.Label();
            this.propertiesButton = new System.Windows.Forms.Button();
            this.newContactButton = new System.Windows.Forms.Button();
            this.bccButton = new System.Windows.Forms.Button();
            this.ccButton = new System.Windows.Forms.Button();
            this.toButton = new System.Windows.Forms.Button();
            this.addressListView = new System.Windows.Forms.ListView();
            this.bccContext.SuspendLayout();
            this.ccContext.SuspendLayout();
            this.toContext.SuspendLayout();
            this.SuspendLayout();

            this.bccListBox.ContextMenuStrip = this.bccContext;
            this.bccListBox.FormattingEnabled = true;
            this.bccListBox.ItemHeight = 15;
            this.bccListBox.Location = new System.Drawing.Point(341, 200);
            this.bccListBox.Margin = new System.Windows.Forms.Padding(2);
            this.bccListBox.Name = "bccListBox";
            this.bccListBox.Size = new System.Drawing.Size(215, 64);
            this.bccListBox.TabIndex = 8;
            this.bccListBox.SelectedIndexChanged += new System.EventHandler(this._lstBCC_SelectedIndexChanged);

            this.bccContext.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteBCCMenuItem});
            this.bccContext.Name = "_cmsBCC";
            this.bccContext.Size = new System.Drawing.Size(66, 26);

            this.deleteBCCMenuItem.Enabled = false;
            this.deleteBCCMenuItem.Name = "deleteBCCMenuItem";
            this.deleteBCCMenuItem.Size = new System.Drawing.Size(65, 22);
            this.deleteBCCMenuItem.Click += new System.EventHandler(this._tsmDeleteBCC_Click);

            this.ccListBox.ContextMenuStrip = this.ccContext;
            this.ccListBox.FormattingEnabled = true;
            this.ccListBox.ItemHeight = 15;
            this.ccListBox.Location = new System.Drawing.Point(341, 119);
            this.ccListBox.Margin = new System.Windows.Forms.Padding(2);
            this.ccListBox.Name = "ccListBox";
            this.ccListBox.Size = new System.Drawing.Size(215, 64);
            this.ccListBox.TabIndex = 7;
            this.ccListBox.SelectedIndexChanged += new System.EventHandler(this._lstCC_SelectedIndexChanged);

            this.ccContext.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteCCMenuItem});
            this.ccContext.Name = "_cmsCC";
            this.ccContext.Size = new System.Drawing.Size(66, 26);

            this.deleteCCMenuItem.Enabled = false;
            this.deleteCCMenuItem.Name = "deleteCCMenuItem";
            this.deleteCCMenuItem.Size = new System.Drawing.Size(65, 22);
            this.deleteCCMenuItem.Click += new System.EventHandler(this._tsmDeleteCC_Click);

            this.toListBox.ContextMenuStrip = this.toContext;
            this.toListBox.FormattingEnabled = true;
            this.toListBox.ItemHeight = 15;
            this.toListBox.Location = new System.Drawing.Point(341, 44);
            this.toListBox.Margin = new System.Windows.Forms.Padding(2);
            this.toListBox.Name = "toListBox";
            this.toListBox.Size = new System.Drawing.Size(215, 64);
            this.toListBox.TabIndex = 6;
            this.toListBox.SelectedIndexChanged += new System.EventHandler(this._lstTo_SelectedIndexChanged);

            this.toContext.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteToMenuItem});
            this.toContext.Name = "_cmsTo";
            this.toContext.Size = new System.Drawing.Size(66, 26);

            this.deleteToMenuItem.Enabled = false;
            this.deleteToMenuItem.Name = "deleteToMenuItem";
            this.deleteToMenuItem.Size = new System.Drawing.Size(65, 22);
            this.deleteToMenuItem.Click += new System.EventHandler(this._tsmDeleteTo_Click);

            this.recipientsLabel.AutoSize = true;
            this.recipientsLabel.Location = new System.Drawing.Point(339, 18);
            this.recipientsLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.recipientsLabel.Name = "recipientsLabel";
            this.recipientsLabel.Size = new System.Drawing.Size(0, 15);
            this.recipientsLabel.TabIndex = 25;

            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(322, 326);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(2);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(84, 23);
            this.cancelButton.TabIndex = 10;
            this.cancelButton.UseVisualStyleBackColor = true;

            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(172, 326);
            this.okButton.Margin = new System.Windows.Forms.Padding(2);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(84, 23);
            this.okButton.TabIndex = 9;
            this.okButton.UseVisualStyleBackColor = true;

            this.addressBookLabel.AutoSize = true;
            this.addressBookLabel.Location = new System.Drawing.Point(18, 18);
            this.addressBookLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.addressBookLabel.Name = "addressBookLabel";
            this.addressBookLabel.Size = new System.Drawing.Size(0, 15);
            this.addressBookLabel.TabIndex = 22;

            this.propertiesButton.Enabled = false;
            this.propertiesButton.Location = new System.Drawing.Point(113, 276);
            this.propertiesButton.Margin = new System.Windows.Forms.Padding(2);
            this.propertiesButton.Name = "propertiesButton";
            this.propertiesButton.Size = new System.Drawing.Size(80, 23);
            this.propertiesButton.TabIndex = 2;
            this.propertiesButton.UseVisualStyleBackColor = true;
            this.propertiesButton.Click += new System.EventHandler(this._btnProperties_Click);

            this.newContactButton.Location = new System.Drawing.Point(29, 276);
            this.newContactButton.Margin = new System.Windows.Forms.Padding(2);
            this.newContactButton.Name = "newContactButton";
            this.newContactButton.Size = new System.Drawing.Size(80, 23);
            this.newContactButton.TabIndex = 1;
            this.newContactButton.UseVisualStyleBackColor = true;
            this.newContactButton.Click += new System.EventHandler(this._btnNewContact_Click);

            this.bccButton.Enabled = false;
            this.bccButton.Location = new System.Drawing.Point(260, 200);
            this.bccButton.Margin = new System.Windows.Forms.Padding(2);
            this.bccButton.Name = "bccButton";
            this.bccButton.Size = new System.Drawing.Size(58, 23);
            this.bccButton.TabIndex = 5;
            this.bccButton.UseVisualStyleBackColor = true;
            this.bccButton.Click += new System.EventHandler(this._btnBCC_Click);

            this.ccButton.Enabled = false;
            this.ccButton.Location = new System.Drawing.Point(260, 119);
            this.ccButton.Margin = new System.Windows.Forms.Padding(2);
            this.ccButton.Name = "ccButton";
            this.ccButton.Size = new System.Drawing.Size(58, 23);
            this.ccButton.TabIndex = 4;
            this.ccButton.UseVisualStyleBackColor = true;
            this.ccButton.Click += new System.EventHandler(this._btnCC_Click);

            this.toButton.Enabled = false;
            this.toButton.Location = new System.Drawing.Point(260, 44);
            this.toButton.Margin = new System.Windows.Forms.Padding(2);
            this.toButton.Name = "toButton";
            this.toButton.Size = new System.Drawing.Size(58, 23);
            this.toButton.TabIndex = 3;
            this.toButton.UseVisualStyleBackColor = true;
            this.toButton.Click += new System.EventHandler(this._btnTo_Click);

            this.addressListView.FullRowSelect = true;
            this.addressListView.Location = new System.Drawing.Point(21, 44);
            this.addressListView.Margin = new System.Windows.Forms.Padding(2);
            this.addressListView.Name = "addressListView";
            this.addressListView.Size = new System.Drawing.Size(221, 217);
            this.addressListView.TabIndex = 0;
            this.addressListView.UseCompatibleStateImageBehavior = false;
            this.addressListView.View = System.Windows.Forms.View.Details;
            this.addressListView.SelectedIndexChanged += new System.EventHandler(this._lvwAddress_SelectedIndexChanged);

            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(592, 374);
            this.Controls.Add(this.bccListBox);
            this.Controls.Add(this.ccListBox);
            this.Controls.Add(this.toListBox);
            this.Controls.Add(this.recipientsLabel);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.addressBookLabel);
            this.Controls.Add(this.propertiesButton);
            this.Controls.Add(this.newContactButton);
            this.Controls.Add(this.bccButton);
            this.Controls.Add(this.ccButton);
            this.Controls.Add(this.toButton);
            this.Controls.Add(this.addressListView);
            this.Name = "POPSMTPAddressDialog";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.POPSMTPAddressDialolg_FormClosing);
            this.bccContext.ResumeLayout(false);
            this.ccContext.ResumeLayout(false);
            this.toContext.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
