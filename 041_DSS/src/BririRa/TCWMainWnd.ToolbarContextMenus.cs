
/*
 * Keeps the window's customizable toolbars in step with the toolbar settings held in
 * _oUsrWcTCWOptionManager, and opens the volume popup. Each feature has a flag (1 shown, 0 hidden)
 * and an Order field. A context menu identifies a feature by the entry's position, and toolbar
 * items are matched to entries by their display text. When an entry is toggled, MuchTB* either
 * removes the matching toolbar item and rebuilds the flags from what is left through
 * Read*ToolbarInfo, or sets the feature's flag and appends it at the end; both paths then call
 * RestoreToolBar. The *ContextReset handlers write a fixed default layout, call RestoreToolBar,
 * and then read the toolbar back so the stored orders match the real positions.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DSS.GUIControlLib;
using DSS.GUIResourceLib;
using OptionManagement;
using VRMCommon;

namespace BririRa
{
    public partial class TCWMainWnd : Form
    {
        #region private関数
      
        /// <summary>
        /// indexの機能ボタンを押した時の処理をする
        /// </summary>
        /// <param name="index">押した機能ボタンのインデックス</param>
        private void MuchTBVoice(int index, bool check)
        {
            //チェックは変更が効いてないのでitemで識別
            uint max = (uint)(this.tcwVoiceInfoToolbar.Items.Count);
            // Handles a toggle of entry index in the voice-info context menu. max is the toolbar's
            // item count, read before any change, so a feature switched on gets an order one past
            // the last existing position: with 3 items present it gets order 3. check is the menu
            // item's Checked value as the caller passes it. true takes the removal path below and
            // false takes the add path.
            uint on = 0;

            //チェックは外れた後
            if (check)
            {
                // Removal path. It scans the toolbar for the button whose text equals the menu
                // entry's text and removes only the first match. Items that are not
                // ToolStripButton are skipped.
                for (int i = 0, hMax = this.tcwVoiceInfoToolbar.Items.Count; i < hMax; i++)
                {
                    ToolStripButton btn = this.tcwVoiceInfoToolbar.Items[i] as ToolStripButton;
                    if (btn == null)
                        continue;
                    if (this.tcwContextMenuVoiceInfo.Items[index].Text != btn.Text)
                        continue;

                    this.tcwVoiceInfoToolbar.Items.Remove(btn);
                    break;
                }

                // The flags are rebuilt from the toolbar after the removal. The removed feature
                // drops to 0, and each remaining button's order becomes its current position
                // before RestoreToolBar runs.
                ReadVoiceToolbarInfo();
                RestoreToolBar();
                return;
            }

            //チェックが付いた後
            on = 1;

            // Add path. Only index 0 (uiInformation) is mapped. Any other index changes no
            // setting, but RestoreToolBar is still called.
            switch (index)
            {
                case 0:
                    this._oUsrWcTCWOptionManager.clsTbVoiceInfo.uiInformation = on;
                    this._oUsrWcTCWOptionManager.clsTbVoiceInfo.uiInformationOrder = max;
                    break;
            }

            RestoreToolBar();
        }

        /// <summary>
        /// 音声再生コンテキストのメニューをクリックした時．
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void DictationContextEvent(object sender, EventArgs e)
        {
            // Senders that are not menu items are ignored. The clicked entry is identified by
            // matching its text, so two entries with the same text resolve to the first one.
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item == null)
                return;

            // Linear search by text. When nothing matches, index ends equal to the menu's item
            // count, a value that no case in MuchTBDictation maps.
            int index = 0;
            for (index = 0; index < this.tcwContextMenuDictation.Items.Count; index++)
            {
                if (this.tcwContextMenuDictation.Items[index].Text == item.Text)
                    break;
            }

            // Passes the item's Checked state as read at this point. MuchTBDictation treats true
            // as the removal path and false as the add path.
            MuchTBDictation(index, item.Checked);
        }

        /// <summary>
        /// indexの機能ボタンを押した時の処理をする
        /// </summary>
        /// <param name="index">押した機能ボタンのインデックス</param>
        private void MuchTBDictation(int index, bool check)
        {
            //チェックは変更が効いてないのでitemで識別
            uint max = (uint)(this.tcwDictationToolbar.Items.Count);
            // Same flow as MuchTBVoice, for the dictation toolbar. Menu index maps to a field: 0
            // uiPlayStop, 1 uiHome, 2 uiRewind, 3 uiFastForward, 4 uiEnd, 5 uiVolume, 6 uiSpeed, 7
            // uiTone, 8 uiSelectSpeaker. ReadDictationToolbarInfo uses the same mapping, so the
            // two switches must change together.
            uint on = 0;

            //チェックは外れた後
            if (check)
            {
                // Removes the first toolbar button whose text equals the menu entry's text. If
                // none matches, the toolbar is left as it is, but the flags are still rebuilt
                // below.
                for (int i = 0, hMax = this.tcwDictationToolbar.Items.Count; i < hMax; i++)
                {
                    ToolStripButton btn = this.tcwDictationToolbar.Items[i] as ToolStripButton;
                    if (btn == null)
                        continue;
                    if (this.tcwContextMenuDictation.Items[index].Text != btn.Text)
                        continue;

                    this.tcwDictationToolbar.Items.Remove(btn);
                    break;
                }

                // Rebuilds flags and orders from the toolbar as it now stands, then calls
                // RestoreToolBar. The read comes first so RestoreToolBar sees the reduced set.
                ReadDictationToolbarInfo();
                RestoreToolBar();
                return;
            }

            //チェックが付いた後
            on = 1;

            // Add path. The feature's order is max, the item count before the addition. For
            // example, with 6 items present, a switched-on uiVolume gets uiVolumeOrder 6. Indexes
            // outside 0 to 8 set nothing.
            switch (index)
            {
                case 0:
                    this._oUsrWcTCWOptionManager.clsTbDictation.uiPlayStop = on;
                    this._oUsrWcTCWOptionManager.clsTbDictation.uiPlayStopOrder = max;
                    break;
                case 1:
                    this._oUsrWcTCWOptionManager.clsTbDictation.uiHome = on;
                    this._oUsrWcTCWOptionManager.clsTbDictation.uiHomeOrder = max;
                    break;
                case 2:
                    this._oUsrWcTCWOptionManager.clsTbDictation.uiRewind = on;
                    this._oUsrWcTCWOptionManager.clsTbDictation.uiRewindOrder = max;
                    break;
                case 3:
                    this._oUsrWcTCWOptionManager.clsTbDictation.uiFastForward = on;
                    this._oUsrWcTCWOptionManager.clsTbDictation.uiFastForwardOrder = max;
                    break;
                case 4:
                    this._oUsrWcTCWOptionManager.clsTbDictation.uiEnd = on;
                    this._oUsrWcTCWOptionManager.clsTbDictation.uiEndOrder = max;
                    break;
                case 5:
                    this._oUsrWcTCWOptionManager.clsTbDictation.uiVolume = on;
                    this._oUsrWcTCWOptionManager.clsTbDictation.uiVolumeOrder = max;
                    break;
                case 6:
                    this._oUsrWcTCWOptionManager.clsTbDictation.uiSpeed = on;
                    this._oUsrWcTCWOptionManager.clsTbDictation.uiSpeedOrder = max;
                    break;
                case 7:
                    this._oUsrWcTCWOptionManager.clsTbDictation.uiTone = on;
                    this._oUsrWcTCWOptionManager.clsTbDictation.uiToneOrder = max;
                    break;
                case 8:
                    this._oUsrWcTCWOptionManager.clsTbDictation.uiSelectSpeaker = on;
                    this._oUsrWcTCWOptionManager.clsTbDictation.uiSelectSpeakerOrder = max;
                    break;
            }

            RestoreToolBar();
        }

        /// <summary>
        /// フォント設定コンテキストのメニューをクリックした時．
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void FontContextEvent(object sender, EventArgs e)
        {
            // Same lookup as DictationContextEvent, made against the font context menu. When no
            // entry's text matches, index ends equal to that menu's item count.
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item == null)
                return;

            int index = 0;
            for (index = 0; index < this.tcwContextMenuFont.Items.Count; index++)
            {
                if (this.tcwContextMenuFont.Items[index].Text == item.Text)
                    break;
            }

            // The Checked state decides between removing the item and appending it in MuchTBFont.
            MuchTBFont(index, item.Checked);
        }

        /// <summary>
        /// indexの機能ボタンを押した時の処理をする
        /// </summary>
        /// <param name="index">押した機能ボタンのインデックス</param>
        private void MuchTBFont(int index, bool check)
        {
            //チェックは変更が効いてないのでitemで識別
            uint max = (uint)(this.tcwFontToolbar.Items.Count);
            // Handles the formatting toolbar, which holds two ToolStripComboBox items besides its
            // buttons. Menu index 0 maps to uiFont and 1 to uiFontSize (the combo boxes). Indexes
            // 2 to 9 map to uiBold, uiItalic, uiUnderline, uiAlignLeft, uiCenter, uiAlignRight,
            // uiBullets and uiFontColor. ReadFontToolbarInfo relies on the same order.
            uint on = 0;

            //チェックは外れた後
            if (check)
            {
                // Removal path over every item. Buttons are compared by their text and combo boxes
                // by a label derived from their Name. Other item types are skipped.
                for (int i = 0, hMax = this.tcwFontToolbar.Items.Count; i < hMax; i++)
                {
                    ToolStripButton btn = this.tcwFontToolbar.Items[i] as ToolStripButton;
                    if (btn == null)
                    {
                        // A combo box is matched through its Name, which is mapped to the glossary
                        // label the context menu shows, with the access key stripped. A combo box
                        // with any other Name keeps hText null and so does not match a normal
                        // entry.
                        string hText = null;
                        ToolStripComboBox cmb = this.tcwFontToolbar.Items[i] as ToolStripComboBox;
                        if (cmb == null)
                            continue;
                        if (cmb.Name == "tcwFontTBCmbFontName")
                        {
                            hText = Glossary.GetStringTrimAccesskey(Taisho.TCW.tcwTBFont);
                        }
                        else if (cmb.Name == "tcwFontTBCmbFontSize")
                        {
                            hText = Glossary.GetStringTrimAccesskey(Taisho.TCW.tcwTBFontSize);
                        }

                        // The combo branch always ends in continue or break. It therefore never
                        // reaches the btn.Text comparison below, where btn would be null.
                        if (this.tcwContextMenuFont.Items[index].Text != hText)
                            continue;

                        this.tcwFontToolbar.Items.Remove(cmb);
                        break;
                    }
                    if (this.tcwContextMenuFont.Items[index].Text != btn.Text)
                        continue;

                    this.tcwFontToolbar.Items.Remove(btn);
                    break;
                }

                // Rebuilds flags and orders from the remaining items, then calls RestoreToolBar,
                // in the same order as the other removal paths.
                ReadFontToolbarInfo();
                RestoreToolBar();
                return;
            }

            //チェックが付いた後
            on = 1;

            // Add path. The order max is the item count before the addition, so a re-enabled
            // uiBold on a toolbar of 8 items gets uiBoldOrder 8. Indexes outside 0 to 9 set
            // nothing.
            switch (index)
            {
                case 0:
                    this._oUsrWcTCWOptionManager.clsTbFormatting.uiFont = on;
                    this._oUsrWcTCWOptionManager.clsTbFormatting.uiFontOrder = max;
                    break;
                case 1:
                    this._oUsrWcTCWOptionManager.clsTbFormatting.uiFontSize = on;
                    this._oUsrWcTCWOptionManager.clsTbFormatting.uiFontSizeOrder = max;
                    break;
                case 2:
                    this._oUsrWcTCWOptionManager.clsTbFormatting.uiBold = on;
                    this._oUsrWcTCWOptionManager.clsTbFormatting.uiBoldOrder = max;
                    break;
                case 3:
                    this._oUsrWcTCWOptionManager.clsTbFormatting.uiItalic = on;
                    this._oUsrWcTCWOptionManager.clsTbFormatting.uiItalicOrder = max;
                    break;
                case 4:
                    this._oUsrWcTCWOptionManager.clsTbFormatting.uiUnderline = on;
                    this._oUsrWcTCWOptionManager.clsTbFormatting.uiUnderlineOrder = max;
                    break;
                case 5:
                    this._oUsrWcTCWOptionManager.clsTbFormatting.uiAlignLeft = on;
                    this._oUsrWcTCWOptionManager.clsTbFormatting.uiAlignLeftOrder = max;
                    break;
                case 6:
                    this._oUsrWcTCWOptionManager.clsTbFormatting.uiCenter = on;
                    this._oUsrWcTCWOptionManager.clsTbFormatting.uiCenterOrder = max;
                    break;
                case 7:
                    this._oUsrWcTCWOptionManager.clsTbFormatting.uiAlignRight = on;
                    this._oUsrWcTCWOptionManager.clsTbFormatting.uiAlignRightOrder = max;
                    break;
                case 8:
                    this._oUsrWcTCWOptionManager.clsTbFormatting.uiBullets = on;
                    this._oUsrWcTCWOptionManager.clsTbFormatting.uiBulletsOrder = max;
                    break;
                case 9:
                    this._oUsrWcTCWOptionManager.clsTbFormatting.uiFontColor = on;
                    this._oUsrWcTCWOptionManager.clsTbFormatting.uiFontColorOrder = max;
                    break;
            }

            RestoreToolBar();
        }

        /// <summary>
        /// tcwFontToolbarから情報を読み出して，_oUsrWcTCWOptionManagerを更新
        /// </summary>
        private void ReadFontToolbarInfo()
        {
            // Rebuilds the formatting flags from the toolbar's current contents. Only the flags
            // are cleared first; the Order fields of hidden features keep their old values. Each
            // item's order is its position i among all toolbar items, so items of other types
            // still take up positions.
            uint on = 1;

            //とりあえずオフにして
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiFont = 0;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiFontSize = 0;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiBold = 0;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiItalic = 0;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiUnderline = 0;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiFontColor = 0;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiAlignLeft = 0;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiCenter = 0;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiAlignRight = 0;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiBullets = 0;

            //ツールバーに存在すればオンにする
            for (uint i = 0; i < this.tcwFontToolbar.Items.Count; i++)
            {
                // Buttons and combo boxes go through separate branches. A combo box is looked up
                // by its Name-derived label, and only results 0 and 1 are accepted for it. A
                // button is looked up by its text, and only results 2 to 9 are accepted for it.
                ToolStripButton btn = this.tcwFontToolbar.Items[(int)i] as ToolStripButton;
                if (btn == null)
                {
                    string hText = null;
                    ToolStripComboBox cmb = this.tcwFontToolbar.Items[(int)i] as ToolStripComboBox;
                    if (cmb == null)
                        continue;
                    if (cmb.Name == "tcwFontTBCmbFontName")
                    {
                        hText = Glossary.GetStringTrimAccesskey(Taisho.TCW.tcwTBFont);
                    }
                    else if (cmb.Name == "tcwFontTBCmbFontSize")
                    {
                        hText = Glossary.GetStringTrimAccesskey(Taisho.TCW.tcwTBFontSize);
                    }

                    // For a combo box with an unknown Name, hText is null. The search then runs to
                    // the menu's item count unless some entry's text is null, and no case matches.
                    int index = 0;
                    for (index = 0; index < this.tcwContextMenuFont.Items.Count; index++)
                    {
                        if (this.tcwContextMenuFont.Items[index].Text == hText)
                            break;
                    }

                    // Only indexes 0 and 1 are mapped for combo boxes. Any other result leaves the
                    // flags untouched for this item.
                    switch (index)
                    {
                        case 0:
                            this._oUsrWcTCWOptionManager.clsTbFormatting.uiFont = on;
                            this._oUsrWcTCWOptionManager.clsTbFormatting.uiFontOrder = i;
                            break;
                        case 1:
                            this._oUsrWcTCWOptionManager.clsTbFormatting.uiFontSize = on;
                            this._oUsrWcTCWOptionManager.clsTbFormatting.uiFontSizeOrder = i;
                            break;
                    }

                    // The button handling below is skipped for this item, since btn is null here.
                    continue;
                }

                // Buttons use the same text search. A match at index 0 or 1, or no match at all,
                // sets nothing.
                int iHindex = 0;
                for (iHindex = 0; iHindex < this.tcwContextMenuFont.Items.Count; iHindex++)
                {
                    if (this.tcwContextMenuFont.Items[iHindex].Text == btn.Text)
                        break;
                }

                // For example, if the toolbar holds the two combo boxes at positions 0 and 1, some
                // other item at 2 and the button whose text matches menu entry 2 at position 3,
                // then uiBold becomes 1 and uiBoldOrder becomes 3.
                switch (iHindex)
                {
                    case 2:
                        this._oUsrWcTCWOptionManager.clsTbFormatting.uiBold = on;
                        this._oUsrWcTCWOptionManager.clsTbFormatting.uiBoldOrder = i;
                        break;
                    case 3:
                        this._oUsrWcTCWOptionManager.clsTbFormatting.uiItalic = on;
                        this._oUsrWcTCWOptionManager.clsTbFormatting.uiItalicOrder = i;
                        break;
                    case 4:
                        this._oUsrWcTCWOptionManager.clsTbFormatting.uiUnderline = on;
                        this._oUsrWcTCWOptionManager.clsTbFormatting.uiUnderlineOrder = i;
                        break;
                    case 5:
                        this._oUsrWcTCWOptionManager.clsTbFormatting.uiAlignLeft = on;
                        this._oUsrWcTCWOptionManager.clsTbFormatting.uiAlignLeftOrder = i;
                        break;
                    case 6:
                        this._oUsrWcTCWOptionManager.clsTbFormatting.uiCenter = on;
                        this._oUsrWcTCWOptionManager.clsTbFormatting.uiCenterOrder = i;
                        break;
                    case 7:
                        this._oUsrWcTCWOptionManager.clsTbFormatting.uiAlignRight = on;
                        this._oUsrWcTCWOptionManager.clsTbFormatting.uiAlignRightOrder = i;
                        break;
                    case 8:
                        this._oUsrWcTCWOptionManager.clsTbFormatting.uiBullets = on;
                        this._oUsrWcTCWOptionManager.clsTbFormatting.uiBulletsOrder = i;
                        break;
                    case 9:
                        this._oUsrWcTCWOptionManager.clsTbFormatting.uiFontColor = on;
                        this._oUsrWcTCWOptionManager.clsTbFormatting.uiFontColorOrder = i;
                        break;
                }
            }
        }

        /// <summary>
        /// tcwFileToolbarから情報を読み出して，_oUsrWcTCWOptionManagerを更新
        /// </summary>
        private void ReadFileToolbarInfo()
        {
            // Rebuilds the file toolbar flags. All seven flags are cleared, then each feature
            // whose button text appears in the file context menu is set, with its position among
            // all toolbar items as its order. Order fields of features that are not found keep
            // their previous values.
            uint on = 1;

            //とりあえずオフにして
            this._oUsrWcTCWOptionManager.clsTbFile.uiCopyToClipboard = 0;
            this._oUsrWcTCWOptionManager.clsTbFile.uiSave = 0;
            this._oUsrWcTCWOptionManager.clsTbFile.uiFinished = 0;
            this._oUsrWcTCWOptionManager.clsTbFile.uiPending = 0;
            this._oUsrWcTCWOptionManager.clsTbFile.uiPrint = 0;
            this._oUsrWcTCWOptionManager.clsTbFile.uiPrintPreview = 0;
            this._oUsrWcTCWOptionManager.clsTbFile.uiCancel = 0;

            //ツールバーに存在すればオンにする
            for (uint i = 0; i < this.tcwFileToolbar.Items.Count; i++)
            {
                // Items that are not buttons are skipped but still advance i, so stored orders
                // count them.
                ToolStripButton btn = this.tcwFileToolbar.Items[(int)i] as ToolStripButton;
                if (btn == null)
                    continue;

                // The position of the button's text in the context menu decides the feature. A
                // button with no matching entry leaves index at the menu's item count and sets
                // nothing.
                int index = 0;
                for (index = 0; index < this.tcwContextMenuFile.Items.Count; index++)
                {
                    if (this.tcwContextMenuFile.Items[index].Text == btn.Text)
                        break;
                }

                // Menu order is 0 uiCopyToClipboard, 1 uiSave, 2 uiFinished, 3 uiPending, 4
                // uiPrint, 5 uiPrintPreview, 6 uiCancel. This switch depends on the context menu
                // keeping its entries in that order.
                switch (index)
                {
                    case 0:
                        this._oUsrWcTCWOptionManager.clsTbFile.uiCopyToClipboard = on;
                        this._oUsrWcTCWOptionManager.clsTbFile.uiCopyToClipboardOrder = i;
                        break;
                    case 1:
                        this._oUsrWcTCWOptionManager.clsTbFile.uiSave = on;
                        this._oUsrWcTCWOptionManager.clsTbFile.uiSaveOrder = i;
                        break;
                    case 2:
                        this._oUsrWcTCWOptionManager.clsTbFile.uiFinished = on;
                        this._oUsrWcTCWOptionManager.clsTbFile.uiFinishedOrder = i;
                        break;
                    case 3:
                        this._oUsrWcTCWOptionManager.clsTbFile.uiPending = on;
                        this._oUsrWcTCWOptionManager.clsTbFile.uiPendingOrder = i;
                        break;
                    case 4:
                        this._oUsrWcTCWOptionManager.clsTbFile.uiPrint = on;
                        this._oUsrWcTCWOptionManager.clsTbFile.uiPrintOrder = i;
                        break;
                    case 5:
                        this._oUsrWcTCWOptionManager.clsTbFile.uiPrintPreview = on;
                        this._oUsrWcTCWOptionManager.clsTbFile.uiPrintPreviewOrder = i;
                        break;
                    case 6:
                        this._oUsrWcTCWOptionManager.clsTbFile.uiCancel = on;
                        this._oUsrWcTCWOptionManager.clsTbFile.uiCancelOrder = i;
                        break;
                }
            }
        }

        /// <summary>
        /// tcwEditToolbarから情報を読み出して，_oUsrWcTCWOptionManagerを更新
        /// </summary>
        private void ReadEditvrToolbarInfo()
        {
            // Same rebuild for the edit toolbar. Its menu order is 0 uiUndo, 1 uiRedo, 2 uiCut, 3
            // uiCopy, 4 uiPaste, 5 uiFind. Flags are cleared first and orders of absent features
            // are left as they were.
            uint on = 1;

            //とりあえずオフにして
            this._oUsrWcTCWOptionManager.clsTbEdit.uiUndo = 0;
            this._oUsrWcTCWOptionManager.clsTbEdit.uiRedo = 0;
            this._oUsrWcTCWOptionManager.clsTbEdit.uiCut = 0;
            this._oUsrWcTCWOptionManager.clsTbEdit.uiCopy = 0;
            this._oUsrWcTCWOptionManager.clsTbEdit.uiPaste = 0;
            this._oUsrWcTCWOptionManager.clsTbEdit.uiFind = 0;

            //ツールバーに存在すればオンにする
            for (uint i = 0; i < this.tcwEditToolbar.Items.Count; i++)
            {
                // Items that are not buttons are skipped but still advance i, so each stored order
                // is the position in the full item list.
                ToolStripButton btn = this.tcwEditToolbar.Items[(int)i] as ToolStripButton;
                if (btn == null)
                    continue;

                int index = 0;
                for (index = 0; index < this.tcwContextMenuEdit.Items.Count; index++)
                {
                    if (this.tcwContextMenuEdit.Items[index].Text == btn.Text)
                        break;
                }

                switch (index)
                {
                    case 0:
                        this._oUsrWcTCWOptionManager.clsTbEdit.uiUndo = on;
                        this._oUsrWcTCWOptionManager.clsTbEdit.uiUndoOrder = i;
                        break;
                    case 1:
                        this._oUsrWcTCWOptionManager.clsTbEdit.uiRedo = on;
                        this._oUsrWcTCWOptionManager.clsTbEdit.uiRedoOrder = i;
                        break;
                    case 2:
                        this._oUsrWcTCWOptionManager.clsTbEdit.uiCut = on;
                        this._oUsrWcTCWOptionManager.clsTbEdit.uiCutOrder = i;
                        break;
                    case 3:
                        this._oUsrWcTCWOptionManager.clsTbEdit.uiCopy = on;
                        this._oUsrWcTCWOptionManager.clsTbEdit.uiCopyOrder = i;
                        break;
                    case 4:
                        this._oUsrWcTCWOptionManager.clsTbEdit.uiPaste = on;
                        this._oUsrWcTCWOptionManager.clsTbEdit.uiPasteOrder = i;
                        break;
                    case 5:
                        this._oUsrWcTCWOptionManager.clsTbEdit.uiFind = on;
                        this._oUsrWcTCWOptionManager.clsTbEdit.uiFindOrder = i;
                        break;
                }
            }
        }

        /// <summary>
        /// tcwVoiceInfoToolbarから情報を読み出して，_oUsrWcTCWOptionManagerを更新
        /// </summary>
        private void ReadVoiceToolbarInfo()
        {
            // The voice-info toolbar has a single tracked feature, uiInformation, at menu index 0.
            // The feature is switched on only if some button's text matches that entry.
            uint on = 1;

            //とりあえずオフにして
            this._oUsrWcTCWOptionManager.clsTbVoiceInfo.uiInformation = 0;

            //ツールバーに存在すればオンにする
            for (uint i = 0; i < this.tcwVoiceInfoToolbar.Items.Count; i++)
            {
                ToolStripButton btn = this.tcwVoiceInfoToolbar.Items[(int)i] as ToolStripButton;
                if (btn == null)
                    continue;

                // Text search as in the other readers. No match leaves index at the menu's count,
                // which the switch ignores.
                int index = 0;
                for (index = 0; index < this.tcwContextMenuVoiceInfo.Items.Count; index++)
                {
                    if (this.tcwContextMenuVoiceInfo.Items[index].Text == btn.Text)
                        break;
                }

                switch (index)
                {
                    case 0:
                        this._oUsrWcTCWOptionManager.clsTbVoiceInfo.uiInformation = on;
                        this._oUsrWcTCWOptionManager.clsTbVoiceInfo.uiInformationOrder = i;
                        break;
                }
            }
        }

        /// <summary>
        /// tcwDictationToolbarから情報を読み出して，_oUsrWcTCWOptionManagerを更新
        /// </summary>
        private void ReadDictationToolbarInfo()
        {
            // Clears the nine dictation flags, then sets the flag and position of each button
            // whose text is found in the dictation menu. The index-to-field mapping matches
            // MuchTBDictation.
            uint on = 1;

            //とりあえずオフにして
            this._oUsrWcTCWOptionManager.clsTbDictation.uiHome = 0;
            this._oUsrWcTCWOptionManager.clsTbDictation.uiRewind = 0;
            this._oUsrWcTCWOptionManager.clsTbDictation.uiPlayStop = 0;
            this._oUsrWcTCWOptionManager.clsTbDictation.uiFastForward = 0;
            this._oUsrWcTCWOptionManager.clsTbDictation.uiEnd = 0;
            this._oUsrWcTCWOptionManager.clsTbDictation.uiVolume = 0;
            this._oUsrWcTCWOptionManager.clsTbDictation.uiSpeed = 0;
            this._oUsrWcTCWOptionManager.clsTbDictation.uiTone = 0;
            this._oUsrWcTCWOptionManager.clsTbDictation.uiSelectSpeaker = 0;

            //ツールバーに存在すればオンにする
            for (uint i = 0; i < this.tcwDictationToolbar.Items.Count; i++)
            {
                ToolStripButton btn = this.tcwDictationToolbar.Items[(int)i] as ToolStripButton;
                if (btn == null)
                    continue;

                int index = 0;
                for (index = 0; index < this.tcwContextMenuDictation.Items.Count; index++)
                {
                    if (this.tcwContextMenuDictation.Items[index].Text == btn.Text)
                        break;
                }

                // If two buttons carried the same text, both would map to one field, and the later
                // button's position would overwrite the earlier order.
                switch (index)
                {
                    case 0:
                        this._oUsrWcTCWOptionManager.clsTbDictation.uiPlayStop = on;
                        this._oUsrWcTCWOptionManager.clsTbDictation.uiPlayStopOrder = i;
                        break;
                    case 1:
                        this._oUsrWcTCWOptionManager.clsTbDictation.uiHome = on;
                        this._oUsrWcTCWOptionManager.clsTbDictation.uiHomeOrder = i;
                        break;
                    case 2:
                        this._oUsrWcTCWOptionManager.clsTbDictation.uiRewind = on;
                        this._oUsrWcTCWOptionManager.clsTbDictation.uiRewindOrder = i;
                        break;
                    case 3:
                        this._oUsrWcTCWOptionManager.clsTbDictation.uiFastForward = on;
                        this._oUsrWcTCWOptionManager.clsTbDictation.uiFastForwardOrder = i;
                        break;
                    case 4:
                        this._oUsrWcTCWOptionManager.clsTbDictation.uiEnd = on;
                        this._oUsrWcTCWOptionManager.clsTbDictation.uiEndOrder = i;
                        break;
                    case 5:
                        this._oUsrWcTCWOptionManager.clsTbDictation.uiVolume = on;
                        this._oUsrWcTCWOptionManager.clsTbDictation.uiVolumeOrder = i;
                        break;
                    case 6:
                        this._oUsrWcTCWOptionManager.clsTbDictation.uiSpeed = on;
                        this._oUsrWcTCWOptionManager.clsTbDictation.uiSpeedOrder = i;
                        break;
                    case 7:
                        this._oUsrWcTCWOptionManager.clsTbDictation.uiTone = on;
                        this._oUsrWcTCWOptionManager.clsTbDictation.uiToneOrder = i;
                        break;
                    case 8:
                        this._oUsrWcTCWOptionManager.clsTbDictation.uiSelectSpeaker = on;
                        this._oUsrWcTCWOptionManager.clsTbDictation.uiSelectSpeakerOrder = i;
                        break;
                }
            }
        }

        /// <summary>
        /// ファイルコンテキストのメニューをクリックした時
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void FileContextReset(object sender, EventArgs e)
        {
            // Writes the default file toolbar layout. Every feature is switched on except
            // uiCancel, with fixed orders 0, 2, 3, 4, 6, 7 and 8, leaving 1 and 5 unassigned.
            this._oUsrWcTCWOptionManager.clsTbFile.uiCopyToClipboard = 1;
            this._oUsrWcTCWOptionManager.clsTbFile.uiCopyToClipboardOrder = 0;
            this._oUsrWcTCWOptionManager.clsTbFile.uiSave = 1;
            this._oUsrWcTCWOptionManager.clsTbFile.uiSaveOrder = 2;
            this._oUsrWcTCWOptionManager.clsTbFile.uiFinished = 1;
            this._oUsrWcTCWOptionManager.clsTbFile.uiFinishedOrder = 3;
            this._oUsrWcTCWOptionManager.clsTbFile.uiPending = 1;
            this._oUsrWcTCWOptionManager.clsTbFile.uiPendingOrder = 4;
            this._oUsrWcTCWOptionManager.clsTbFile.uiPrint = 1;
            this._oUsrWcTCWOptionManager.clsTbFile.uiPrintOrder = 6;
            this._oUsrWcTCWOptionManager.clsTbFile.uiPrintPreview = 1;
            this._oUsrWcTCWOptionManager.clsTbFile.uiPrintPreviewOrder = 7;
            this._oUsrWcTCWOptionManager.clsTbFile.uiCancel = 0;
            this._oUsrWcTCWOptionManager.clsTbFile.uiCancelOrder = 8;

            // RestoreToolBar runs first so the toolbar is rebuilt from these defaults. The read
            // afterwards replaces the stored orders with the positions the items actually took.
            RestoreToolBar();
            ReadFileToolbarInfo();
        }

        /// <summary>
        /// 編集コンテキストのメニューをクリックした時
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void EditvrContextReset(object sender, EventArgs e)
        {
            // Writes the default edit layout. All six features are on, with orders 0, 1, 3, 4, 5
            // and 7; orders 2 and 6 are left unassigned.
            this._oUsrWcTCWOptionManager.clsTbEdit.uiUndo = 1;
            this._oUsrWcTCWOptionManager.clsTbEdit.uiUndoOrder = 0;
            this._oUsrWcTCWOptionManager.clsTbEdit.uiRedo = 1;
            this._oUsrWcTCWOptionManager.clsTbEdit.uiRedoOrder = 1;
            this._oUsrWcTCWOptionManager.clsTbEdit.uiCut = 1;
            this._oUsrWcTCWOptionManager.clsTbEdit.uiCutOrder = 3;
            this._oUsrWcTCWOptionManager.clsTbEdit.uiCopy = 1;
            this._oUsrWcTCWOptionManager.clsTbEdit.uiCopyOrder = 4;
            this._oUsrWcTCWOptionManager.clsTbEdit.uiPaste = 1;
            this._oUsrWcTCWOptionManager.clsTbEdit.uiPasteOrder = 5;
            this._oUsrWcTCWOptionManager.clsTbEdit.uiFind = 1;
            this._oUsrWcTCWOptionManager.clsTbEdit.uiFindOrder = 7;

            // Same order as the file reset: rebuild the toolbar first, then read positions back
            // into the settings.
            RestoreToolBar();
            ReadEditvrToolbarInfo();
        }

        /// <summary>
        /// 音声情報コンテキストのメニューをクリックした時
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void VoiceInfoContextReset(object sender, EventArgs e)
        {
            // Writes the default voice-info layout, with uiInformation on at order 0.
            this._oUsrWcTCWOptionManager.clsTbVoiceInfo.uiInformation = 1;
            this._oUsrWcTCWOptionManager.clsTbVoiceInfo.uiInformationOrder = 0;

            // Rebuilds the toolbar from the default, then reads it back so the stored order
            // matches the real position.
            RestoreToolBar();
            ReadVoiceToolbarInfo();
        }

        /// <summary>
        /// 音声再生コンテキストのメニューをクリックした時
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void DictationContextReset(object sender, EventArgs e)
        {
            // Writes the default dictation layout. All nine features are on, with orders 0, 2 to 5
            // and 7 to 10; orders 1 and 6 are left unassigned.
            this._oUsrWcTCWOptionManager.clsTbDictation.uiPlayStop = 1;
            this._oUsrWcTCWOptionManager.clsTbDictation.uiPlayStopOrder = 0;
            this._oUsrWcTCWOptionManager.clsTbDictation.uiHome = 1;
            this._oUsrWcTCWOptionManager.clsTbDictation.uiHomeOrder = 2;
            this._oUsrWcTCWOptionManager.clsTbDictation.uiRewind = 1;
            this._oUsrWcTCWOptionManager.clsTbDictation.uiRewindOrder = 3;
            this._oUsrWcTCWOptionManager.clsTbDictation.uiFastForward = 1;
            this._oUsrWcTCWOptionManager.clsTbDictation.uiFastForwardOrder = 4;
            this._oUsrWcTCWOptionManager.clsTbDictation.uiEnd = 1;
            this._oUsrWcTCWOptionManager.clsTbDictation.uiEndOrder = 5;
            this._oUsrWcTCWOptionManager.clsTbDictation.uiVolume = 1;
            this._oUsrWcTCWOptionManager.clsTbDictation.uiVolumeOrder = 7;
            this._oUsrWcTCWOptionManager.clsTbDictation.uiSpeed = 1;
            this._oUsrWcTCWOptionManager.clsTbDictation.uiSpeedOrder = 8;
            this._oUsrWcTCWOptionManager.clsTbDictation.uiTone = 1;
            this._oUsrWcTCWOptionManager.clsTbDictation.uiToneOrder = 9;
            this._oUsrWcTCWOptionManager.clsTbDictation.uiSelectSpeaker = 1;
            this._oUsrWcTCWOptionManager.clsTbDictation.uiSelectSpeakerOrder = 10;

            // Rebuilds the toolbar, then reads the actual positions back.
            RestoreToolBar();
            ReadDictationToolbarInfo();
        }

        /// <summary>
        /// フォント設定コンテキストのメニューをクリックした時
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void FontContextReset(object sender, EventArgs e)
        {
            // Writes the default formatting layout. All ten features are on with consecutive
            // orders 0 to 9, the two combo-box features first.
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiFont = 1;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiFontOrder = 0;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiFontSize = 1;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiFontSizeOrder = 1;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiBold = 1;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiBoldOrder = 2;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiItalic = 1;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiItalicOrder = 3;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiUnderline = 1;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiUnderlineOrder = 4;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiAlignLeft = 1;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiAlignLeftOrder = 5;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiCenter = 1;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiCenterOrder = 6;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiAlignRight = 1;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiAlignRightOrder = 7;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiBullets = 1;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiBulletsOrder = 8;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiFontColor = 1;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiFontColorOrder = 9;

            // Rebuilds the toolbar, then reads positions back so the combo boxes and buttons store
            // where they actually landed.
            RestoreToolBar();
            ReadFontToolbarInfo();
        }

        /// <summary>
        /// 音量ボタンクリックイベント処理(ボタンの場合)
        /// </summary>
        /// <param name="sender">イベント発生部品</param>
        /// <param name="e">マウス情報</param>
        private void tcwDictationTBBtnVolume_MouseDown(object sender, MouseEventArgs e)
        {
            // The button and menu variants share VolumeButtonClick. The sender's type decides
            // which X offset places the popup.
            VolumeButtonClick(sender, e);
        }

        /// <summary>
        /// 音量ボタンクリックイベント処理(メニューの場合)
        /// </summary>
        /// <param name="sender">イベント発生部品</param>
        /// <param name="e">マウス情報</param>
        private void tcwDictationMIVolume_MouseDown(object sender, MouseEventArgs e)
        {
            // Menu variant of the handler above, with the same arguments passed through.
            VolumeButtonClick(sender, e);
        }

        /// <summary>
        /// 音量ボタンクリックイベント処理
        /// </summary>
        /// <param name="sender">イベント発生部品</param>
        /// <param name="e">マウス情報</param>
        private void VolumeButtonClick(object sender, MouseEventArgs e)
        {
            // Any exception while building or showing the popup is logged and not rethrown, so the
            // mouse event returns normally.
            try
            {
                // Only the left mouse button opens the popup; other buttons return at once.
                if (e.Button != MouseButtons.Left)
                {
                    return;
                }

                int hLocationX = 0;

                // A toolbar button supplies its own X within the toolbar. Any other sender, such
                // as the menu item, uses the toolbar volume button's X, so the popup lines up with
                // that button either way.
                if (sender is ToolStripButton == true)
                {
                    hLocationX = ((ToolStripButton)sender).Bounds.X;
                }
                else
                {
                    hLocationX = this.tcwDictationTBBtnVolume.Bounds.X;
                }

                // フローティングウィンドウ生成
                DMTMFloatingForm hFloatingForm = new DMTMFloatingForm();
                DMTMSliderBase hocl = null;

                // The same _octlVolume instance is hosted on every click; it is not created here.
                hocl = this._octlVolume;

                // フローティングウインドウにコントロールをセットする
                hFloatingForm.IconImage = Accessor.GetImage("Volume_Popup");
                // The control is placed in the floating window at scale 1.0, then resized with
                // SizeAdjustment(1).
                hFloatingForm.SetControl(hocl as Control, 1.0);
                hocl.SizeAdjustment(1);

                // ウィンドウ位置決め
                hFloatingForm.StartPosition = FormStartPosition.Manual;
                // Screen position: X = window left + button X + toolbar left + 4. Y = window top +
                // toolbar top + menu strip height + the non-client height (Height minus
                // ClientRectangle.Height) - 2. For example, with the window at (100, 50), button X
                // 120, toolbar left 0, toolbar top 24, menu height 24 and a 31-pixel non-client
                // height, the popup opens at (224, 127).
                hFloatingForm.Location = new Point()
                {
                    X = this.Location.X + hLocationX
                        + this.tcwDictationToolbar.Bounds.Left + 4,
                    Y = this.Location.Y + this.tcwDictationToolbar.Bounds.Top + this.tcwMenuStripMainWnd.Height
                        + (this.Height - this.ClientRectangle.Height) - 2
                };

                // 常時最前面位置にする。
                hFloatingForm.TopMost = true;

                // ShowDialog blocks until the popup closes, so the cleanup below runs only after
                // the user dismisses it.
                hFloatingForm.ShowDialog();

                // Detaches the shared volume control before the floating window is disposed, so
                // the same control can be hosted again on the next click.
                hFloatingForm.RemoveControl(hocl as Control);
                hFloatingForm.Dispose();
            }
            catch (Exception hException)
            {
                // The log entry names tcwDictationTBBtnVolume_MouseDown even when the menu variant
                // triggered the call.
                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "tcwDictationTBBtnVolume_MouseDown", 
                    String.Empty, hException);
            }
        }

        /// <summary>
        /// 再生速度ボタンクリックイベント処理
        /// </summary>
        /// <param name="sender">イベント発生部品</param>
        /// <param name="e">マウス情報</param>
        private void tcwDictationTBBtnSpeed_MouseDown(object sender, MouseEventArgs e)
        {
            // Both speed handlers, the toolbar button and the menu item, forward to
            // SpeedButtonClick with the same sender and mouse arguments.
            SpeedButtonClick(sender, e);
        }

        /// <summary>
        /// 再生速度ボタンクリックイベント処理
        /// </summary>
        /// <param name="sender">イベント発生部品</param>
        /// <param name="e">マウス情報</param>
        private void tcwDictationMISpeed_MouseDown(object sender, MouseEventArgs e)
        {
            // Menu variant of the speed handler above.
            SpeedButtonClick(sender, e);
        }

        #endregion
    }
}
