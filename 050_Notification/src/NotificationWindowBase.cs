/*
 * Builds a small tool window at the lower right of the screen, above other windows, showing an
 * icon, a message and a detail list of notified dictations. Derived classes supply the
 * side-specific parts through the abstract methods: the message (also used as the title), the path
 * of the module to start, the authorization object and how window options are saved. Callers may
 * set DisplayColumn and DictationList in either order, because each setter rebuilds the whole
 * list. AutoCloseTime starts the countdown when it is set. A click or the timer closes the window,
 * and closing writes the current size back through SaveWindowOption.
 */
using OptionManagement;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DSS.DictationLib;
using DSS.WorkflowLib;

namespace Notification
{
	/// <summary>
	/// The pop-up of a notification: the icon and message of its side above the notified dictations,
	/// in the columns the options name (high-priority ones in their colour), at the corner of the
	/// screen, above the other pop-ups. It closes after AutoCloseTime (0: it stays) or on a click,
	/// which starts the module of its side when that does not run; closing keeps its size in the
	/// window options of its side.
	/// </summary>
	internal abstract class NotificationWindowBase : Form
	{
		/// <summary>
		/// Gives the starting size and, on close, receives the final size; when it is null, neither
		/// happens.
		/// </summary>
		private readonly UsrWcNotificationWindow windowOption;
		private readonly PictureBox pictureBoxIcon = new PictureBox();
		private readonly Label labelMessage = new Label();
		private readonly ListView listViewDictation = new ListView();
		private readonly Timer timerAutoClose = new Timer();
		private List<ColumnItem> displayColumn = new List<ColumnItem>();
		private List<NotifyDictation> dictationList = new List<NotifyDictation>();
		/// <summary>
		/// Kept only for the getter; the timer holds the live interval.
		/// </summary>
		private int autoCloseTime;

		internal NotificationWindowBase( UsrWcNotificationWindow windowOption )
		{
			this.windowOption = windowOption;

			this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			this.ShowInTaskbar = false;
			this.TopMost = true;
			this.StartPosition = FormStartPosition.Manual;
			// Default size, used when the options give no usable size.
			this.Size = new Size( 480, 200 );
			// 0 (or no value) is the size above
			if( windowOption != null && 0 < windowOption.uiSizeWidth && windowOption.uiSizeWidth < int.MaxValue
				&& 0 < windowOption.uiSizeHeight && windowOption.uiSizeHeight < int.MaxValue )
			{
				// Both values have been checked to lie between 1 and int.MaxValue - 1, so the
				// casts from uint to int stay positive.
				this.Size = new Size( (int)windowOption.uiSizeWidth, (int)windowOption.uiSizeHeight );
			}
			// GetLabelMessage is called from the base constructor, so a derived override runs
			// before the derived constructor body and must not rely on fields that body sets.
			this.Text = this.GetLabelMessage();

			this.pictureBoxIcon.SetBounds( 8, 8, 32, 32 );
			// Sits to the right of the 32-pixel icon with 8-pixel margins; for a client width of
			// 464 the label spans x 48 to 456.
			this.labelMessage.SetBounds( 48, 8, this.ClientSize.Width - 56, 32 );
			this.labelMessage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.labelMessage.TextAlign = ContentAlignment.MiddleLeft;
			this.labelMessage.Text = this.Text;
			// Fills the area below the icon row with 8-pixel margins and, anchored on all four
			// sides, grows with the window.
			this.listViewDictation.SetBounds( 8, 48, this.ClientSize.Width - 16, this.ClientSize.Height - 56 );
			this.listViewDictation.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.listViewDictation.View = View.Details;
			this.listViewDictation.FullRowSelect = true;
			this.Controls.AddRange( new Control[] { this.pictureBoxIcon, this.labelMessage, this.listViewDictation } );

			// The handler is attached to the form and to every child, because a click on a child
			// does not raise the form's own Click.
			foreach( Control control in new Control[] { this, this.pictureBoxIcon, this.labelMessage, this.listViewDictation } )
			{
				control.Click += new EventHandler( this.NotificationWindow_Click );
			}
			this.timerAutoClose.Tick += new EventHandler( this.timerAutoClose_Tick );
		}

		internal Image PictureBoxIconImage
		{
			get { return this.pictureBoxIcon.Image; }
			set { this.pictureBoxIcon.Image = value; }
		}

		/// <summary>
		/// 表示時間(ms)。0: 自動で閉じない。設定した時から数える
		/// </summary>
		internal int AutoCloseTime
		{
			get { return this.autoCloseTime; }
			set
			{
				// Setting any value restarts the countdown from now; zero or a negative value only
				// stops it.
				this.autoCloseTime = value;
				this.timerAutoClose.Stop();
				if( value > 0 )
				{
					this.timerAutoClose.Interval = value;
					this.timerAutoClose.Start();
				}
			}
		}

		internal Color HighPriorityColor { get; set; }

		internal List<ColumnItem> DisplayColumn
		{
			get { return this.displayColumn; }
			set
			{
				// A null value is stored as an empty list, so ShowDictationList never meets null.
				this.displayColumn = value ?? new List<ColumnItem>();
				this.ShowDictationList();
			}
		}

		internal List<NotifyDictation> DictationList
		{
			get { return this.dictationList; }
			set
			{
				this.dictationList = value ?? new List<NotifyDictation>();
				this.ShowDictationList();
			}
		}

		/// <summary>
		/// 画面右下に配置する
		/// </summary>
		internal void SetDisplayInformation()
		{
			// Uses the primary screen's working area, which leaves out the taskbar; for example,
			// right 1920, bottom 1040 and a 480 x 200 window give location (1440, 840).
			Rectangle area = Screen.PrimaryScreen.WorkingArea;
			this.Location = new Point( area.Right - this.Width, area.Bottom - this.Height );
		}

		/// <summary>
		/// 上端がyの通知ウィンドウの上に配置する。上に入らない場合は動かない
		/// </summary>
		internal void SetDisplayInformation( int y, int height )
		{
			Rectangle area = Screen.PrimaryScreen.WorkingArea;
			// Stacks this window so its bottom edge meets y; for y = 840 and a height of 200 its
			// top becomes 640. When that top would lie above the working area, the location is
			// left unchanged.
			if( y - this.Height >= area.Top )
			{
				this.Location = new Point( area.Right - this.Width, y - this.Height );
			}
		}

		protected abstract String GetStringDynamically( Int32 id );

		protected abstract String GetLabelMessage();

		protected abstract String GetClientApplicationPath();

		protected abstract ExecuteAuthorize GetAuthorize();

		protected abstract void SaveWindowOption( UsrWcNotificationWindow windowOption );

		protected override void OnFormClosed( FormClosedEventArgs e )
		{
			// Stopped first so that a tick cannot call Close again while the window is closing.
			this.timerAutoClose.Stop();
			if( this.windowOption != null )
			{
				try
				{
					// Width and Height are the outer size, the same size the constructor restores
					// from these fields.
					this.windowOption.uiSizeWidth = (uint)this.Width;
					this.windowOption.uiSizeHeight = (uint)this.Height;
					this.SaveWindowOption( this.windowOption );
				}
				catch( Exception ex )
				{
					// A failed save is only logged, so the window still finishes closing.
					OutLog.Error( MethodBase.GetCurrentMethod(), "SaveWindowOption", ex );
				}
			}
			base.OnFormClosed( e );
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// The timer is a component, not a child control, so it is released here rather
				// than along with Controls.
				this.timerAutoClose.Dispose();
			}
			base.Dispose( disposing );
		}

		private void ShowDictationList()
		{
			// Rebuilds the columns and rows from scratch on every call; BeginUpdate holds off
			// repainting until EndUpdate.
			this.listViewDictation.BeginUpdate();
			this.listViewDictation.Items.Clear();
			this.listViewDictation.Columns.Clear();
			foreach( ColumnItem column in this.displayColumn )
			{
				this.listViewDictation.Columns.Add( column.ToString(), 100 );
			}
			// When there are no columns, no rows are added, since each row's cells come from the
			// column list.
			if( this.displayColumn.Count > 0 )
			{
				foreach( NotifyDictation notified in this.dictationList )
				{
					// Makes one cell per column, in column order; a null text becomes an empty
					// cell.
					ListViewItem item = new ListViewItem( this.displayColumn.Select( column => GetItemText( column, notified ) ?? String.Empty ).ToArray() );
					// Only High priority status colours a row. HighPriorityColor is read at this
					// point, so changing it later does not recolour rows already shown.
					if( notified.Dictation.PriorityStatus == DSS.DssFormat.DssPriorityStatus.High )
					{
						item.BackColor = this.HighPriorityColor;
					}
					this.listViewDictation.Items.Add( item );
				}
			}
			this.listViewDictation.EndUpdate();
		}

		private static String GetItemText( ColumnItem column, NotifyDictation notified )
		{
			DictationReference dictation = notified.Dictation;
			switch( column )
			{
				case ColumnItem.PriorityLevel:
					return dictation.PriorityLevel.ToString();
				case ColumnItem.FileName:
					return dictation.FileName;
				case ColumnItem.AuthorID:
					return dictation.AuthorID;
				case ColumnItem.WorkTypeID:
					return dictation.WorkTypeID;
				case ColumnItem.Folder:
					return notified.Folder.Name;
				case ColumnItem.Received:
					// Received and sent dates come from the receive info and the last-sent info,
					// and yield null (an empty cell) when that info is absent.
					return ( dictation.ReceiveInfo != null ) ? dictation.ReceiveInfo.DelivDate.ToString() : null;
				case ColumnItem.Sender:
					return ( dictation.ReceiveInfo != null && dictation.ReceiveInfo.EMail != null ) ? dictation.ReceiveInfo.EMail.From : null;
				case ColumnItem.Transcriptionist:
					return dictation.TypistID;
				case ColumnItem.TranscriptionCompleted:
					return dictation.TranscriptionCompletedDate.ToString();
				case ColumnItem.Document:
					return Path.GetFileName( dictation.LinkFilePath );
				case ColumnItem.Comment:
					return dictation.Notes;
				case ColumnItem.SentDate:
					return ( dictation.LastSentInfo != null ) ? dictation.LastSentInfo.DelivDate.ToString() : null;
				default:
					// OptionItem01 - OptionItem10
					int index = column - ColumnItem.OptionItem01;
					return ( dictation.OptionItemData != null && index < dictation.OptionItemData.Count ) ? dictation.OptionItemData.ElementAt( index ).Id : null;
			}
		}

		/// <summary>
		/// クリックで閉じる。担当のモジュールが起動していなければ起動する
		/// </summary>
		private void NotificationWindow_Click( object sender, EventArgs e )
		{
			// The module is started only when GetAuthorize returns an object, and that object is
			// disposed first.
			ExecuteAuthorize authorize = this.GetAuthorize();
			if( authorize != null )
			{
				// The module takes the name itself
				authorize.Dispose();
				string path = this.GetClientApplicationPath();
				if( path != null )
				{
					try
					{
						// A failed start is logged and the window still closes.
						Process.Start( path );
					}
					catch( Exception ex )
					{
						OutLog.Error( MethodBase.GetCurrentMethod(), path, ex );
					}
				}
			}
			// Reached on every click, whether or not a module was started.
			this.Close();
		}

		private void timerAutoClose_Tick( object sender, EventArgs e )
		{
			this.Close();
		}
	}
}
