/*
 * Dialog that edits one template rule: a template file path plus an optional author ID and work
 * type ID, checked against the caller's existing rules. Before showing it, the caller fills the
 * text properties and TemplateList, and sets TemplateListSelectIndex only when editing an existing
 * rule. Text changes clean up the two ID boxes and enable OK only while a path is entered. OK runs
 * CheckValue, which requires the file to exist and open for reading, rejects duplicate rules, and
 * warns, without blocking, about RTF files whose code page is not 1252. The public static
 * CheckValue, CheckAddValue and IsUpdate apply the same checks without opening the dialog.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Text;
using DSS.UtilityLib;
using OptionManagement;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// テンプレート関連付けダイアログ
    /// </summary>
    public class VRTemplateAccociationDialog : OptionDialog.DialogForm
    {
        /// <summary>
        /// デフォルトのテンプレートフォルダ親パス
        /// </summary>
        public const string DEFAULT_TEMPLATE_FOLDER_PARENT_PATH = "[PersonalFolder]DORVETRO";

        /// <summary>
        /// デフォルトのテンプレートフォルダ名
        /// </summary>
        public const string DEFAULT_TEMPLATE_FOLDER_NAME = "SRTemplates";

        #region プロパティ
        /// <summary>
        /// テンプレート関連付け名
        /// </summary>
        public string TemplateAssociationName
        {
            set
            {
                this.txtTemplate.Text = value;
            }
            get
            {
                return this.txtTemplate.Text;
            }
        }

        /// <summary>
        /// Author-IDテキストボックスの値。
        /// </summary>
        public string TemplateAssociationAuthor
        {
            set
            {
                this.txtAuthorID.Text = value;
            }
            get
            {
                return this.txtAuthorID.Text;
            }
        }

        /// <summary>
        /// WorkType-IDテキストボックスの値。
        /// </summary>
        public string TemplateAssociationWorkType
        {
            set
            {
                this.txtWorkTypeID.Text = value;
            }
            get
            {
                return this.txtWorkTypeID.Text;
            }
        }

        /// <summary>
        /// テンプレート設定一覧内のindex(新規規則の場合はプロパティをセットしないこと)
        /// </summary>
        public int TemplateListSelectIndex
        {
            set
            {
                // Leave this unset for a new rule: the default -1 matches no list position, so
                // IsDuplicatedRule compares the rule with every entry; an edited rule's own
                // position is skipped.
                this.templateListSelectIndex = value;
            }
            get
            {
                return this.templateListSelectIndex;
            }
        }

        /// <summary>
        /// テンプレート設定一覧
        /// </summary>
        public ArrayList TemplateList
        {
            set
            {
                // Stored as given and only read, for the duplicate check; the dialog never adds to
                // or changes the list.
                this.templateList = value;
            }
            get
            {
                return this.templateList;
            }
        }
        #endregion

        #region フィールド
        /// <summary>
        /// テンプレート設定一覧内のインデックス
        /// </summary>
        private int templateListSelectIndex = -1;

        /// <summary>
        /// テンプレート一覧用インスタンス
        /// </summary>
        private ArrayList templateList = null;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public VRTemplateAccociationDialog()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();
            // Replaces the designer's placeholder texts with localised strings, so it must run
            // after InitializeComponent has created the controls.
            this.InitializeUserComponent();
        }

        /// <summary>
        /// ユーザコンポーネントを設定する。
        /// </summary>
        private void InitializeUserComponent()
        {
            this.Text = GUIResourceLib.Glossary.GetString(1909);
            this.lblAuthorID.Text = GUIResourceLib.Glossary.GetString(1009);
            this.lblWorkTypeID.Text = GUIResourceLib.Glossary.GetString(1178);
            this.lblTemplate.Text = GUIResourceLib.Glossary.GetString(2766);
            this.btnOK.Text = GUIResourceLib.Glossary.GetString(1110);
            this.btnCancel.Text = GUIResourceLib.Glossary.GetString(1014);
        }
        #endregion

        #region オーバーライドメソッド
        /// <summary>
        /// 値チェック。
        /// </summary>
        /// <returns>
        /// 値OKの場合true。
        /// </returns>
        protected override bool CheckValue()
        {
            // The base checks run first, and the path, duplicate and code-page checks apply only
            // when they pass.
            if (!base.CheckValue())
            {
                return false;
            }

            // Uses the dialog's own fields, with messages always shown, so the user learns why OK
            // did nothing.
            return CheckValue(this.txtTemplate.Text, this.txtAuthorID.Text, this.txtWorkTypeID.Text,
                this.templateListSelectIndex, this.templateList, true);
        }
        #endregion

        /// <summary>
        /// コピー可能かどうかを判定する
        /// </summary>
        /// <param name="filePath">パス</param>
        /// <returns>コピー可能かどうか（コピー可能な場合true）</returns>
        private static bool CanCopy(string filePath)
        {
            // Judges copyability by opening the file for reading. Any exception, such as denied
            // access or another process holding the file open for writing, returns false.
            bool ret = true;
            try
            {
                // ファイルを開く事ができるかどうかで判定する。
                FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                if (stream != null)
                {
                    // The stream is closed at once because only the success of opening it matters.
                    stream.Close();
                    stream.Dispose();
                    stream = null;
                }
                else
                {
                    ret = false;
                }
            }
            catch (Exception)
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// RTFファイルのコードページを取得する。
        /// </summary>
        /// <param name="strRTFPath">RTFファイルのパス。</param>
        /// <returns>
        /// コードページ(取得に失敗した場合は-1)
        /// </returns>
        private static int GetCodepageFromRTFFile(string strRTFPath)
        {
            // 戻り値
            int iRet = -1;
            try
            {
                // Reads the whole file as text and parses the number after the first "ansicpg" up
                // to the next backslash; a header "{\rtf1\ansi\ansicpg1252\deff0" yields 1252.
                string strText = "";

                using (TextReader objReader = new StreamReader(strRTFPath))
                {
                    strText = objReader.ReadToEnd();
                }

                // An empty file has no header to read, so it reports -1.
                if (string.IsNullOrEmpty(strText))
                {
                    return iRet;
                }

                // Files without the RTF code page control word report -1, the same value used for
                // read failures.
                if (!strText.Contains("ansicpg"))
                {
                    return iRet;
                }

                int iIndexStart = strText.IndexOf("ansicpg") + "ansicpg".Length;

                // Without a later backslash the end of the number cannot be found, so the result
                // is -1.
                int iIndexEnd = strText.IndexOf(@"\", iIndexStart);

                if (iIndexEnd < 0)
                {
                    return iRet;
                }

                string strCodepage = strText.Substring(iIndexStart, iIndexEnd - iIndexStart);

                if (!string.IsNullOrEmpty(strCodepage))
                {
                    // Text between "ansicpg" and the backslash that is not a number makes
                    // Convert.ToInt32 throw, and the catch below leaves -1.
                    iRet = Convert.ToInt32(strCodepage);
                }
            }
            catch (Exception)
            {
                // Do Nothing
            }

            // Callers get -1 for every failure (missing file, unreadable text or no parsable
            // number) and cannot tell these apart.
            return iRet;
        }

        /// <summary>
        /// コードページ1252かどうかをチェックする。
        /// </summary>
        /// <param name="strRTFPath">RTFファイルのパス。</param>
        private static void CheckCodepage1252(string strRTFPath)
        {
            // コードページを取得する
            int iCodepage = GetCodepageFromRTFFile(strRTFPath);

            // コードページが取得できなかった場合
            if (iCodepage == -1)
            {
                // An unreadable code page and one other than 1252 show different warnings. Both
                // only inform: the method returns nothing, so CheckValue accepts the file either
                // way.
                System.Windows.Forms.MessageBox.Show(GUIResourceLib.Glossary.GetString(4239)
                    + Environment.NewLine + GUIResourceLib.Glossary.GetString(4294),
                    GUIResourceLib.Glossary.GetString(1909),
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            else if (iCodepage != 1252)
            {
                System.Windows.Forms.MessageBox.Show(GUIResourceLib.Glossary.GetString(4240)
                    + Environment.NewLine + GUIResourceLib.Glossary.GetString(4241),
                    GUIResourceLib.Glossary.GetString(1909),
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// テンプレート規則が重複かどうかチェックする。
        /// </summary>
        /// <param name="templatePath">規則により関連づけられるテンプレートのパスを指定する。</param>
        /// <param name="authorId">関係付けするAuthorIDを指定する。<br/>
        /// 空文字の場合はすべてのAuthorIDに対して動作する。</param>
        /// <param name="workTypeId">関係付けするWorkTypeIDを指定する。<br/>
        /// 空文字の場合はすべてのWorkTypeIDに対して動作する。</param>
        /// <param name="selectTemplateIndex">更新対象となる規則のtemplateListのインデックスを指定する。<br/>
        /// 新規規則の場合は-1。</param>
        /// <param name="templateRuleList">現在存在する規則の一覧を指定する。</param>
        /// <param name="showMessage">エラーメッセージを表示するかどうかを指定する。</param>
        /// <returns>重複があったらtrue、無かったらfalseを返す。</returns>
        private static bool IsDuplicatedRule(string templatePath, string authorId, string workTypeId,
            int selectTemplateIndex, ArrayList templateRuleList, bool showMessage)
        {
            // A null rule list means there is nothing to compare with, so no duplicate is
            // reported.
            bool ret = false;

            // 規則一覧がnullだったら
            if (templateRuleList == null)
            {
                // チェックしない
                return ret;
            }

            // AuthorID WorkTypeIDが指定されていない場合
            if (String.IsNullOrEmpty(authorId) && String.IsNullOrEmpty(workTypeId))
            {
                // With both IDs empty, the rule clashes only with another rule for the same path
                // that has the same ID values; two such rules for different paths are allowed.
                int index = -1;
                // すべての同一パスと重複チェック
                foreach (CfgWfTemplate tpl in templateRuleList)
                {
                    // The index follows the list position so that the rule being edited, at
                    // selectTemplateIndex, is not compared with itself.
                    ++index;

                    // テンプレートのパスが一致する
                    // 且つ 登録済みの AuthorID と引数 authorId は完全一致  
                    // 且つ 登録済みの WorkTypeID と引数 workTypeId は完全一致  
                    // (自身を除く)
                    if(index != selectTemplateIndex
                        && tpl.strName == templatePath
                        && tpl.strAuthor == authorId
                        && tpl.strWorkType == workTypeId)
                    {
                        // The message box is optional; the result is true either way.
                        if (showMessage)
                        {
                            System.Windows.Forms.MessageBox.Show(GUIResourceLib.Glossary.GetString(4439),
                                GUIResourceLib.Glossary.GetString(1038),
                                System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Hand);
                        }
                        ret = true;
                        break;
                    }
                }
            }
            // 同一AuthorID WorkTypeIDが指定されている場合、templateパスは不問
            else
            {
                // When either ID is given, the path is ignored and any other rule with the same
                // author and work type pair clashes. For example, author "A" with an empty work
                // type clashes with an existing "A" rule that has an empty work type, even for a
                // different template.
                int index = -1;
                foreach (CfgWfTemplate tpl in templateRuleList)
                {
                    ++index;

                    // 登録済みの AuthorID と引数 authorID は完全一致
                    // 且つ WorkTypeIDも同じ(自身を除く)
                    if(index != selectTemplateIndex 
                        && tpl.strAuthor == authorId
                        && tpl.strWorkType == workTypeId)
                    {
                        if (showMessage)
                        {
                            System.Windows.Forms.MessageBox.Show(GUIResourceLib.Glossary.GetString(3371),
                                GUIResourceLib.Glossary.GetString(1038),
                                System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Hand);
                        }
                        // The first clash ends the search, so at most one message appears.
                        ret = true;
                        break;
                    }
                }
            }

            // false means no clash was found, or the list was null.
            return ret;
        }

        /// <summary>
        /// デフォルトのテンプレートパスを取得
        /// </summary>
        /// <returns>デフォルトのテンプレートパス</returns>
        public static string GetDefaultTemplatePath()
        {
            // Joins the two folder constants and passes the result through
            // CommonMethods.OptionToPath; btnSelectFile_Click opens the file dialog there when the
            // typed path does not exist.
            return CommonMethods.OptionToPath(Path.Combine(DEFAULT_TEMPLATE_FOLDER_PARENT_PATH, DEFAULT_TEMPLATE_FOLDER_NAME));
        }

        /// <summary>
        /// テンプレート規則が追加されるものとして、追加可能かどうかを判定する
        /// </summary>
        /// <param name="templatePath">規則により関連づけられるテンプレートのパスを指定</param>
        /// <param name="authorId">関係付けするAuthorIDを指定<br/>
        /// 空文字の場合はすべてのAuthorIDに対して動作する</param>
        /// <param name="workTypeId">関係付けするWorkTypeIDを指定<br/>
        /// 空文字の場合はすべてのWorkTypeIDに対して動作する</param>
        /// <param name="templateRuleList">現在存在する規則の一覧を指定</param>
        /// <param name="showMessag">重複時のエラーメッセージを表示するかどうかを指定</param>
        /// <returns>テンプレート規則が追加可能な場合はtrueを返却する
        /// (それ以外は、falseを返却する)</returns>
        public static bool CheckAddValue(string templatePath, string authorId, string workTypeId,
            ArrayList templateRuleList, bool showMessag)
        {
            // -1 marks a new rule, so no list position is skipped during the duplicate check.
            return CheckValue(templatePath, authorId, workTypeId, -1, templateRuleList, showMessag);
        }

        /// <summary>
        /// テンプレート規則が既存の規則と重複しているかどうかを判定する
        /// </summary>
        /// <param name="templatePath">規則により関連づけられるテンプレートのパスを指定する。</param>
        /// <param name="authorId">関係付けするAuthorIDを指定する。<br/>
        /// 空文字の場合はすべてのAuthorIDに対して動作する。</param>
        /// <param name="workTypeId">関係付けするWorkTypeIDを指定する。<br/>
        /// 空文字の場合はすべてのWorkTypeIDに対して動作する。</param>
        /// <param name="selectTemplateIndex">更新対象となる規則のtemplateListのインデックスを指定する。<br/>
        /// 新規規則の場合は-1。</param>
        /// <param name="templateRuleList">現在存在する規則の一覧を指定する。</param>
        /// <param name="showMessage">エラーメッセージを表示するかどうかを指定する。
        /// </param>
        /// <returns>重複があればtrue、無ければfalse。</returns>
        public static bool IsUpdate(string templatePath, string authorId, string workTypeId,
            int selectTemplateIndex, ArrayList templateRuleList, bool showMessage)
        {
            // Runs only the duplicate check, without the file checks; true means the rule clashes
            // with an existing one.
            return IsDuplicatedRule(templatePath, authorId, workTypeId, selectTemplateIndex,
                templateRuleList, showMessage);
        }

        /// <summary>
        /// テンプレート規則に有効な値が設定されているかどうかをチェックする。
        /// </summary>
        /// <param name="templatePath">規則により関連づけられるテンプレートのパスを指定する。</param>
        /// <param name="authorId">関係付けするAuthorIDを指定する。<br/>
        /// 空文字の場合はすべてのAuthorIDに対して動作する。</param>
        /// <param name="workTypeId">関係付けするWorkTypeIDを指定する。<br/>
        /// 空文字の場合はすべてのWorkTypeIDに対して動作する。</param>
        /// <param name="selectTemplateIndex">更新対象となる規則のtemplateListのインデックスを指定する。<br/>
        /// 新規規則の場合は-1。</param>
        /// <param name="templateRuleList">現在存在する規則の一覧を指定する。</param>
        /// <param name="showMessage">エラーメッセージを表示するかどうかを指定する。</param>
        /// <returns>チェック結果。<br/>
        /// 有効な値が設定されていればtrue、有効な値が設定されていなければfalse。</returns>
        public static bool CheckValue(string templatePath, string authorId, string workTypeId,
            int selectTemplateIndex, ArrayList templateRuleList, bool showMessage)
        {
            // テンプレート設定パスチェック
            try
            {
                // The file checks always show their messages, even when showMessage is false; that
                // flag governs only the duplicate messages, and the code-page warning below
                // ignores it too.
                if (File.Exists(templatePath) == false)
                {
                    System.Windows.Forms.MessageBox.Show(GUIResourceLib.Glossary.GetString(1264),
                        GUIResourceLib.Glossary.GetString(1038),
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Hand);
                    return false;
                }
                if (CanCopy(templatePath) == false)
                {
                    System.Windows.Forms.MessageBox.Show(GUIResourceLib.Glossary.GetString(2900),
                        GUIResourceLib.Glossary.GetString(1038),
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Hand);
                    return false;
                }
            }
            catch (Exception)
            {
                // Any exception raised during the path checks ends here with its own message and a
                // false result.
                System.Windows.Forms.MessageBox.Show(GUIResourceLib.Glossary.GetString(3055),
                    GUIResourceLib.Glossary.GetString(1038),
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Hand);
                return false;
            }

            // 重複チェック
            if (IsDuplicatedRule(templatePath, authorId, workTypeId, selectTemplateIndex,
                templateRuleList, showMessage))
            {
                // The duplicate check runs only after the file has passed, so an unreadable file
                // is reported instead of a clash.
                return false;
            }

            // Runs only for a rule that has passed every check, and its warning never changes the
            // true result.
            CheckCodepage1252(templatePath);

            return true;
        }

        /// <summary>
        /// ファイルを選択するボタンをクリックしたときの処理。
        /// </summary>
        /// <param name="sender">イベント送信元オブジェクト。</param>
        /// <param name="e">e</param>
        private void btnSelectFile_Click(object sender, EventArgs e)
        {
            // Opens in the default template folder unless the box already names an existing file,
            // in which case that file is preselected.
            OpenFileDialog fileDlg = new OpenFileDialog();
            if (File.Exists(this.txtTemplate.Text) == false)
            {
                fileDlg.InitialDirectory = GetDefaultTemplatePath();
            }
            else
            {
                fileDlg.FileName = this.txtTemplate.Text;
            }
            // Only .rtf files are offered, matching the RTF code-page check applied on OK.
            fileDlg.Filter = "Rich Text(*.rtf)|*.rtf";
            fileDlg.FilterIndex = 1;
            // RestoreDirectory returns the process's current directory to its earlier value once
            // the dialog closes.
            fileDlg.RestoreDirectory = true;
            if (fileDlg.ShowDialog() == DialogResult.OK)
            {
                // Assigning the text raises Template_TextChanged, which enables OK now that a path
                // is present.
                this.txtTemplate.Text = fileDlg.FileName;
            }

            fileDlg.Dispose();
        }

        /// <summary>
        /// テンプレート設定、AuthorID、WorkTypeID入力値変更時処理。
        /// </summary>
        /// <param name="sender">イベント送信元オブジェクト。</param>
        /// <param name="e">e</param>
        private void Template_TextChanged(object sender, EventArgs e)
        {
            // One handler serves all three text boxes; the sender decides which cleanup applies.
            if (this.txtAuthorID.Equals(sender))
            {
                // The checker returns the allowed form of the text and a caret position. If the
                // text changed, the box is rewritten and the method returns, because assigning
                // Text raises this handler again and that second pass updates the OK button.
                UtilityLib.StringCheck.CheckStringResult retCheckStrResult = UtilityLib.StringCheck.CheckVer3AuthorIDString(this.txtAuthorID.Text, this.txtAuthorID.SelectionStart);
                if (retCheckStrResult.resultCheckStr.CompareTo(this.txtAuthorID.Text) != 0)
                {
                    this.txtAuthorID.Text = retCheckStrResult.resultCheckStr;
                    this.txtAuthorID.SelectionStart = retCheckStrResult.resultSelectStart;
                    this.txtAuthorID.SelectionLength = retCheckStrResult.resultSelectLen;
                    return;
                }
            }
            else if (this.txtWorkTypeID.Equals(sender))
            {
                // Same rewrite-and-return pattern as for the author ID, using the work type
                // checker.
                UtilityLib.StringCheck.CheckStringResult retCheckStrResult = UtilityLib.StringCheck.CheckWorktypeIDString(this.txtWorkTypeID.Text, this.txtWorkTypeID.SelectionStart);
                if (retCheckStrResult.resultCheckStr.CompareTo(this.txtWorkTypeID.Text) != 0)
                {
                    this.txtWorkTypeID.Text = retCheckStrResult.resultCheckStr;
                    this.txtWorkTypeID.SelectionStart = retCheckStrResult.resultSelectStart;
                    this.txtWorkTypeID.SelectionLength = retCheckStrResult.resultSelectLen;
                    return;
                }
            }
            // 何も指定されていなくとも、「選択」させる(NULLとして扱う)
            bool enableOK = false;
            // OK depends only on a non-empty template path; empty IDs are allowed and handled by
            // the duplicate check as catch-all values.
            if(this.txtTemplate.Text != "")
            {
                enableOK = true;
            }
            this.btnOK.Enabled = enableOK;
        }

        /// <summary>
        /// OKボタンをクリックしたときにテンプレートのパスを検証し、
        /// 不正なパスであれば処理を行わない。
        /// </summary>
        /// <param name="sender">イベントの送信元オブジェクト。</param>
        /// <param name="e">e</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // btnOK sets no DialogResult of its own, so returning early keeps the dialog open
            // after a failed check and lets the user correct the values.
            if (!this.CheckValue())
            {
                return;
            }
            this.DialogResult = DialogResult.OK;
        }


        #region コンポーネント デザイナで生成されたコード
        /// <summary>
        /// Designer component container; Dispose releases it when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 使用されているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer-created controls. txtTemplate, txtAuthorID and txtWorkTypeID all route
        /// TextChanged to Template_TextChanged, and btnOK starts disabled until a path is entered.
        /// </summary>
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSelectFile;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TextBox txtTemplate;
        private System.Windows.Forms.TextBox txtAuthorID;
        private System.Windows.Forms.TextBox txtWorkTypeID;
        private System.Windows.Forms.Label lblTemplate;
        private System.Windows.Forms.Label lblWorkTypeID;
        private System.Windows.Forms.Label lblAuthorID;

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSelectFile = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.txtTemplate = new System.Windows.Forms.TextBox();
            this.txtAuthorID = new System.Windows.Forms.TextBox();
            this.txtWorkTypeID = new System.Windows.Forms.TextBox();
            this.lblTemplate = new System.Windows.Forms.Label();
            this.lblAuthorID = new System.Windows.Forms.Label();
            this.lblWorkTypeID = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // btnCancel
            //
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(276, 55);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.UseVisualStyleBackColor = true;
            //
            // btnSelectFile
            //
            this.btnSelectFile.Location = new System.Drawing.Point(329, 134);
            this.btnSelectFile.Name = "btnSelectFile";
            this.btnSelectFile.Size = new System.Drawing.Size(26, 23);
            this.btnSelectFile.TabIndex = 6;
            this.btnSelectFile.Text = "...";
            this.btnSelectFile.UseVisualStyleBackColor = true;
            this.btnSelectFile.Click += new System.EventHandler(this.btnSelectFile_Click);
            //
            // btnOK
            //
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(276, 26);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 7;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            //
            // txtTemplate
            //
            this.txtTemplate.Location = new System.Drawing.Point(15, 135);
            this.txtTemplate.Name = "txtTemplate";
            this.txtTemplate.Size = new System.Drawing.Size(307, 21);
            this.txtTemplate.TabIndex = 5;
            this.txtTemplate.TextChanged += new System.EventHandler(this.Template_TextChanged);
            //
            // txtAuthorID
            //
            this.txtAuthorID.Location = new System.Drawing.Point(15, 85);
            this.txtAuthorID.Name = "txtAuthorID";
            this.txtAuthorID.Size = new System.Drawing.Size(175, 21);
            this.txtAuthorID.TabIndex = 3;
            this.txtAuthorID.TextChanged += new System.EventHandler(this.Template_TextChanged);
            //
            // txtWorkTypeID
            //
            this.txtWorkTypeID.Location = new System.Drawing.Point(15, 35);
            this.txtWorkTypeID.Name = "txtWorkTypeID";
            this.txtWorkTypeID.Size = new System.Drawing.Size(175, 21);
            this.txtWorkTypeID.TabIndex = 1;
            this.txtWorkTypeID.TextChanged += new System.EventHandler(this.Template_TextChanged);
            //
            // lblTemplate
            //
            this.lblTemplate.AutoSize = true;
            this.lblTemplate.Location = new System.Drawing.Point(15, 115);
            this.lblTemplate.Name = "lblTemplate";
            this.lblTemplate.Size = new System.Drawing.Size(72, 15);
            this.lblTemplate.TabIndex = 4;
            this.lblTemplate.Text = "lblTemplate";
            //
            // lblAuthorID
            //
            this.lblAuthorID.AutoSize = true;
            this.lblAuthorID.Location = new System.Drawing.Point(15, 65);
            this.lblAuthorID.Name = "lblAuthorID";
            this.lblAuthorID.Size = new System.Drawing.Size(67, 15);
            this.lblAuthorID.TabIndex = 2;
            this.lblAuthorID.Text = "lblAuthorID";
            //
            // lblWorkTypeID
            //
            this.lblWorkTypeID.AutoSize = true;
            this.lblWorkTypeID.Location = new System.Drawing.Point(15, 15);
            this.lblWorkTypeID.Name = "lblWorkTypeID";
            this.lblWorkTypeID.Size = new System.Drawing.Size(86, 15);
            this.lblWorkTypeID.TabIndex = 0;
            this.lblWorkTypeID.Text = "lblWorkTypeID";
            //
            // VRTemplateAccociationDialog
            //
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(365, 172);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSelectFile);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtTemplate);
            this.Controls.Add(this.txtAuthorID);
            this.Controls.Add(this.txtWorkTypeID);
            this.Controls.Add(this.lblTemplate);
            this.Controls.Add(this.lblAuthorID);
            this.Controls.Add(this.lblWorkTypeID);
            this.Name = "VRTemplateAccociationDialog";
            this.ShowIcon = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
