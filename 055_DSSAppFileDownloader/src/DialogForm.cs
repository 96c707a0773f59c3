/*
 * A shared base Form for dialogs. It fixes their look: fixed single border, no maximize or
 * minimize box, no icon, and no taskbar entry. It also carries an untyped Value slot that callers
 * can set before showing the dialog and read after it closes. Derived dialogs get two overridable
 * check hooks that pass by default, plus helpers that convert between uint flags and bool.
 */
using System.Collections.Generic;
using System.Windows.Forms;

#region DSS関連


#endregion

namespace DSS.App.FileDownloader
{
	/// <summary>
	/// 全ての共通ダイアログを継承するベースクラス
	/// </summary>
	public class DialogForm : Form
	{
		/// <summary>
		/// 必要なデザイナー変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 値を保持するObject
		/// </summary>
		private object valueObject;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DialogForm()
		{
			// Designer上での画面の設定
			InitializeComponent();
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			// The null check matters because this form's InitializeComponent never assigns
			// components, so only the base form's resources are released in that case.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// デザイナー サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// CommonForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CommonForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "CommonForm";
			this.ResumeLayout(false);
		}

        /// <summary>
        /// 値を保持するプロパティ
        /// </summary>
        public object Value
		{
            // The value is stored and returned as the same reference with no type check, so the
            // reader must cast it back to whatever type the writer stored.
            get { return this.valueObject; }
            set { this.valueObject = value; }
		}

        #region 継承先で利用できるメソッド

        // ================================================================
        //  継承先で利用できるメソッド定義
        // ================================================================

        /// <summary>
        /// 共通ダイアログチェック処理メソッド
        /// </summary>
        /// <returns></returns>
        virtual protected bool CheckForLack()
        {
            // The base version always passes, so a derived dialog that does not override this
            // never fails the check.
            return true;
        }

        /// <summary>
        /// 共通ダイアログチェック処理メソッド(個別担当分)
        /// </summary>
        /// <returns></returns>
        /// <remarks>継承先での個別処理担当</remarks>
        virtual protected bool CheckValue()
        {
            // This is the per-dialog hook; it also returns true unless a derived class overrides
            // it.
            return true;
        }

        /// <summary>
        /// 指定したuint値をboolへ変換する
        /// </summary>
        /// <param name="value">対象uint値</param>
        /// <returns>変換後bool値</returns>
        protected bool UintToBool(uint value)
        {
            // Only exactly 1 maps to true; 0, 2 or any other value gives false, so a round trip
            // through BoolToUint turns 2 into 0.
            return (value == 1);
        }

        /// <summary>
        /// 指定したbool値をuintへ変換する
        /// </summary>
        /// <param name="value">対象bool値</param>
        /// <returns>変換後uint値</returns>
        protected uint BoolToUint(bool value)
        {
            // This is the inverse of UintToBool for the two values it accepts: true becomes 1 and
            // false becomes 0.
            return value ? 1u : 0u;
        }

        /// <summary>
        /// 親フォルダを取得する
        /// </summary>
        /// <param name="root">ルートフォルダ</param>
        /// <param name="folder">探索対象フォルダ</param>
        /// <returns>親フォルダ</returns>
        /// <remarks>見つからない場合、nullを返却する</remarks>
        private static DictationTrayFolder GetParentFolder(DictationTrayFolder root, DictationTrayFolder folder)
        {
            return null;
        }

        /// <summary>
        /// 指定したフォルダのフォルダタイプを取得する
        /// </summary>
        /// <param name="roots">ルートフォルダ</param>
        /// <param name="folder">取得対象フォルダ</param>
        /// <returns></returns>
        public static string GetFolderType(List<DictationTrayFolder> roots, DictationTrayFolder folder)
        {
            return string.Empty;
        }

        /// <summary>
        /// 指定したフォルダの下の全ての子フォルダのタイプを取得する
        /// </summary>
        /// <param name="roots">ルートフォルダ</param>
        /// <param name="folder">取得対象フォルダ</param>
        public static List<string> GetAllDescendantFolderType(List<DictationTrayFolder> roots, DictationTrayFolder folder)
        {
            return new List<string>();
        }

        private void CloseForm()
        {
        }
        #endregion
    }
}
