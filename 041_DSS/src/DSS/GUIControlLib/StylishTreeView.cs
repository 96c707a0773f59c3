/*
 * Owner-draws a folder and device tree with themed expand glyphs, state-based text backgrounds and
 * stacked status icons, and defines the node type that carries each entry's folder, device, media
 * and completion-count data. The control's constructor turns on full owner drawing only when
 * visual styles are available, and in that case swaps the base DrawNode handler for its own. Each
 * paint shifts the node bounds 20 px right, fills the background from drag, selection and focus
 * state, draws the text, and then draws a base icon followed by overlays chosen from device mode,
 * media setting, network status, sharing and encryption. DragOver and DragLeave toggle a flag that
 * turns off the selected-and-focused text style while something is dragged over the tree. Nodes
 * push their completion counts up into collapsed ancestors and can invalidate just their own row.
 */
using DSS.DeviceOperation;
using DSS.FileOperationLib;
using DSS.FileOperationLib.FolderAttributes;
using DSS.FolderLib;
using DSS.UtilityLib;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// スタイリッシュTreeView
    /// </summary>
    internal class DSSStylishTreeView : DSSTreeView
    {
        #region definition

        /// <summary>
        /// 拡張スタイルを送信する
        /// </summary>
        private const int TVM_SETEXTENDEDSTYLE = 0x112C;
        /// <summary>
        /// 拡張スタイルを取得する
        /// </summary>
        private const int TVM_GETEXTENDEDSTYLE = 0x112D;
        /// <summary>
        /// ダブルバッファリングのON
        /// </summary>
        private const int TVS_EX_DOUBLEBUFFER = 0x0004;

        /// <summary>
        /// Raw Win32 SendMessage, used here only to set the native tree view's extended style; the
        /// result is ignored.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);

        /// <summary>
        /// True between DragOver and DragLeave; while it is set, DrawNode passes false for the
        /// selected-and-focused flag to DrawTreeText.
        /// </summary>
        private bool isDragOver;

        #endregion

        #region protected

        /// <summary>
        /// ハンドル作成時の処理
        /// </summary>
        /// <param name="e">イベント</param>
        protected override void OnHandleCreated(EventArgs e)
        {
            // TVM_SETEXTENDEDSTYLE takes the style mask in wParam and the new value in lParam, so
            // passing TVS_EX_DOUBLEBUFFER in both turns on only native double buffering and leaves
            // other extended styles as they are. Because this runs on every handle creation, the
            // style is applied again whenever the handle is recreated.
            SendMessage(this.Handle, TVM_SETEXTENDEDSTYLE, (IntPtr)TVS_EX_DOUBLEBUFFER, (IntPtr)TVS_EX_DOUBLEBUFFER);
            base.OnHandleCreated(e);
        }

        #endregion protected

        #region public

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DSSStylishTreeView()
        {
            // ImageListの作成
            this.InitImageList();

            // Stays false if the IsSupported check throws, so a failure there leads to the same
            // non-themed path as unsupported visual styles.
            bool isVisualStyleRendererSupported = false;

            try
            {
                // The themed Explorer glyphs drawn in DrawNode need VisualStyleRenderer, so owner
                // drawing is enabled only when this returns true.
                isVisualStyleRendererSupported = VisualStyleRenderer.IsSupported;
            }
            catch (Exception exep)
            {
                Log.Output(Log.LogType.Error, MethodInfo.GetCurrentMethod(), string.Empty, exep);
            }

            if (isVisualStyleRendererSupported == true)
            {
                // 描画スタイルが独自処理スタイルの場合のみ、ノードの独自処理を適用
                DrawMode = TreeViewDrawMode.OwnerDrawAll;
                // The native plus/minus and lines are turned off because DrawNode paints its own
                // themed glyph and DSSTreeNode_MouseClicked does the expand and collapse
                // hit-testing.
                ShowPlusMinus = false;
                ShowLines = false;
                // Removing the base handler before adding this one keeps the two DrawNode handlers
                // from painting the same node twice.
                DrawNode -= new DrawTreeNodeEventHandler(this.DSSTreeView_DrawNode);
                DrawNode += new DrawTreeNodeEventHandler(this.DSSStylishTreeView_DrawNode);
            }
            else
            {
                using (Brush brush = new SolidBrush(Color.Transparent))
                {
                    // On the non-themed path the frame pen is transparent, so any outline drawn
                    // with flamePen is invisible.
                    this.flamePen = new Pen(brush);
                }
            }

            // ブラシとペンの初期化
            this.InitializeBrushAndPen();
            // These handlers are attached before the fileOperation check, so they stay active even
            // when the constructor returns early.
            NodeMouseClick += (this.DSSTreeNode_MouseClicked);
            DragOver += this.DSSStylishTreeView_DragOver;
            DragLeave += this.DSSStylishTreeView_DragLeave;

            // When no file operation object is available, the constructor stops here and the
            // isDragOver, HideSelection, nodeFocused and font settings below are skipped.
            this.fileOperation = AppCoreModule.GetFileOperation();
            if (this.fileOperation == null)
            {
                return;
            }

            this.isDragOver = false;
            this.HideSelection = true;
            this.nodeFocused = false;

            // ツリービュー全体のフォントを変更
            try
            {
                // The control font is set to the system icon title font, the same font DSSTreeNode
                // assigns to NodeFont, so text measured in DrawBackColor matches what is drawn.
                this.Font = SystemFonts.IconTitleFont;
            }
            catch (Exception exep)
            {
                // Failure to set the font is only logged and the control keeps its previous font.
                Log.Output(Log.LogType.Error, "DSSTreeView", "ctor", "フォント指定時例外:IconTitleFont={0}", SystemFonts.IconTitleFont.Name);
                Log.Output(Log.LogType.Error, "DSSTreeView", "ctor", "フォント指定時例外", exep);
            }
        }

        /// <summary>
        /// ドロープレビュー終了
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="e">イベント引数</param>
        private void DSSStylishTreeView_DragLeave(object sender, EventArgs e)
        {
            // Clearing the flag lets the selected-and-focused text style come back once the drag
            // leaves the control.
            this.isDragOver = false;
        }

        /// <summary>
        /// ドロープレビュー
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="e">イベント引数</param>
        private void DSSStylishTreeView_DragOver(object sender, DragEventArgs e)
        {
            // Set on every DragOver event; only DragLeave in this class clears it.
            this.isDragOver = true;
        }

        /// <summary>
        /// ブラシとペンの破棄
        /// </summary>
        ~DSSStylishTreeView()
        {
            // ブラシとペンの破棄
            this.FinalizeBrushAndPen();
        }

        /// <summary>
        /// 状態から、背景領域を塗りつぶす必要があるかを判定し、背景を塗りつぶす
        /// </summary>
        /// <param name="states">状態</param>
        /// <param name="graphics">グラフィックス</param>
        /// <param name="node">描画対象ノード</param>
        /// <param name="bounds">テキスト背景のバウンド</param>
        /// <param name="isDlpDeviceNode">データ損失防止装置を接続しているノードであるか</param>
        /// <returns>背景領域を塗りつぶしたかどうか</returns>
        private bool DrawBackColor(TreeNodeStates states, Graphics graphics, DSSTreeNode node, Rectangle bounds, bool isDlpDeviceNode)
        {
            // Unknown means no fill is needed, and the method then returns false without drawing.
            DrawType drawType = DrawType.Unknown;

            //ドラッグ中の色を変更
            if (DragNode != null)
            {
                //Dragしてる時ノードの背景色
                //ドラッグしたノードでかつ、選択しているなら特別な色にする
                if (IsNodeStatus(states, TreeNodeStates.Selected) == true)
                {
                    // During a drag, selected nodes get DragAndSelect, but the later check
                    // overrides it with DragNode for the dragged node itself. The second
                    // DrawBackColor overload fills only the foundation rectangle for
                    // DragAndSelect, with no text highlight.
                    drawType = DrawType.DragAndSelect;
                }

                //ドラッグノードの色
                if (node == this.dragNode)
                {
                    // ドラッグ対象が自分の場合、専用にしていする
                    drawType = DrawType.DragNode;
                }
            }
            else
            {
                // With no drag in progress, selection picks between the focused and unfocused
                // highlight, and a node that is focused but not selected also gets the focused
                // highlight.
                if (IsNodeStatus(states, TreeNodeStates.Selected) == true)
                {
                    if (IsNodeStatus(states, TreeNodeStates.Focused) == false)
                    {
                        //選択ノードがフォーカスされていない
                        drawType = DrawType.SelectAndNotFocus;
                    }
                    else
                    {
                        //選択ノードがフォーカスされている
                        //ブランクシンク対策フォーカスを外すと色が消えていたのでNodeSelectToColor追加
                        drawType = DrawType.SelectAndFocus;
                    }
                }
                else
                {
                    //選択ノードがフォーカスされていない
                    if (IsNodeStatus(states, TreeNodeStates.Focused) == true)
                    {
                        //選択ノードがフォーカスされている
                        drawType = DrawType.SelectAndFocus;
                    }
                }
            }
            //無駄に描画する必要はないよう調整
            if (drawType == DrawType.Unknown)
            {
                // Returning early avoids painting unchanged backgrounds on every DrawNode call for
                // ordinary nodes.
                return false;
            }
            else
            {
                // 対象が背景塗りつぶしの場合、背景を塗る対象であるため、背景を塗りつぶす描画を行う
                this.DrawBackColor(graphics, node, bounds, drawType, isDlpDeviceNode);
            }

            // True tells the caller that a background was painted.
            return true;
        }

        /// <summary>
        /// 背景色の描画
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="node">ノード</param>
        /// <param name="bounds">バウンド</param>
        /// <param name="drawType">描画種別</param>
        /// <param name="isDlpDeviceNode">データ損失防止装置を接続しているノードであるか</param>
        private void DrawBackColor(Graphics g, DSSTreeNode node, Rectangle bounds, DrawType drawType, bool isDlpDeviceNode)
        {
            // Fill sizes come from the measured text, not from the node bounds. For example, text
            // measured at 40x15 gives a 43x18 foundation rectangle, with a 40x15 highlight drawn
            // over it.
            SizeF sizeText = g.MeasureString(node.Text, node.NodeFont);
            // Despite its name, backWidth is the left x of the foundation fill, not a width.
            float backWidth = bounds.X;
            float x = sizeText.Width + 3f;
            float y = sizeText.Height + 3f;

            // データ損失防止装置を接続しているノードである場合はアイコン分描画域を拡張する
            if (isDlpDeviceNode == true)
            {
                // For a read-only device node the foundation grows by dlpIconImageMargin and
                // starts that far further left, so it also covers the extra icon drawn to the left
                // of the text.
                x += dlpIconImageMargin;
                backWidth -= dlpIconImageMargin;
            }

            // 下地を塗りつぶす
            g.FillRectangle(this.foundationBrush, backWidth, bounds.Y, x, y);

            //ドラッグ時は折りたたみノードは使わないからノードのみで対応大丈夫。
            if (drawType == DrawType.SelectAndNotFocus)
            {
                //Textの背景を描画
                g.FillRectangle(this.selectAndNotFocusBrush, bounds.X, bounds.Y, sizeText.Width, sizeText.Height);
            }
            else if (drawType == DrawType.DragNode)
            {
                //Textの背景を描画
                g.FillRectangle(this.dragNodeBrush, bounds.X, bounds.Y, sizeText.Width, sizeText.Height);
            }
            else if (drawType == DrawType.SelectAndFocus)
            {
                //Textの背景を描画
                g.FillRectangle(this.selectAndFocusBrush, bounds.X, bounds.Y, sizeText.Width, sizeText.Height);
            }
        }

        /// <summary>
        /// ラベル編集後のイベント
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベントの引数</param>
        private void DSSTreeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // WinForms reports a null Label when the edit was cancelled or the text was left
            // unchanged, which is handled after this block.
            if (e.Label != null)
            {
                // A non-empty label is validated against the folder's full path and type, and the
                // node text becomes whatever GetFolderNameCheckResut returns, which may differ
                // from what was typed.
                if (e.Label.Length > 0)
                {
                    //ツリーだから変更前のノードを探す。
                    //Filelist側はSelect時にIndexから取ってくるので問題なし。
                    //変更したものだけの検査にするかで迷うが、Error対策で同じものでやったほうが安心。
                    DSSTreeNode afterNode = e.Node as DSSTreeNode;
                    if (afterNode != null)
                    {
                        // The path is rebuilt from the folder's TargetPath, TargetName and
                        // FolderType so the name check sees the same path format the folder uses.
                        string pathAndName = NameAndPathCheck.GetTargetFolderPathString(afterNode.TreeFolder.TargetPath.PathIs, afterNode.TreeFolder.TargetName.NameIs, afterNode.TreeFolder.FolderType);
                        afterNode.Text = NameAndPathCheck.GetFolderNameCheckResut(e.Label, afterNode.PreviousFolderName, pathAndName, afterNode.TreeFolder.FolderType);

                        // Ending the edit and turning LabelEdit off keeps later clicks from
                        // starting another edit.
                        e.Node.EndEdit(false);
                        LabelEdit = false;
                    }
                }
                else
                {
                    // An empty name is rejected: the text goes back to PreviousFolderName, which
                    // is then cleared, the edit is cancelled and editing restarts, so the user
                    // must type a name.
                    DSSTreeNode node = e.Node as DSSTreeNode;
                    if (node != null)
                    {
                        node.Text = node.PreviousFolderName;
                        node.PreviousFolderName = "";
                    }

                    e.CancelEdit = true;
                    //起動するコード毎回処理。

                    LabelEdit = true;
                    // BeginEdit needs LabelEdit set to true first, or the call has no effect.
                    e.Node.BeginEdit();
                }

                // Returning here skips the cancel branch below, which applies only to a null
                // label.
                return;
            }

            // http://msdn.microsoft.com/ja-jp/library/wp5tss4d.aspx
            // If the OldText and Label parameters of this event are null
            // and the AfterLabelEdit property is set in your event handler,
            // the tree view typically reverts to displaying the text that it
            // used before the user edited the label.
            DSSTreeNode afterNode2 = e.Node as DSSTreeNode;
            // A cancelled edit restores the saved name only when one was recorded; an empty
            // PreviousFolderName means there is nothing to restore.
            if (afterNode2 != null && afterNode2.PreviousFolderName != "")
            {
                afterNode2.Text = afterNode2.PreviousFolderName;
                afterNode2.PreviousFolderName = "";
            }

            LabelEdit = false;
        }

        /// <summary>
        /// ツリー上のノードをマウスクリックした際の動作を上書きするイベントハンドラ
        /// </summary>
        /// <param name="sender">呼出元</param>
        /// <param name="e">イベント</param>
        private void DSSTreeNode_MouseClicked(object sender, TreeNodeMouseClickEventArgs e)
        {
            // The hit box is the 15x15 square just left of the node bounds. For example, bounds at
            // X=60 give a box covering x 45 to 59 on the node's row.
            Point p = new Point(e.Node.Bounds.X - 15, e.Node.Bounds.Y);
            Point clickPoint = new Point(e.X, e.Y);
            Size markSize = new Size(15, 15);
            Rectangle markBounds = new Rectangle(p, markSize);

            // 開閉印クリックなら、クリックされた枝を展開し、もう一回クリックしたら 閉じる
            if (markBounds.Contains(clickPoint) == true)
            {
                // Collapse(true) also collapses every descendant, so reopening the node shows its
                // children collapsed.
                if (e.Node.IsExpanded == true)
                {
                    e.Node.Collapse(true);
                }
                else
                {
                    e.Node.Expand();
                }
            }
        }

        /// <summary>
        /// ノード描画
        /// </summary>
        /// <param name="sender">呼出元</param>
        /// <param name="e">イベント</param>
        public void DSSStylishTreeView_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            // SuspendLayout is paired with ResumeLayout in the finally block, so it is resumed
            // even on the early returns and after exceptions.
            try
            {
                this.SuspendLayout();

                // 規定ノードバウンドを20ピクセル分右にずらす
                Rectangle equalBounds = new Rectangle(e.Node.Bounds.X + 20, e.Node.Bounds.Y, e.Node.Bounds.Width, e.Node.Bounds.Height);
                // textBounds starts equal to the shifted bounds and is moved further only for
                // read-only device nodes; overlay icons keep using equalBounds.
                Rectangle textBounds = equalBounds;

                // 不正座標は無視
                if (equalBounds.X <= 0 && equalBounds.Y <= 0)
                {
                    // A node is skipped only when both coordinates are non-positive after the
                    // shift, which for X means the original bounds X was at most -20.
                    return;
                }

                DSSTreeNode node = e.Node as DSSTreeNode;
                if (node == null)
                {
                    // Nodes that are not DSSTreeNode are not painted at all, since every later
                    // step reads DSSTreeNode data.
                    return;
                }

                Rectangle nodeBounds = e.Node.Bounds;
                // The glyph is drawn in a 20x20 square that starts 22 px left of the unshifted
                // node bounds.
                Point pm = new Point(nodeBounds.Location.X - 22, nodeBounds.Location.Y);
                Size ps = new Size(20, 20);
                Rectangle rectPlusMinus = new Rectangle(pm, ps);

                try
                {
                    VisualStyleRenderer renderer;
                    if (e.Node.IsExpanded == true && e.Node.Nodes.Count > 0)
                    {
                        // In the Explorer::TreeView theme, part 2 is the expand glyph; state 2
                        // draws it opened and state 1 draws it closed.
                        renderer = new VisualStyleRenderer("Explorer::TreeView", 2, 2);
                    }
                    else
                    {
                        renderer = new VisualStyleRenderer("Explorer::TreeView", 2, 1);
                    }
                    if (e.Node.Nodes.Count > 0)
                    {
                        // Only nodes with children get a glyph, so leaves leave that area blank.
                        renderer.DrawBackground(e.Graphics, rectPlusMinus);
                    }
                }
                catch (Exception exep)
                {
                    // A failed glyph draw is logged and the text and icons are still painted.
                    Log.Output(Log.LogType.Error, MethodInfo.GetCurrentMethod(), string.Empty, exep);
                }

                // 読み取り専用状態か
                bool readOnlyMode = false;

                // ツリーがデバイスツリーの場合、読み取り専用チェックを行う
                if (this.IsDeviceTree == true)
                {
                    // 読み取り専用状態であった場合、テキストを常に非選択状態として塗りつぶしを行わないようにする。
                    // また、アイコンを非表示にする分の領域 (16ピクセル) 分のマージンを左側に入れる
                    readOnlyMode = node.IsReadOnlyDevice();
                    if (readOnlyMode == true)
                    {
                        // For read-only device nodes the text area is moved by
                        // GetTextBoundsInReadOnlyMode, and readOnlyMode is later passed on so the
                        // background and the extra device icon line up with it.
                        textBounds = this.GetTextBoundsInReadOnlyMode(textBounds);
                    }
                }

                // 0 is used as the image index when no later branch assigns one, such as a folder
                // node with a null TreeFolder.
                int index = 0;

                // OwnerDrawの場合、DrawTextで描画しない
                e.DrawDefault = false;

                bool isSelectedAndReFocused = false;
                if (isDragOver == false)
                {
                    // The state must be exactly Focused plus Selected; any extra state flag makes
                    // this false.
                    isSelectedAndReFocused = (e.State == (TreeNodeStates.Focused | TreeNodeStates.Selected));
                }

                if (node.IsEditing == false)
                {
                    //背景認識
                    this.DrawBackColor(e.State, e.Graphics, node, textBounds, readOnlyMode);
                    // While a label is being edited, neither background nor text is painted, so
                    // only the edit box shows; icons are still drawn.
                    this.DrawTreeText(e.Graphics, node, textBounds, isSelectedAndReFocused);
                }

                Device device = node.TreeDevice;
                FolderReference folder = node.TreeFolder;

                if (folder != null && folder.FolderType == FolderType.RecycleBox)
                {
                    // Recycle-box folders draw their own ImageIndex first. If the node also has a
                    // device, the device branch below draws an icon at the same place as well.
                    index = e.Node.ImageIndex;
                    this.DrawTreeIcon(e.Graphics, index, equalBounds);
                }

                // Nodes with no folder, a recycle box or an all-files folder, together with a
                // device, count as device nodes; every other node takes the folder branch.
                if (((folder == null) ||
                    (folder.FolderType == FolderType.RecycleBox) ||
                    (folder.FolderType == FolderType.AllFilesFolder)) &&
                    (device != null))
                {
                    // デバイス
                    uint deviceMode = 0;

                    // The device mode is read only when the device can switch modes; otherwise it
                    // stays 0, which falls to the default case.
                    if (CommonMethods.GetCanChangeDeviceMode(device))
                    {
                        deviceMode = CommonMethods.GetNowDeviceMode(device);
                    }

                    index = e.Node.ImageIndex;

                    switch (deviceMode)
                    {
                        case 2:
                            // In mode 2 the node's own image is replaced by the icon stored under
                            // this key.
                            index = this.ImageList.Images.IndexOfKey("DM_TM_Icon_AudioClass_22");
                            break;

                        default:
                            break;
                    }

                    // The chosen device icon is drawn at the shifted bounds, not at the read-only
                    // text bounds.
                    this.DrawTreeIcon(e.Graphics, index, equalBounds);

                    // プロ向けデバイスか
                    if (node.TreeDevice.IsProDvrDevice() && node.TreeMediaSettings != MediaSetting.UNKNOWN)
                    {
                        // プロ向けデバイスである場合、
                        // メディア設定状態に合わせて違うアイコンを表示
                        if (node.TreeMediaSettings == MediaSetting.SDCard)
                        {
                            // With the SD card setting the SD card icon is drawn over the device
                            // icon. Any other known setting draws the same index again at the same
                            // place.
                            index = this.ImageList.Images.IndexOfKey(DSSTreeView.sdCard);
                        }

                        this.DrawTreeIcon(e.Graphics, index, equalBounds);
                    }

                    // データ損失防止装置を接続しているノード
                    if (readOnlyMode == true)
                    {
                        // The extra icon is drawn relative to the read-only text bounds, which
                        // DrawBackColor widened its fill to cover.
                        this.DrawDataLossPreventionDeviceIcon(e.Graphics, textBounds);
                    }
                }
                else
                {
                    //フォルダ

                    if ((e.State & TreeNodeStates.Selected) == TreeNodeStates.Selected)
                    {
                        // Selected folder nodes take the selected-image index for their folder
                        // type and local or network location, and unselected ones take the normal
                        // index.
                        if (node.TreeFolder != null)
                        {
                            bool isLocal = !node.TreeFolder.IsNetworkFolder;
                            index = this.GetSelectedImageIndex(node.TreeFolder.FolderType, isLocal);
                        }
                    }
                    else
                    {
                        if (node.TreeFolder != null)
                        {
                            bool isLocal = !node.TreeFolder.IsNetworkFolder;
                            index = this.GetImageIndex(node.TreeFolder.FolderType, isLocal);
                        }
                    }

                    // The base folder icon follows textBounds, while the overlays below use
                    // equalBounds, so they differ only when the text bounds were moved.
                    this.DrawTreeIcon(e.Graphics, index, textBounds);

                    if (folder != null)
                    {
                        // An offline network folder gets the disabled overlay.
                        if (folder.IsNetworkFolder && !folder.IsOnline)
                        {
                            // [接続を折ります]
                            index = this.ImageList.Images.IndexOfKey(disabledFolderIcon);
                            this.DrawTreeIcon(e.Graphics, index, equalBounds);
                        }

                        // Sharing is shown by an overlay drawn after the network overlay, so it
                        // paints on top of it.
                        if (folder.Ownership != null && folder.Ownership.Enabled)
                        {
                            //[共有](ネットアイコンのあとに表示)
                            index = this.ImageList.Images.IndexOfKey(ownerShipIcon);
                            this.DrawTreeIcon(e.Graphics, index, equalBounds);
                        }

                        //ネットワーク（上位）と同期フォルダの不具合を修正するため、ネットワーク状態でも表示できる用に追加
                        if (!folder.IsNetworkFolder && folder.IsOnline
                            && folder.TargetPath != null && !string.IsNullOrEmpty(folder.TargetPath.PathIs)
                            && !Directory.Exists(folder.TargetPath.PathIs))
                        {
                            //不正な場合のみ、処理しないように[黄色い顔]
                            index = this.ImageList.Images.IndexOfKey(disabledFolderIcon);
                            // A local online folder whose path no longer exists on disk gets the
                            // disabled overlay. The Directory.Exists check runs on every paint of
                            // the node.
                            this.DrawTreeIcon(e.Graphics, index, equalBounds);
                        }

                        if (folder.AutoEncryption != null && folder.AutoEncryption.Enabled)
                        {
                            // [鍵]
                            index = this.ImageList.Images.IndexOfKey(encryptedIcon);
                            // The encryption overlay is drawn last, so it is on top of every other
                            // overlay.
                            this.DrawTreeIcon(e.Graphics, index, equalBounds);
                        }
                    }
                }
            }
            catch (Exception exep)
            {
                // Any failure while drawing a node is logged and swallowed, so one bad node does
                // not stop the tree from painting.
                Log.Output(Log.LogType.Error, MethodInfo.GetCurrentMethod(), string.Empty, exep);
            }
            finally
            {
                // Runs on every exit, including the early returns, keeping the SuspendLayout count
                // balanced.
                this.ResumeLayout();
            }
        }

        #endregion public
    }

    /// <summary> ツリーノードクラス </summary>
    public class DSSTreeNode : TreeNode
    {

        /// <summary>
        /// The width of one tree icon, used to widen the invalidation rectangle to the left of the
        /// node bounds.
        /// </summary>
        private const int ICON_WIDTH = 16;

        /// <summary>
        /// フォルダ情報
        /// </summary>
        private FolderReference folder;
        /// <summary>
        /// デバイス情報
        /// </summary>
        private Device device;

        /// <summary>
        /// フォルダ情報
        /// </summary>
        private bool deviceFolder;

        /// <summary>
        /// 自動同期で追加されたファイル
        /// </summary>
        private bool newAdded;

        /// <summary>
        /// デバイス 自動同期対象フォルダ
        /// </summary>
        private DeviceVoiceFolderNo enumDeviceVoiceFolderNo;
        /// <summary>
        /// 各フォルダの完了数
        /// </summary>
        private int finishedCount;
        /// <summary>
        /// The finishedCount value already added into the totals, so the next CalcFinishedAllCount
        /// call adds only the new difference.
        /// </summary>
        private int prevFinishedCount;
        /// <summary>
        /// 子のフォルダの完了数を含めた完了数
        /// </summary>
        private int finishedAllCount;
        /// <summary>
        /// Backing field for AutoDownLoaded.
        /// </summary>
        private bool autoDownLoaded;

        /// <summary>
        /// 同期済みであるか
        /// </summary>
        private bool synchronized;

        /// <summary>
        /// 自動ダウンロードが必要であるか
        /// </summary>
        private bool needAutoDownLoad;

        /// <summary>
        /// 同期が必要であるか
        /// </summary>
        private bool needSynchronize;

        /// <summary>
        /// Backing field for FirstSelecting; the constructor starts it as false.
        /// </summary>
        private bool firstSelecting;

        /// <summary>
        /// Backing field for PreviousFolderPath; starts as an empty string, never null.
        /// </summary>
        private string previousFolderPath = string.Empty;

        /// <summary>
        /// The name saved before a label edit; the label-edit handler restores it and then clears
        /// it, and treats an empty string as nothing saved.
        /// </summary>
        private string previousFolderName = string.Empty;

        /// <summary>
        /// メディア設定状態
        /// </summary>
        private MediaSetting media = MediaSetting.UNKNOWN;

        /// <summary>
        /// Backing field for NeedDeviceUpdate, left at its default false by the constructor.
        /// </summary>
        private bool needDeviceUpdate;

        /// <summary>
        /// Device folders recorded for this node; created in the constructor and returned by
        /// GetDeviceFolders as the same list object.
        /// </summary>
        private List<FolderReference> deviceFolders;

        /// <summary>
        /// クラスコンストラクタです。
        /// </summary>
        public DSSTreeNode()
        {
            this.newAdded = false;
            this.deviceFolder = false;
            this.finishedCount = 0;
            this.finishedAllCount = 0;
            this.prevFinishedCount = 0;
            this.autoDownLoaded = false;
            // Matches the tree view's font so measured text widths line up with the drawn text.
            this.NodeFont = SystemFonts.IconTitleFont;
            this.synchronized = false;

            this.needAutoDownLoad = false;
            this.needSynchronize = false;

            firstSelecting = false;

            this.deviceFolders = new List<FolderReference>();
        }

        /// <summary>
        /// そのノードが選択されてからメモリに展開済みか
        /// </summary>
        public bool FirstSelecting { get => firstSelecting; set => firstSelecting = value; }

        /// <summary>
        /// 同期が必要であるか
        /// </summary>
        public bool NeedSynchronize { get => needSynchronize; set => needSynchronize = value; }

        /// <summary>
        /// 自動ダウンロードが必要であるか
        /// </summary>
        public bool NeedAutoDownLoad { get => needAutoDownLoad; set => needAutoDownLoad = value; }

        /// <summary>
        /// フォルダ名変更前
        /// </summary>
        public string PreviousFolderName { get => previousFolderName; set => previousFolderName = value; }

        /// <summary>
        /// 同期が済んでいるか否か
        /// </summary>
        public bool Synchronized { get => synchronized; set => synchronized = value; }

        /// <summary>
        /// フォルダ変更前
        /// </summary>
        public string PreviousFolderPath { get => previousFolderPath; set => previousFolderPath = value; }

        /// <summary>
        /// 自動ダウンロード済みか
        /// </summary>
        public bool AutoDownLoaded
        {
            get
            {
                return this.autoDownLoaded;
            }

            set
            {
                this.autoDownLoaded = value;
            }
        }

        /// <summary>
        /// 完了数
        /// </summary>
        public int FinishedCount
        {
            get
            {
                return this.finishedCount;
            }

            set
            {
                this.finishedCount = value;
            }
        }

        /// <summary>
        /// 子ノードの完了数を含めた完了数
        /// </summary>
        public int FinishedAllCount
        {
            get
            {
                return this.finishedAllCount;
            }

            set
            {
                this.finishedAllCount = value;
            }
        }

        /// <summary>
        /// デバイス 自動同期対象フォルダ
        /// </summary>
        public DSS.DeviceOperation.DeviceVoiceFolderNo TreeDeviceFolderNo
        {
            get
            {
                return this.enumDeviceVoiceFolderNo;
            }

            set
            {
                this.enumDeviceVoiceFolderNo = value;
            }
        }

        /// <summary>
        /// 自動同期で追加されたファイルである
        /// </summary>
        public bool NewAdded
        {
            get
            {
                return this.newAdded;
            }

            set
            {
                this.newAdded = value;
            }
        }

        /// <summary>
        /// フォルダか否かを保持しています
        /// </summary>
        public bool IsDeviceFolder
        {
            get
            {
                return this.deviceFolder;
            }

            set
            {
                this.deviceFolder = value;
            }
        }

        /// <summary>
        /// フォルダ情報
        /// </summary>
        public FolderReference TreeFolder
        {
            get
            {
                return this.folder;
            }

            set
            {
                this.folder = value;
            }
        }

        /// <summary>
        /// デバイス情報
        /// </summary>
        public Device TreeDevice
        {
            get { return this.device; }

            set { this.device = value; }
        }

        /// <summary>
        /// デバイス構成
        /// </summary>
        public MediaSetting TreeMediaSettings
        {
            get { return this.media; }

            set { this.media = value; }
        }

        /// <summary>
        /// デバイス構成が変更されている可能性があるか
        /// </summary>
        public bool NeedDeviceUpdate
        {
            get { return this.needDeviceUpdate; }
            set { this.needDeviceUpdate = value; }
        }

        #region Method

        /// <summary>
        /// フォルダの追加
        /// </summary>
        public void AddDeviceFolder(FolderReference folder)
        {
            // Only the given folder's sub-folders are added, not the folder itself, and no
            // duplicate check is made.
            if (this.deviceFolders == null || folder.SubFolders.Count == 0)
            {
                return;
            }

            foreach (FolderReference subFolder in folder.SubFolders)
            {
                // Entries are appended, so calling this twice with the same folder lists its
                // sub-folders twice.
                this.deviceFolders.Add(subFolder);
            }
        }

        /// <summary>
        /// フォルダの削除
        /// </summary>
        public void DeleteDeviceFolder(FolderReference folder)
        {
        }

        /// <summary>
        /// フォルダの変更
        /// </summary>
        public void ModifyDeviceFolder(FolderReference folder)
        {
            // Each sub-folder replaces the first stored entry that IsSameFolder matches;
            // sub-folders with no match are not added.
            if (this.deviceFolders == null || folder.SubFolders == null || folder.SubFolders.Count == 0)
            {
                return;
            }

            foreach (FolderReference modFolder in folder.SubFolders)
            {
                foreach (FolderReference current in this.deviceFolders)
                {
                    if (DSSTreeView.IsSameFolder(current, modFolder))
                    {
                        // The list is changed inside its own foreach, so the break right after is
                        // needed: continuing the loop would throw InvalidOperationException. The
                        // replacement is moved to the end of the list.
                        this.deviceFolders.Remove(current);
                        this.deviceFolders.Add(modFolder);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// フォルダをクリア
        /// </summary>
        public void ClearDeviceFolders()
        {
            if (this.deviceFolders == null)
            {
                return;
            }

            // Clearing keeps the same list object, so references already returned by
            // GetDeviceFolders see it empty.
            this.deviceFolders.Clear();
        }

        /// <summary>
        /// TreeNode 配下のデバイスフォルダを取得する
        /// </summary>
        public List<FolderReference> GetDeviceFolders()
        {
            // Returns the live list, not a copy, so a caller's changes affect this node.
            return this.deviceFolders;
        }

        /// <summary>
        /// 再描画矩形を取得
        /// </summary>
        /// <returns>再描画矩形</returns>
        public Rectangle GetInvalidateRect()
        {
            // The rectangle runs from one icon width left of the node to the tree's right edge.
            // For example, bounds at X=40 give X=24 and width TreeView.Width - 24. TreeView must
            // be non-null here, which Invalidate checks.
            Rectangle result = this.Bounds;
            result.X -= ICON_WIDTH;
            result.Width = this.TreeView.Width - result.X;

            return result;
        }

        /// <summary>
        /// 再描画要求を出します
        /// </summary>
        public void Invalidate()
        {
            if (this.TreeView == null)
            {
                return;
            }

            Rectangle rect = this.GetInvalidateRect();

            this.TreeView.Invalidate(rect);
        }

        /// <summary>
        /// 子フォルダの完了数を含めた完了数を設定
        /// </summary>
        public void CalcFinishedAllCount()
        {
            // The count is updated first, and the row is then invalidated so the new total is
            // drawn.
            this.CalcFinishedAllCount(this);

            this.Invalidate();
        }

        /// <summary>
        /// 子フォルダの完了数を含めた完了数を設定
        /// </summary>
        /// <param name="node">ノード</param>
        public void CalcFinishedAllCount(DSSTreeNode node)
        {
            // Device folders, nodes without a folder, working folders and favorites keep no
            // aggregated count.
            if (node == null || node.TreeFolder == null || node.IsDeviceFolder)
            {
                return;
            }

            if (node.TreeFolder.FolderType == FolderType.WorkingFolder ||
                node.TreeFolder.FolderType == FolderType.Favorite)
            {
                return;
            }

            DSSTreeNode parent = node.Parent as DSSTreeNode;

            if (parent != null && parent.TreeFolder != null && parent.IsExpanded == false)
            {
                // This node's new completions are added to a collapsed parent, and the recursion
                // continues up through collapsed ancestors. For example, finishedCount 5 and
                // prevFinishedCount 3 add 2 to the parent and to each further collapsed ancestor
                // that is reached.
                parent.finishedAllCount += (this.finishedCount - this.prevFinishedCount);

                this.CalcFinishedAllCount(parent);
            }

            // prevFinishedCount is updated in the deepest call first, so as the recursion unwinds
            // the outer calls add a difference of zero, and this node's total grows by the new
            // completions only once.
            this.finishedAllCount += (this.finishedCount - this.prevFinishedCount);
            this.prevFinishedCount = this.finishedCount;
        }

        /// <summary>
        /// 読み取り専用状態のデバイスルートフォルダツリーであるか
        /// </summary>
        /// <returns>読み取り専用状態か</returns>
        public bool IsReadOnlyDevice()
        {
            // True only for an all-files folder node that has a device whose EnablesReadOnlyMode
            // returns true; any null folder or device gives false.
            if (this.TreeFolder != null &&
                this.TreeFolder.FolderType == FolderType.AllFilesFolder &&
                this.TreeDevice != null &&
                this.TreeDevice.EnablesReadOnlyMode())
            {
                return true;
            }

            return false;
        }

        #endregion
    }
}
