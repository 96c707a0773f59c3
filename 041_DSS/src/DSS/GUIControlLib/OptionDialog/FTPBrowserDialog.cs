/*
 * Shows a folder picker for an FTP server. On Load it connects with the FtpConnect data from the
 * constructor or the FTPConnect property, then lists only the subdirectories of the current path
 * in the ListView, and the user moves through the tree by double-clicking entries. The current
 * path is held in one string field that the CurrentDirectory property, the Load handler and the
 * double-click handler all rewrite, and UpdateFolderList then redraws the list from it. The
 * connection is opened in Load and closed in FormClosed. OK and Cancel close the form with their
 * DialogResult, and the chosen path is read back from CurrentDirectory.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using DSS.GUIResourceLib;
using DSS.FTP;
using SOLLATRA.FTP;
using DssFTP = SOLLATRA.FTP.RalroVel;

namespace DSS.GUIControlLib.OptionDialog
{
	/// <summary>
	/// FTPブラウザダイアログクラス
	/// </summary>
	public class FTPBrowserDialog : DialogForm
	{
		#region プライベートメンバ変数

		/// <summary>
		/// FTP接続情報
		/// </summary>
		private FtpConnect		_stFtpConnect;

		/// <summary>
		/// FTPクラスのオブジェクト
		/// </summary>
		private DssFTP			_objFTP;
		#region Designer
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TextBox txtCurrentDirectory;
		private System.Windows.Forms.ListView lvwFolderList;
		private System.Windows.Forms.TextBox txtMessage;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		#endregion
		/// <summary>
		/// 現在表示しているディレクトリのパス
		/// </summary>
		private	string			_strCurrentDirectory;

		/// <summary>
		/// フォルダアイコン用イメージリスト
		/// </summary>
		private ImageList		_imglstFolders = null;

		#endregion

		#region パブリックメンバ

		/// <summary>
		/// FTP接続情報のプロパティ
		/// </summary>
		public FtpConnect FTPConnect
		{
			get
			{
				return this._stFtpConnect;
			}
			set
			{
				this._stFtpConnect = value;
			}
		}

		/// <summary>
		/// 現在表示してるディレクトリのパス
		/// </summary>
		public string CurrentDirectory
		{
			get
			{
				return this._strCurrentDirectory;
			}
			set
			{
				// Strips one trailing slash so that later joins do not double it, e.g. "/a/b/"
				// becomes "/a/b"; setting "/" leaves an empty string, which the Load handler maps
				// back to "/". The value is expected to be non-null because its Length is read.
				this._strCurrentDirectory = value;

				if( _strCurrentDirectory.Length != 0
				&& _strCurrentDirectory[_strCurrentDirectory.Length - 1] == '/' )
				{
					_strCurrentDirectory = _strCurrentDirectory.Remove(_strCurrentDirectory.Length - 1 );
				}
			}
		}

		#endregion

		/// <summary>
		/// FTPブラウザダイアログのコンストラクタ
		/// </summary>
		/// <param name="stFtpConnect">FTP接続情報</param>
		public FTPBrowserDialog(FtpConnect stFtpConnect)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

            // Must run after InitializeComponent, because it writes to the buttons and the
            // ListView that method creates; it also starts the path at "/".
            this.InitializeFTPBrowserDialog();

			this._stFtpConnect = stFtpConnect;
		}

		#region プライベートメソッド

		/// <summary>
		/// FTPブラウザダイアログを初期化する。
		/// </summary>
		private void InitializeFTPBrowserDialog()
		{
			this.Text = Glossary.GetString( 1395 );
			btnOK.Text = Glossary.GetString( 1110 );
			btnCancel.Text = Glossary.GetString( 1014 );

			this._objFTP = new DssFTP();
			this._strCurrentDirectory = "/";

			//フォルダイメージ作成	
			this._imglstFolders	= new ImageList();
			this._imglstFolders.ImageSize = new Size(16,16);
			this._imglstFolders.ColorDepth = ColorDepth.Depth32Bit;
			this._imglstFolders.TransparentColor = Color.Transparent;
			// The order of these two Add calls fixes the indices used in UpdateFolderList: 0 is
			// the blank image for the ".." entry and 1 is the folder image for each subdirectory.
			this._imglstFolders.Images.Add(Accessor.GetIcon("Blank"));
			this._imglstFolders.Images.Add(Accessor.GetImage("DM_TM_Icon_CloseCustomFolder_22"));
			this.lvwFolderList.SmallImageList = this._imglstFolders;
		}
		/// <summary>
		/// サーバーとのFTP通信におけるエラーメッセージを表示する
		/// </summary>
		/// <param name="enumResult">FTP通信結果</param>
		private void OutputErrorMessage( EnumDSSFTPResult enumResult )
		{
			// The same glossary message is shown whatever the failing result is; the result value
			// is not examined.
			this.txtMessage.Text = Glossary.GetString( 1114 );
		}
		/// <summary>
        /// フォルダリストを更新する
		/// </summary>
		private void  UpdateFolderList()
		{
			// Rebuilds the whole list from the current path on every call, and relies on the
			// connection opened in the Load handler.
			this.lvwFolderList.SuspendLayout();

			//カレントディレクトリ更新
			this.txtCurrentDirectory.Text = this._strCurrentDirectory;

			//フォルダリスト更新
			this.lvwFolderList.Items.Clear();
			DirFileList dfl = new DirFileList();

			// ".." is offered everywhere except the root, so the user cannot climb above "/".
			if( _strCurrentDirectory != "/" )
			{
				this.lvwFolderList.Items.Add( "..", 0 );
			}

			this._objFTP.FileList( this._strCurrentDirectory, ref dfl );
			
			foreach( DirFile df in dfl )
			{
				// Plain files are skipped, so only folders can be entered.
				if( df.isDirectory == true )
				{
					this.lvwFolderList.Items.Add( df.szFileName, 1 );
				}			
			}

			this.lvwFolderList.ResumeLayout();
		}

		#endregion

		/// <summary>
		/// FTPブラウザダイアログがロードされたときの動作
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FTPBrowserDialog_Load(object sender, EventArgs e)
		{
			//FTP通信開始
			EnumDSSFTPResult enmResult = this._objFTP.Connect( this._stFtpConnect );
			// On a failed connect no listing is attempted and the list stays empty.
			if( enmResult != EnumDSSFTPResult.EFTPNormal )
			{
				//エラーメッセージ出力
				this.OutputErrorMessage( enmResult );

				return;
			}

			// An empty path comes from setting CurrentDirectory to "/", whose trailing slash was
			// stripped, so it is mapped back to the root.
			if( _strCurrentDirectory == "" )
			{
				_strCurrentDirectory = "/";
			}

			this.UpdateFolderList();
		}

		/// <summary>
		/// FTPブラウザダイアログが閉じられたときの動作
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FTPBrowserDialog_FormClosed(object sender, FormClosedEventArgs e)
		{
			// FTP通信終了
			this._objFTP.Disconnect();			
		}

		/// <summary>
		/// フォルダリスト表示ListViewをダブルクリックしたときの動作
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void lvwFolderList_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if( e.Button != MouseButtons.Left )
			{
				return;
			}

			ListViewHitTestInfo  info = this.lvwFolderList.HitTest( e.Location );
			if( info.Item == null )
			{
				return;
			}

			// もしも1つ上の階層を押された場合は
			// "/Downloadingは2階層以上"の時に処理する
			if( info.Item.Text == ".." )
			{
				// Climbs one level by cutting at the last slash: "/a/b" gives index 2 and becomes
				// "/a"; "/a" gives index 0 and becomes "/"; "/" itself is left unchanged.
				int nLastCharPos = _strCurrentDirectory.LastIndexOf( '/' );
				if ( nLastCharPos == -1 )
				{
					return;
				}
				else if ( nLastCharPos == 0 ) // もしも、カレントディレクトに"/"しかなかった場合
				{
					if( _strCurrentDirectory.Length > 1 )
					{
						_strCurrentDirectory = _strCurrentDirectory.Remove( nLastCharPos + 1 );
					}
				}
				else	// [ /Downloading ]などのようなパスの場合
				{
					_strCurrentDirectory = _strCurrentDirectory.Remove( nLastCharPos );
				}
			}
			else
			{
				// Joins with a slash except at the root, so "/" plus "x" gives "/x" and "/a" plus
				// "x" gives "/a/x".
				if( _strCurrentDirectory != "/" )
				{
					_strCurrentDirectory += "/";
				}

				_strCurrentDirectory += info.Item.Text;
			}

			this.UpdateFolderList();

			return;
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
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

		#region Windows Form Designer generated code
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.txtCurrentDirectory = new System.Windows.Forms.TextBox();
            this.lvwFolderList = new System.Windows.Forms.ListView();
            this.txtMessage = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            System.Windows.Forms.ColumnHeader columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // columnHeader1
            // 
            columnHeader1.Width = 240;
            // 
            // txtCurrentDirectory
            // 
            this.txtCurrentDirectory.Location = new System.Drawing.Point(12, 12);
            this.txtCurrentDirectory.Name = "txtCurrentDirectory";
            this.txtCurrentDirectory.ReadOnly = true;
            this.txtCurrentDirectory.Size = new System.Drawing.Size(268, 21);
            this.txtCurrentDirectory.TabIndex = 0;
            // 
            // lvwFolderList
            // 
            this.lvwFolderList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            columnHeader1});
            this.lvwFolderList.FullRowSelect = true;
            this.lvwFolderList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvwFolderList.Location = new System.Drawing.Point(12, 39);
            this.lvwFolderList.MultiSelect = false;
            this.lvwFolderList.Name = "lvwFolderList";
            this.lvwFolderList.Size = new System.Drawing.Size(268, 142);
            this.lvwFolderList.TabIndex = 1;
            this.lvwFolderList.UseCompatibleStateImageBehavior = false;
            this.lvwFolderList.View = System.Windows.Forms.View.Details;
            this.lvwFolderList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvwFolderList_MouseDoubleClick);
            // 
            // txtMessage
            // 
            this.txtMessage.BackColor = System.Drawing.SystemColors.Window;
            this.txtMessage.Location = new System.Drawing.Point(12, 187);
            this.txtMessage.Multiline = true;
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.ReadOnly = true;
            this.txtMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtMessage.Size = new System.Drawing.Size(268, 52);
            this.txtMessage.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(124, 245);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(205, 245);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // FTPBrowserDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(292, 280);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtMessage);
            this.Controls.Add(this.lvwFolderList);
            this.Controls.Add(this.txtCurrentDirectory);
            this.Name = "FTPBrowserDialog";
            this.ShowIcon = false;
            this.Text = "FTPBrowserDialog";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FTPBrowserDialog_FormClosed);
            this.Load += new System.EventHandler(this.FTPBrowserDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
