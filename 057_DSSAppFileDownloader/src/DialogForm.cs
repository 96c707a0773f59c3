/*
 * Base form for the application's dialogs. It is a fixed-size, centered window with no icon, no
 * taskbar entry and no minimize or maximize box. Derived dialogs get virtual validation hooks and
 * an untyped Value through which a caller passes data in and reads the result out. Two helpers
 * convert between uint flags and bool.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using ColumnHeaderWrapper;
using DssOperator_NET;
using Command;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// ダイアログの親クラスです。
    /// </summary>
    public class DialogForm : Form
    {
        /// <summary>
        /// Valueプロパティで読み書きするヴァリューを格納しておく変数です。
        /// </summary>
        private object valueObject = null;

        /// <summary>
        /// 派生クラスでのコンポーネントデザイナで使用するのに必要です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public DialogForm()
        {
            // Applies the base layout; a derived dialog's constructor runs after this, so its own
            // InitializeComponent can override the font, size and title set here.
            InitializeComponent();
        }

        /// <summary>
        /// 使用フォルダ名の指定漏れがないことをチェックします。フォルダ名が入力されていない場合には
        /// 入力を促すダイアログを表示し、falseを返します共にフォルダ名が入力されている場合には
        /// trueを返します。派生クラスはCheckValueより先にこのメソッドをコールすることを推奨します。
        /// </summary>
        protected virtual bool CheckForLack()
        {
            // The default accepts everything; derived dialogs override this and CheckValue to
            // reject incomplete or invalid input.
            return true;
        }

        /// <summary>
        /// フォルダ名の中に「\/:,;*?"'&lt;>|」及び全角文字が含まれていないことをチェックします。使われている場合には
        /// 修正を促すダイアログを表示し、falseを返します。フォルダ名の中にこれらの文字が使われていない場
        /// 合にはtrueを返します。派生クラスはCheckForLackの後にこのメソッドをコールすることを
        /// 推奨します。
        /// </summary>
        protected virtual bool CheckValue()
        {
            return true;
        }

        /// <summary>
        /// uint型の値をbool型に変換します。1ならtrueを、それ以外ならfalseを返します。
        /// </summary>
        /// <param name="value">値。</param>
        /// <returns>ブール型値。</returns>
        protected bool UintToBool( uint value )
        {
            // Only exactly 1 gives true; 0, 2 or uint.MaxValue all give false. So
            // BoolToUint(UintToBool(x)) returns x only for 0 and 1.
            if ( value == 1 )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// bool値をuint値に変換します。
        /// </summary>
        /// <param name="value">値。</param>
        /// <returns>value が true の場合は 1 を返し、それ以外の場合は 0 を返します。</returns>
        protected uint BoolToUint( bool value )
        {
            // The inverse of UintToBool for the two values it tells apart: true gives 1 and false
            // gives 0.
            if ( value )
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// 指定されたフォルダの親フォルダの DictationTrayFolder オブジェクトを返します。
        /// </summary>
        /// <param name="root">フォルダツリーを構成する根フォルダ</param>
        /// <param name="folder">親フォルダを調べたいフォルダ</param>
        /// <returns>親フォルダのDictationTrayFolderオブジェクト</returns>
        private static DictationTrayFolder GetParentFolder( DictationTrayFolder root, DictationTrayFolder folder )
        {
            return null;
        }

        /// <summary>
        /// 指定されたフォルダのフォルダタイプを文字列で返す。
        /// </summary>
        /// <param name="roots">フォルダツリーを構成する根フォルダ群</param>
        /// <param name="folder">フォルダタイプを調べたいフォルダ</param>
        /// <returns>フォルダタイプ</returns>
        public static string GetFolderType( List<DictationTrayFolder> roots, DictationTrayFolder folder )
        {
            return string.Empty;
        }

        /// <summary>
        /// 指定されたフォルダ以下に属する全てのサブフォルダのフォルダタイプを、文字列のリストで返す。
        /// </summary>
        /// <param name="roots">フォルダツリーを構成する根フォルダ群</param>
        /// <param name="folder">フォルダを調べたいフォルダ</param>
        /// <returns>指定されたフォルダ以下に属する全てのサブフォルダのフォルダタイプを調べたフォルダ</returns>
        public static List<String> GetAllDescendantFolderType( List<DictationTrayFolder> roots, DictationTrayFolder folder )
        {
            List<string> folderTypeList = new List<string>();

            return folderTypeList;
        }

        private void CloseForm()
        {
        }

        /// <summary>
        /// フォームを閉じる 直前にリソースをクリーンアップします。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The designer components are released only on an explicit Dispose, not on the
            // finalizer path where disposing is false.
            if( disposing )
            {
                if( components != null )
                {
                    components.Dispose();
                }
            }
            // Always called, so the Form's own window resources are released in both paths.
            base.Dispose( disposing );
        }

        /// <summary>
        /// デザイナサポートに必要なメソッドです。
        /// このメソッドの中身を、コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            // 
            // CommonForm
            // 
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF( 7F, 15F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 292, 266 );
			this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CommonForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CommonForm";
            this.ResumeLayout( false );

        }

        /// <summary>
        /// ダイアログで扱う値を取得、設定します。
        /// </summary>
        public object Value
        {
            get
            {
                return valueObject;
            }
            set
            {
                // Stored as given, including null, with no type check. Each dialog and its caller
                // must agree on the type to cast to.
                valueObject = value;
            }
        }
    }
}
