using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelsaTro
{
    partial class SelsaTro
    {
        private System.ComponentModel.IContainer components;

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelsaTro));
            this.dataGridView1 = new SelsaTro.CustomDataGridView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowDrop = true;
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToOrderColumns = true;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.ColumnHeadersHeight = 22;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowHeadersWidth = 40;
            this.dataGridView1.RowTemplate.Height = 24;
            this.dataGridView1.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.ShowCellToolTips = false;
            this.dataGridView1.Size = new System.Drawing.Size(247, 157);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseDown);
            this.dataGridView1.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseDown);
            this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
            this.dataGridView1.Paint += new System.Windows.Forms.PaintEventHandler(this.dataGridView1_Paint);
            this.dataGridView1.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView1_CellPainting);
            this.dataGridView1.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataGridView1_RowsAdded);
            this.dataGridView1.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseUp);
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            this.dataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            this.dataGridView1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyUp);
            this.dataGridView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseUp);
            this.dataGridView1.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridView1_ColumnWidthChanged);
            this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            this.dataGridView1.onColumnHeaderMouseClickHandler = new OnColumnHeaderMouseClickHandler(OnColumnHeaderMouseClick);
            this.dataGridView1.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.dataGridView1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dataGridView1_Scroll);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "FilterOn_Normal.png");
            this.imageList1.Images.SetKeyName(1, "FilterOff_Normal.png");
            this.imageList1.Images.SetKeyName(2, "FilterOn_Push.png");
            this.imageList1.Images.SetKeyName(3, "FilterOff_Push.png");
            // 
            // SelsaTro
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridView1);
            this.Name = "SelsaTro";
            this.Size = new System.Drawing.Size(247, 157);
            this.Load += new System.EventHandler(this.SelsaTro_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
        
        private enum ColumnHeaderType
        {
            Image = 0,
            Text = 1
        }
        private SelsaTro.CustomDataGridView dataGridView1;
        private System.Windows.Forms.ImageList imageList1;

        private class CustomDataGridView : DataGridView
        {
            public OnColumnHeaderMouseClickHandler onColumnHeaderMouseClickHandler;

            protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
            {
                if (onColumnHeaderMouseClickHandler == null || onColumnHeaderMouseClickHandler(e))
                {
                    base.OnColumnHeaderMouseClick(e);
                }
            }

            public new bool AllowSelectionChangedEvent {
                get {
                    return _allowSelectionChangedEvent;
                }
                set {
                    _allowSelectionChangedEvent = value;
                }
            }

            private bool _allowSelectionChangedEvent = true;
 
            protected override void OnSelectionChanged(EventArgs e)
            {
                if (_allowSelectionChangedEvent)
                {
                    base.OnSelectionChanged(e);
                }
            }
             
            public void RaiseSelectionChangedEvent()
            {
                this.OnSelectionChanged(new EventArgs());
            }
        }

        public delegate void DataGridViewCellCancelEventHandler(object sender, DataGridViewCellCancelEventArgs e);
        public delegate void DataGridViewCellEventHandler(object sender, DataGridViewCellEventArgs e);
        public delegate void DataGridViewCellToolTipTextNeededEventHandler(object sender, DataGridViewCellToolTipTextNeededEventArgs e);
        public delegate void DataGridViewColumnEventHandler(object sender, DataGridViewColumnEventArgs e);
        public delegate void DataGridViewRowPostPaintEventHandler(object sender, DataGridViewRowPostPaintEventArgs e);
        public delegate void DataGridViewSortCompareEventHandler(object sender, DataGridViewSortCompareEventArgs e);
        public delegate void DragEventHandler(object sender, DragEventArgs e);
        public delegate void EventHandler(object sender, EventArgs e);
        public delegate void FilterButtonEventHandler(object sender, FilterButtonEvent.FilterButtonMouseClickEventArgs e);
        public delegate void GiveFeedbackEventHandler(object sender, GiveFeedbackEventArgs e);
        public delegate void KeyEventHandler(object sender, KeyEventArgs e);
        public delegate void MouseEventHandler(object sender, MouseEventArgs e);
        private delegate bool OnColumnHeaderMouseClickHandler(DataGridViewCellMouseEventArgs e);
        public delegate void QueryContinueDragEventHandler(object sender, QueryContinueDragEventArgs e);

    }
    
}
