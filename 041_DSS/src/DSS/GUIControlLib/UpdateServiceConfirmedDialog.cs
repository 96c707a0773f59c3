/*
 * Shows the downloaded update description before the user confirms. On load it checks that the
 * description XML and stylesheet exist, rewrites the description's language code to the configured
 * language, turns the two files into Description.html next to the description, and displays that
 * page in the embedded browser. Each failed step closes the form at once. The Yes and Cancel
 * buttons carry the results the caller reads, and disposal deletes the generated HTML.
 */
using System;
using System.Xml;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using OptionManagement;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// Description for UpdateServiceConfirmedDialog.
	/// </summary>
	public class UpdateServiceConfirmedDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Both path properties must be set before the form loads; _strViewFilePath is filled only
		/// by the load handler and stays null if loading stops early.
		/// </summary>
		private string _strDescriptionFilePath;
		private string _strStyleSheetFilePath;
		private string _strViewFilePath;

		#region プロパティ
		/// <summary>
		/// 説明ファイルパス名
		/// </summary>
		public string DescriptionFilePath
		{
			get
			{
				return _strDescriptionFilePath;
			}
			set
			{
				_strDescriptionFilePath = value;
			}
		}

		/// <summary>
		/// スタイルファイルパス名
		/// </summary>
		public string StyleSheetFilePath
		{
			get
			{
				return _strStyleSheetFilePath;
			}
			set
			{
				_strStyleSheetFilePath = value;
			}
		}
		#endregion
	
		#region コンストラクタ

        /// <summary>
        /// このクラスのインスタンスを初期化する
        /// </summary>
        public UpdateServiceConfirmedDialog()
		{
			InitializeComponent();
            InitializeUpdateServiceConfiremdDialog();
		}

        /// <summary>
        /// アップデート情報のダウンロード画面の初期化処理を行う
        /// </summary>
        public void InitializeUpdateServiceConfiremdDialog()
        {
            lblInformation.Text = DSS.GUIResourceLib.Glossary.GetString(1555);  // アップデート情報をダウンロードしますか？
            btnYes.Text = DSS.GUIResourceLib.Glossary.GetString(1270);          // 'はい（Y)'ボタン
            btnCancel.Text = DSS.GUIResourceLib.Glossary.GetString(3030);       // 'いいえ（N)'ボタン
            this.Text = DSS.GUIResourceLib.Glossary.GetString(1553);            // ダウンロード確認
        }
		#endregion

		#region public Method

		/// <summary>
		/// 更新機能XMLファイルの言語コードを、装置設定言語に置換する
		/// </summary>
		/// <returns>true:成功 false:失敗</returns>
		public bool UpdateLanguage()
		{
			// The language of the user settings the module loaded.
			CfgUsGeneral clsGeneral = UtilDataManager.GetInstance().CfgGeneral;
            XmlDocument pXmlDocument = new XmlDocument();
            // Load and Save use the same path, so the description file is rewritten in place; Load
            // throws if the file cannot be read or is not well-formed XML.
            pXmlDocument.Load(_strDescriptionFilePath);

            // The description must have a def_code node under the minoza-rss-top root; without
            // it the file is left unchanged and false is returned.
            XmlNode pXmlAttribute = pXmlDocument.SelectSingleNode("minoza-rss-top/def_code");
            if (pXmlAttribute == null)
            {
                // スキーマが不正
                return false;
            }

			// 言語指定を、装置設定言語に置き換える
            pXmlAttribute.InnerText = clsGeneral.strLanguageSelectionLanguage;

			// 保存
            pXmlDocument.Save(_strDescriptionFilePath);

            return true;
		}
		#endregion

		#region イベントハンドラ
		/// <summary>
		/// Close inside Load ends a ShowDialog call with a Cancel result, so a failed preview
		/// reaches the caller the same way as pressing the Cancel button.
		/// </summary>
		private void UpdateServiceConfirmedDialog_Load(object sender, System.EventArgs e)
		{
			// 説明ファイルが取得できていない場合は、フォームを閉じる
			if (!File.Exists(_strDescriptionFilePath)
				|| !File.Exists(_strStyleSheetFilePath))
			{
				this.Close();
				return;
			}

			if (!this.UpdateLanguage())
			{
				this.Close();
				return;
			}

			_strViewFilePath = Path.GetDirectoryName(_strDescriptionFilePath);
			// Example: a description at dir\desc.xml yields dir\Description.html; the fixed name
			// means every instance writes the same file in that folder.
			_strViewFilePath +=	@"\Description.html";
			// 説明ファイルのHTMLファイルを生成する
			com.pelnotia.Update.Utility.DoXslTransform( 
				_strDescriptionFilePath, 
				_strStyleSheetFilePath, 
				_strViewFilePath);

			// 生成できていない場合は、フォームを閉じる
			if (!File.Exists(_strViewFilePath))
			{
				this.Close();
				return;
			}

			// ブラウザに見せる
			this.webBrowser.Url = new Uri(_strViewFilePath);
		}

		/// <summary>
		///  アイコンを描画
		/// </summary>
		/// <param name="sender">イベントの発生元</param>
		/// <param name="e">イベントデータを格納しているクラス</param>
		private void UpdateServiceConfirmedDialog_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			e.Graphics.DrawIcon(SystemIcons.Asterisk,15,9);
			e.Graphics.Dispose();
		}
		#endregion

		#region 破棄				
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// フォームが閉じられる前に、作成した「Description.html」を削除する
			try
			{
				// File.Exists returns false for a null path, so disposing a form whose load
				// stopped before the view path was built deletes nothing.
				if (File.Exists(_strViewFilePath))
				{
					File.Delete(_strViewFilePath);
				}
			}
			catch (Exception)
			{
				// 削除できない場合でも処理は継続する。
			}
			
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Designerでの自動生成メソッド
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnYes = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblInformation = new System.Windows.Forms.Label();
			this.webBrowser = new System.Windows.Forms.WebBrowser();
			this.SuspendLayout();
			// 
			// btnYes
			// 
			this.btnYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.btnYes.Location = new System.Drawing.Point(210, 377);
			this.btnYes.Name = "btnYes";
			this.btnYes.Size = new System.Drawing.Size(115, 23);
			this.btnYes.TabIndex = 0;
			this.btnYes.Text = "btnYes";
			this.btnYes.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(331, 377);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(115, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// lblInformation
			// 
			this.lblInformation.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblInformation.Location = new System.Drawing.Point(55, 9);
			this.lblInformation.Name = "lblInformation";
			this.lblInformation.Size = new System.Drawing.Size(391, 70);
			this.lblInformation.TabIndex = 2;
			this.lblInformation.Text = "label1";
			// 
			// webBrowser
			// 
			this.webBrowser.Location = new System.Drawing.Point(12, 83);
			this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowser.Name = "webBrowser";
			this.webBrowser.Size = new System.Drawing.Size(434, 287);
			this.webBrowser.TabIndex = 3;
			// 
			// UpdateServiceConfirmedDialog
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(450, 404);
			this.ControlBox = false;
			this.Controls.Add(this.webBrowser);
			this.Controls.Add(this.lblInformation);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnYes);
			this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UpdateServiceConfirmedDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "UpdateServiceDownloadConfirmedDialog";
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.UpdateServiceConfirmedDialog_Paint);
			this.Load += new System.EventHandler(this.UpdateServiceConfirmedDialog_Load);
			this.ResumeLayout(false);
		}
		#endregion

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnYes;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lblInformation;
		private WebBrowser webBrowser;

	}
}
