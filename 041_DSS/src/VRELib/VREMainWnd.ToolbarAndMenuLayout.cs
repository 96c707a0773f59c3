/*
 * Sets up the main window's toolbars and menus from the stored user options: the toolbar icon
 * size, which toolbars and the status bar are shown, where each toolbar sits in the top tool strip
 * panel, and the localized captions and icons of the menu items. InitializeToolbar runs the
 * toolbar steps in a fixed order and ends with PerformToolstripLayout. That method builds a fixed
 * default arrangement when every stored toolbar position is zero; otherwise it places the toolbars
 * at their stored coordinates. For stored coordinates, SetControlToContainer groups the visible
 * toolbars into rows by Y and either joins a too-wide row through the panel or adds each toolbar
 * after AdjustLocation pushes it right past overlapping neighbours. The option manager object is
 * the shared state read throughout, and every method here that has a catch block logs the
 * exception and returns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DSS.GUIControlLib;

namespace VRELib
{
    /// <summary>
    /// The main window of VRE.
    /// </summary>
    public partial class VREMainWnd : System.Windows.Forms.Form
    {
        #region EventHandlers
        /// <summary>
        /// Handles clicks on device command buttons: the clicked button's Tag carries a command
        /// number, which is passed on to CreateGeneralCommand.
        /// </summary>
        private void devButton_Click(object sender, System.EventArgs e)
        {
            var oButton = sender as ToolStripButton;
            // The cast unboxes Tag, so Tag must hold a boxed uint exactly; any other numeric type
            // or a null Tag throws here. The sender must also be a ToolStripButton, because a
            // failed as-cast leaves oButton null.
            this.CreateGeneralCommand((uint)oButton.Tag);
        }
        #endregion

        #region Toolbar initialization        
        /// <summary>
        /// Initializes Toolbar
        /// </summary>
        private void InitializeToolbar()
        {
            // The steps run in a fixed order: captions first, then the icon size taken from the
            // options, the context menu and the restored toolbar state. The layout runs last and
            // reads the toolbars' widths and heights. Any exception is logged and ends the method,
            // so every step after the failing one is skipped.
            try
            {
                SetToolbarText();
                // An option value of 0 selects Size22; any other value selects Size32.
                if (this._oUsrWcVREOptionManager.uiIconSize == 0)
                    this.iconSize = CommonMethods.IconSize.Size22;
                else
                    this.iconSize = CommonMethods.IconSize.Size32;

                ChangeIconSize(this.iconSize);
                this.CreateContextMenu();
                RestoreToolBar();
                this.PerformToolstripLayout();
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, and the window keeps whatever toolbar
                // state was reached before the failure.
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "InitializeToolbar", ex.Message);
                return;
            }
        }

        /// <summary>
        /// Sets which Toolbars are visible and does the correct Layout of the toolbars in the main window
        /// </summary>
        private void PerformToolstripLayout()
        {
            //Set which Toolbars are visible or not.
            if (this._oUsrWcVREOptionManager.clsTbFile.uiEnabled == 0)
            {
                // Each toolbar's visibility and the check mark on its View menu item both follow
                // that toolbar's uiEnabled option: 0 hides it and clears the check, and any other
                // value shows it and sets the check. The same pattern repeats for every toolbar
                // below and for the status bar, which reads uiStatusBar instead.
                vreFileToolbar.Visible = false;
                vreViewMITBFile.Checked = false;
            }
            else
            {
                vreFileToolbar.Visible = true;
                vreViewMITBFile.Checked = true;
            }
            if (this._oUsrWcVREOptionManager.clsTbEdit.uiEnabled == 0)
            {
                vreEditToolbar.Visible = false;
                vreViewMITBEdit.Checked = false;
            }
            else
            {
                vreEditToolbar.Visible = true;
                vreViewMITBEdit.Checked = true;
            }
            if (this._oUsrWcVREOptionManager.clsTbVoiceInfo.uiEnabled == 0)
            {
                vreVoiceInfoToolbar.Visible = false;
                vreViewMITBVoiceInfo.Checked = false;
            }
            else
            {
                vreVoiceInfoToolbar.Visible = true;
                vreViewMITBVoiceInfo.Checked = true;
            }
            if (this._oUsrWcVREOptionManager.clsTbDictation.uiEnabled == 0)
            {
                vreDictationToolbar.Visible = false;
                vreViewMITBDictation.Checked = false;
            }
            else
            {
                vreDictationToolbar.Visible = true;
                vreViewMITBDictation.Checked = true;
            }
            if (this._oUsrWcVREOptionManager.clsTbDragonCommands.uiEnabled == 0)
            {
                vreDNSCommandsToolbar.Visible = false;
                vreViewMITBDNSCommands.Checked = false;
            }
            else
            {
                vreDNSCommandsToolbar.Visible = true;
                vreViewMITBDNSCommands.Checked = true;
            }
            if (this._oUsrWcVREOptionManager.clsTbTemplate.uiEnabled == 0)
            {
                vreTemplateToolbar.Visible = false;
                vreViewMITBTemplate.Checked = false;
            }
            else
            {
                vreTemplateToolbar.Visible = true;
                vreViewMITBTemplate.Checked = true;
            }
            if (this._oUsrWcVREOptionManager.clsTbDeviceButtons.uiEnabled == 0)
            {
                vreDeviceCommandsToolbar.Visible = false;
                vreViewMITBDeviceButtons.Checked = false;
            }
            else
            {
                vreDeviceCommandsToolbar.Visible = true;
                vreViewMITBDeviceButtons.Checked = true;
            }
            if (this._oUsrWcVREOptionManager.uiStatusBar == 0)
            {
                vreStatusbarMainWnd.Visible = false;
                vreViewMIStatusBar.Checked = false;
            }
            else
            {
                vreStatusbarMainWnd.Visible = true;
                vreViewMIStatusBar.Checked = true;
            }
            if (this._oUsrWcVREOptionManager.clsTbFormatting.uiEnabled == 0)
            {
                vreFontToolbar.Visible = false;
                vreViewMITBFont.Checked = false;
            }
            else
            {
                vreFontToolbar.Visible = true;
                vreViewMITBFont.Checked = true;
            }
            //Clear Toolbarpanel
            this.vreToolStripContainerMainWnd.TopToolStripPanel.Controls.Clear();

            // The default arrangement is used only when all eight stored toolbar positions are
            // zero in both X and Y. A single nonzero coordinate on any toolbar sends the layout to
            // the stored-position branch. The top panel was emptied just before this test, so
            // either branch rebuilds the panel's contents from nothing.
            if (this._oUsrWcVREOptionManager.clsTbFile.uiPositionX == 0 && this._oUsrWcVREOptionManager.clsTbFile.uiPositionY == 0 &&
                this._oUsrWcVREOptionManager.clsTbEdit.uiPositionX == 0 && this._oUsrWcVREOptionManager.clsTbEdit.uiPositionY == 0 &&
                this._oUsrWcVREOptionManager.clsTbVoiceInfo.uiPositionX == 0 && this._oUsrWcVREOptionManager.clsTbVoiceInfo.uiPositionY == 0 &&
                this._oUsrWcVREOptionManager.clsTbDictation.uiPositionX == 0 && this._oUsrWcVREOptionManager.clsTbDictation.uiPositionY == 0 &&
                this._oUsrWcVREOptionManager.clsTbDragonCommands.uiPositionY == 0 && this._oUsrWcVREOptionManager.clsTbDragonCommands.uiPositionX == 0 &&
                this._oUsrWcVREOptionManager.clsTbFormatting.uiPositionX == 0 && this._oUsrWcVREOptionManager.clsTbFormatting.uiPositionY == 0 &&
                this._oUsrWcVREOptionManager.clsTbTemplate.uiPositionX == 0 && this._oUsrWcVREOptionManager.clsTbTemplate.uiPositionY == 0 &&
                this._oUsrWcVREOptionManager.clsTbDeviceButtons.uiPositionX == 0 && this._oUsrWcVREOptionManager.clsTbDeviceButtons.uiPositionY == 0)
            {
                // Default layout
                this.vreFileToolbar.Location = new Point(0, 0);
                // In this branch all eight toolbars are added to the panel whether visible or not,
                // and their positions are derived only from the toolbar sizes, not from the
                // options.
                this.vreToolStripContainerMainWnd.TopToolStripPanel.Controls.Add(this.vreFileToolbar);
                // Each toolbar in the first row starts at the right edge of the one before it:
                // vreFileToolbar at X 0, then vreDNSCommandsToolbar, vreVoiceInfoToolbar and,
                // further down, vreEditToolbar. With widths of 200, 150 and 120 for the first
                // three, the four land at X 0, 200, 350 and 470.
                this.vreDNSCommandsToolbar.Location = new Point(this.vreFileToolbar.Location.X + this.vreFileToolbar.Size.Width, 0);
                this.vreToolStripContainerMainWnd.TopToolStripPanel.Controls.Add(this.vreDNSCommandsToolbar);
                this.vreVoiceInfoToolbar.Location = new Point(this.vreDNSCommandsToolbar.Location.X + this.vreDNSCommandsToolbar.Size.Width, 0);
                this.vreToolStripContainerMainWnd.TopToolStripPanel.Controls.Add(this.vreVoiceInfoToolbar);
                // Each lower row starts one height further down at X 0. With File, Dictation and
                // Font heights of 25 each, vreDictationToolbar sits at Y 25, vreFontToolbar at Y
                // 50 and vreDeviceCommandsToolbar at Y 75.
                this.vreDictationToolbar.Location = new Point(0, this.vreFileToolbar.Size.Height);
                this.vreToolStripContainerMainWnd.TopToolStripPanel.Controls.Add(this.vreDictationToolbar);
                this.vreFontToolbar.Location = new Point(0, this.vreFileToolbar.Size.Height + this.vreDictationToolbar.Size.Height);
                this.vreToolStripContainerMainWnd.TopToolStripPanel.Controls.Add(this.vreFontToolbar);
                this.vreEditToolbar.Location = new Point(this.vreVoiceInfoToolbar.Location.X + this.vreVoiceInfoToolbar.Size.Width, 0);
                this.vreToolStripContainerMainWnd.TopToolStripPanel.Controls.Add(this.vreEditToolbar);
                // vreTemplateToolbar shares the Dictation row and is placed just right of
                // vreDictationToolbar, at the File toolbar's height.
                this.vreTemplateToolbar.Location = new Point(this.vreDictationToolbar.Location.X + this.vreDictationToolbar.Size.Width, this.vreFileToolbar.Size.Height);
                this.vreToolStripContainerMainWnd.TopToolStripPanel.Controls.Add(this.vreTemplateToolbar);
                this.vreDeviceCommandsToolbar.Location = new Point(0, this.vreFileToolbar.Size.Height + this.vreDictationToolbar.Size.Height + this.vreFontToolbar.Size.Height);
                this.vreToolStripContainerMainWnd.TopToolStripPanel.Controls.Add(this.vreDeviceCommandsToolbar);
            }
            else
            {
                // Every toolbar, hidden ones included, gets its stored location here, with the
                // stored coordinates cast to int for Point. Only visible toolbars are placed in
                // the panel below.
                this.vreFileToolbar.Location = new Point((int)this._oUsrWcVREOptionManager.clsTbFile.uiPositionX,
                    (int)this._oUsrWcVREOptionManager.clsTbFile.uiPositionY);
                this.vreEditToolbar.Location = new Point((int)this._oUsrWcVREOptionManager.clsTbEdit.uiPositionX,
                    (int)this._oUsrWcVREOptionManager.clsTbEdit.uiPositionY);
                this.vreVoiceInfoToolbar.Location = new Point((int)this._oUsrWcVREOptionManager.clsTbVoiceInfo.uiPositionX,
                    (int)this._oUsrWcVREOptionManager.clsTbVoiceInfo.uiPositionY);
                this.vreDictationToolbar.Location = new Point((int)this._oUsrWcVREOptionManager.clsTbDictation.uiPositionX,
                    (int)this._oUsrWcVREOptionManager.clsTbDictation.uiPositionY);
                this.vreDNSCommandsToolbar.Location = new Point((int)this._oUsrWcVREOptionManager.clsTbDragonCommands.uiPositionX,
                    (int)this._oUsrWcVREOptionManager.clsTbDragonCommands.uiPositionY);
                this.vreFontToolbar.Location = new Point((int)this._oUsrWcVREOptionManager.clsTbFormatting.uiPositionX,
                    (int)this._oUsrWcVREOptionManager.clsTbFormatting.uiPositionY);
                this.vreTemplateToolbar.Location = new Point((int)this._oUsrWcVREOptionManager.clsTbTemplate.uiPositionX,
                    (int)this._oUsrWcVREOptionManager.clsTbTemplate.uiPositionY);
                this.vreDeviceCommandsToolbar.Location = new Point((int)this._oUsrWcVREOptionManager.clsTbDeviceButtons.uiPositionX,
                    (int)this._oUsrWcVREOptionManager.clsTbDeviceButtons.uiPositionY);

                // Visibility is captured once, so the same flags decide both which toolbars enter
                // the panel and which get their final location written back at the end.
                bool filebar = this.vreFileToolbar.Visible;
                bool editbar = this.vreEditToolbar.Visible;
                bool dictationbar = this.vreDictationToolbar.Visible;
                bool dnsbar = this.vreDNSCommandsToolbar.Visible;
                bool voicebar = this.vreVoiceInfoToolbar.Visible;
                bool templatebar = this.vreTemplateToolbar.Visible;
                bool devicebar = this.vreDeviceCommandsToolbar.Visible;
                bool fontbar = this.vreFontToolbar.Visible;
                // Only visible toolbars are collected, and they are added in this fixed order.
                // Hidden toolbars never join the panel in this branch.
                List<Control> list = new List<Control>();

                if (filebar)
                {
                    list.Add(vreFileToolbar);
                }
                if(editbar)
                {
                    list.Add(vreEditToolbar);
                }
                if(dictationbar)
                {
                    list.Add(vreDictationToolbar);
                }
                if(dnsbar)
                {
                    list.Add(vreDNSCommandsToolbar);
                }
                if(voicebar)
                {
                    list.Add(vreVoiceInfoToolbar);
                }
                if(templatebar)
                {
                    list.Add(vreTemplateToolbar);
                }
                if(devicebar)
                {
                    list.Add(vreDeviceCommandsToolbar);
                }
                if(this.vreFontToolbar.Visible)
                {
                    list.Add(vreFontToolbar);
                }

                // When neither vreTemplateToolbar nor vreDeviceCommandsToolbar has a stored
                // position, both are stacked under the lowest visible toolbar instead of staying
                // at (0, 0). The template goes one template height below the largest Y at X 3, and
                // the device toolbar goes one template height below the template. Example: listed
                // toolbars at Y 0 and 25 with a template height of 25 give Y 50 for the template
                // and Y 75 for the device toolbar.
                if(this._oUsrWcVREOptionManager.clsTbTemplate.uiPositionX == 0 && this._oUsrWcVREOptionManager.clsTbTemplate.uiPositionY == 0
                    && this._oUsrWcVREOptionManager.clsTbDeviceButtons.uiPositionX == 0 && this._oUsrWcVREOptionManager.clsTbDeviceButtons.uiPositionY == 0)
                {
                    CompareLocationY CompareY = new CompareLocationY();
                    list.Sort(CompareY); // sort list according to Y axis
                    //check for maximal Y axis
                    int maxY = list[0].Location.Y;
                    // After the sort, list[0] seeds the search with the smallest Y, and the loop
                    // keeps the largest Y found among visible toolbars.
                    foreach (var item in list)
                    {
                        if (item.Location.Y > maxY && item.Visible)
                        {
                            maxY = item.Location.Y;
                        }
                    }
                    //set toolbar below max Y axis.
                    this.vreTemplateToolbar.Location = new Point(3, maxY + this.vreTemplateToolbar.Height);
                    this.vreDeviceCommandsToolbar.Location = new Point(3, this.vreTemplateToolbar.Location.Y + this.vreTemplateToolbar.Height);
                }

                // The formatting toolbar gets the same treatment when its own stored position is
                // (0, 0). The largest Y is searched again after the block above. A template or
                // device toolbar that was just moved lower therefore pushes vreFontToolbar below
                // it too, if that toolbar is in the list. Example: with the device toolbar at Y 75
                // and a font height of 25, the font toolbar lands at Y 100.
                if (this._oUsrWcVREOptionManager.clsTbFormatting.uiPositionX == 0 && this._oUsrWcVREOptionManager.clsTbFormatting.uiPositionY == 0)
                {
                    CompareLocationY CompareY = new CompareLocationY();
                    list.Sort(CompareY); // sort list according to Y axis
                    //check for maximal Y axis
                    int maxY = list[0].Location.Y;
                    foreach (var item in list)
                    {
                        if (item.Location.Y > maxY && item.Visible)
                        {
                            maxY = item.Location.Y;
                        }
                    }
                    this.vreFontToolbar.Location = new Point(3, maxY + this.vreFontToolbar.Height);
                }

                // Only the visible toolbars in the list reach the panel. SetControlToContainer
                // sorts the same list again and splits it into rows.
                SetControlToContainer(this.vreToolStripContainerMainWnd.TopToolStripPanel, list);

                // The locations are read after panel placement, which may have shifted toolbars
                // right or joined whole rows. They are then written back to the visible toolbars
                // only; hidden toolbars keep the stored coordinates assigned earlier.
                Point filePoint=this.vreFileToolbar.Location;
                Point editPoint=this.vreEditToolbar.Location;
                Point dnsPoint=this.vreDNSCommandsToolbar.Location;
                Point voicePoint = this.vreVoiceInfoToolbar.Location;
                Point dictationPoint =this.vreDictationToolbar.Location;
                Point templatePoint = this.vreTemplateToolbar.Location;
                Point devicePoint = this.vreDeviceCommandsToolbar.Location;
                Point fontPoint = this.vreFontToolbar.Location;

                if (filebar)
                {
                    this.vreFileToolbar.Location = filePoint;
                }
                if(editbar)
                {
                    this.vreEditToolbar.Location = editPoint;
                }
                if(dnsbar)
                {
                    this.vreDNSCommandsToolbar.Location = dnsPoint;
                }
                if(voicebar)
                {
                    this.vreVoiceInfoToolbar.Location = voicePoint;
                }
                if(dictationbar)
                {
                    this.vreDictationToolbar.Location = dictationPoint;
                }
                if (templatebar)
                {
                    this.vreTemplateToolbar.Location = templatePoint;
                }
                if (devicebar)
                {
                    this.vreDeviceCommandsToolbar.Location = devicePoint;
                }
                if(fontbar)
                {
                   this.vreFontToolbar.Location = fontPoint;
                }                
            }
        }

        //This function places MS toolstrip menu controls appropriately
        public static void SetControlToContainer(System.Windows.Forms.ToolStripPanel panel, List<Control> controlList)
        {
            // Controls that share one Y value form a row. Walking the sorted list, each control
            // with the current Y joins the row, and its width is counted if it is visible. The
            // first control with a different Y closes the row and starts the next one. A closed
            // row wider than the panel is placed through ToolStripPanel.Join; otherwise each
            // control is shifted by AdjustLocation and added. Example: in a panel 800 wide, a row
            // with widths 300, 250 and 300 totals 850, so that row is joined.
            try
            {
                CompareLocationY CompareY = new CompareLocationY();
                // The row grouping below depends on controls with equal Y sitting next to each
                // other in the list.
                controlList.Sort(CompareY); // sort list according to Y axis

                int toolbarwidth = 0;
                int currentY;
                List<Control> currentlist;
                Control currentControl;
                // The first control's Y opens the first row. An empty list makes this index throw,
                // and the catch below logs the exception, leaving the panel as it was.
                currentControl = controlList[0];
                currentY = currentControl.Location.Y; // Y of first toolbar
                currentlist = new List<Control>();
                foreach (Control control in controlList)
                {
                    if (control.Location.Y == currentY)
                    {
                        currentlist.Add(control);
                        if (control.Visible)
                            toolbarwidth += control.Width;
                    }
                    else
                    {
                        if (toolbarwidth > panel.Size.Width)
                        {
                            // A row that is too wide is joined one toolstrip at a time, starting
                            // from the last member, each at X 0 and at its own Y. This step relies
                            // on every row member being a ToolStrip.
                            for (int i = currentlist.Count - 1; i >= 0; i--)
                            {
                                ToolStrip item = currentlist[i] as ToolStrip;
                                panel.Join(item, 0, item.Location.Y);
                            }
                        }
                        else
                        {
                            foreach (Control element in currentlist)
                            {
                                Control newcontrol = element;

                                // AdjustLocation moves the control itself and returns the same
                                // object, so each control is added at a position clear of the
                                // controls already in the panel on its row.
                                newcontrol = AdjustLocation(element, panel);

                                panel.Controls.Add(newcontrol);
                            }
                        }
                        // The control that broke the row starts the new row, and its width becomes
                        // the new row's starting total.
                        currentlist.Clear();
                        currentlist.Add(control);
                        toolbarwidth = 0;
                        toolbarwidth += control.Width;
                        currentControl = control;
                        currentY = currentControl.Location.Y;
                    }
                }

                // The loop only flushes a row when a different Y appears, so the last row is still
                // pending here. It gets the same width test and placement.
                if (currentlist.Count > 0)
                {
                    if (toolbarwidth > panel.Size.Width)
                    {
                        for (int i = currentlist.Count - 1; i >= 0; i--)
                        {
                            ToolStrip item = currentlist[i] as ToolStrip;
                            panel.Join(item, 0, item.Location.Y);
                        }
                    }
                    else
                    {
                        foreach (Control element in currentlist)
                        {
                            Control newcontrol = element;

                            newcontrol = AdjustLocation(element, panel);

                            panel.Controls.Add(newcontrol);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "SetControlToContainer", ex.Message);
                return;
            }
        }

        /// <summary>
        /// Moves a control right until it no longer starts inside any control already in the panel
        /// at the same Y, and returns it. For each same-row panel control whose right edge lies
        /// beyond the control's X, the control is moved to that right edge. The method then calls
        /// itself to recheck from the new position. Each move strictly increases X, so the
        /// recursion ends once X is at or past every same-row right edge. Example: with panel
        /// toolbars at X 0 width 200 and at X 200 width 150, a control at X 50 moves to 200 and
        /// then to 350, and the recursive pass finds nothing further.
        /// </summary>
        private static Control AdjustLocation(Control control, ToolStripPanel panel)
        {
            Control newcontrol = null;
            foreach (var item in panel.Controls)
            {
                if (control.Location.Y == ((Control)item).Location.Y)
                {
                    // The test compares X only with the other control's right edge. A same-row
                    // control lying wholly to the right of this one also counts, so the control
                    // can be pushed past it.
                    if (control.Location.X < (((Control)item).Location.X + ((Control)item).Size.Width))
                    {
                        newcontrol = control;
                        newcontrol.Location = new Point(((Control)item).Location.X + ((Control)item).Size.Width, control.Location.Y);
                    }
                }
            }
            if (newcontrol != null)
            {
                newcontrol = AdjustLocation(newcontrol, panel);
                return newcontrol;
            }
            else
                return control;
        }
        #endregion

        #region Menu Initialization
        /// <summary>
        /// Initializes Menu
        /// </summary>
        private void InitializeMenu()
        {
            // Each caption comes from the glossary by number and each icon from the image accessor
            // by name. An exception is logged and stops the method, so the items after the failing
            // one keep the text they had before the call.
            try
            {
                //File Menu Items
                this.vreFileMenu.Text = DSS.GUIResourceLib.Glossary.GetString(3499);
                // The template item's caption is two glossary strings joined directly, with
                // nothing inserted between them.
                this.vreFileMITemplate.Text = DSS.GUIResourceLib.Glossary.GetString(4448) + DSS.GUIResourceLib.Glossary.GetString(3468);
                // Menu images are requested by their _22 names regardless of the icon size that
                // InitializeToolbar picked for the toolbars.
                this.vreFileMITemplate.Image = DSS.GUIResourceLib.Accessor.GetImage("DM_TM_Icon_VR_Template_22");
                this.vreFileMICopyToClipboard.Text = DSS.GUIResourceLib.Glossary.GetString(4242);
                this.vreFileMICopyToClipboard.Image = DSS.GUIResourceLib.Accessor.GetImage("VRE_TB_CopyToClipboard_22");
                this.vreFileMISendForCorrection.Text = DSS.GUIResourceLib.Glossary.GetString(3501);
                this.vreFileMISendForCorrection.Image = DSS.GUIResourceLib.Accessor.GetImage("VRE_TB_SendforCorrection_22");
                this.vreFileMIFinished.Text = DSS.GUIResourceLib.Glossary.GetString(3502);
                this.vreFileMIFinished.Image = DSS.GUIResourceLib.Accessor.GetImage("VRE_TB_Finished_22");
                this.vreFileMIPending.Text = DSS.GUIResourceLib.Glossary.GetString(3503);
                this.vreFileMIPending.Image = DSS.GUIResourceLib.Accessor.GetImage("VRE_TB_Pending_22");
                this.vreFileMICancel.Text = DSS.GUIResourceLib.Glossary.GetString(3504);
                this.vreFileMICancel.Image = DSS.GUIResourceLib.Accessor.GetImage("VRE_TB_Cancel_22");

                //Edit Menu Items
                this.vreEditMenu.Text = DSS.GUIResourceLib.Glossary.GetString(3505);
                this.vreEditMIUndo.Text = DSS.GUIResourceLib.Glossary.GetString(3506);
                this.vreEditMIUndo.Image = DSS.GUIResourceLib.Accessor.GetImage("DM_TM_Icon_TB_Undo_22");
                this.vreEditMIRedo.Text = DSS.GUIResourceLib.Glossary.GetString(3507);
                this.vreEditMIRedo.Image = DSS.GUIResourceLib.Accessor.GetImage("DM_TM_Icon_TB_Redo_22");
                this.vreEditMICut.Text = DSS.GUIResourceLib.Glossary.GetString(3508);
                this.vreEditMICut.Image = DSS.GUIResourceLib.Accessor.GetImage("DM_TM_Icon_TB_Cut_22");
                this.vreEditMICopy.Text = DSS.GUIResourceLib.Glossary.GetString(3509);
                this.vreEditMICopy.Image = DSS.GUIResourceLib.Accessor.GetImage("DM_TM_Icon_TB_Copy_22");
                this.vreEditMIPaste.Text = DSS.GUIResourceLib.Glossary.GetString(3510);
                this.vreEditMIPaste.Image = DSS.GUIResourceLib.Accessor.GetImage("DM_TM_Icon_TB_Paste_22");
                this.vreEditMISelectNextWord.Text = DSS.GUIResourceLib.Glossary.GetString(3511);
                this.vreEditMISelectNextWord.Image = DSS.GUIResourceLib.Accessor.GetImage("DM_TM_Icon_VR_SelectNextWord_22");
                this.vreEditMISelectPreviousWord.Text = DSS.GUIResourceLib.Glossary.GetString(3512);
                this.vreEditMISelectPreviousWord.Image = DSS.GUIResourceLib.Accessor.GetImage("DM_TM_Icon_VR_SelectPreviousWord_22");
                this.vreEditMICapitalizeWord.Text = DSS.GUIResourceLib.Glossary.GetString(3513);
                this.vreEditMICapitalizeWord.Image = DSS.GUIResourceLib.Accessor.GetImage("DM_TM_Icon_VR_CapitalizeWord_22");
                this.vreEditMINextField.Text = DSS.GUIResourceLib.Glossary.GetString(4512);
                this.vreEditMINextField.Image = DSS.GUIResourceLib.Accessor.GetImage("DM_TM_Icon_VR_NextField_22");
                this.vreEditMIPreviousField.Text = DSS.GUIResourceLib.Glossary.GetString(4513);
                this.vreEditMIPreviousField.Image = DSS.GUIResourceLib.Accessor.GetImage("DM_TM_Icon_VR_PreviousField_22");
                this.vreEditMIClearFieldDelimiters.Text = DSS.GUIResourceLib.Glossary.GetString(4514);
                this.vreEditMIClearFieldDelimiters.Image = DSS.GUIResourceLib.Accessor.GetImage("DM_TM_Icon_VR_ClearFieldDelimiters_22");
                this.vreEditMICompoundWords.Text = DSS.GUIResourceLib.Glossary.GetString(4515);
                this.vreEditMICompoundWords.Image = DSS.GUIResourceLib.Accessor.GetImage("DM_TM_Icon_VR_CompoundWords_22");

                //View Menu Items
                this.vreViewMenu.Text = DSS.GUIResourceLib.Glossary.GetString(3515);
                this.vreViewMIToolBar.Text = DSS.GUIResourceLib.Glossary.GetString(3516);
                this.vreViewMITBFile.Text = DSS.GUIResourceLib.Glossary.GetString(3517);
                this.vreViewMITBEdit.Text = DSS.GUIResourceLib.Glossary.GetString(3518);
                this.vreViewMITBDictation.Text = DSS.GUIResourceLib.Glossary.GetString(3519);
                this.vreViewMITBDNSCommands.Text = DSS.GUIResourceLib.Glossary.GetString(3520);
                this.vreViewMITBVoiceInfo.Text = DSS.GUIResourceLib.Glossary.GetString(3521);
                this.vreViewMITBFont.Text = DSS.GUIResourceLib.Glossary.GetString(3548);
                this.vreViewMITBCustomize.Text = DSS.GUIResourceLib.Glossary.GetString(3522);
                this.vreViewMIStatusBar.Text = DSS.GUIResourceLib.Glossary.GetString(3523);
                this.vreViewMITBTemplate.Text = DSS.GUIResourceLib.Glossary.GetString(4516);
                this.vreViewMITBDeviceButtons.Text = DSS.GUIResourceLib.Glossary.GetString(4517);

                //Dictation Menu Items
                this.vreDictationMenu.Text = DSS.GUIResourceLib.Glossary.GetString(3524);
                this.vreDictationMIRecord.Text = DSS.GUIResourceLib.Glossary.GetString(3525);
                this.vreDictationMIRecord.Image = DSS.GUIResourceLib.Accessor.GetImage("VRE_TB_REC_22");
                this.vreDictationMIMicSleepWakeUp.Text = DSS.GUIResourceLib.Glossary.GetString(4518);
                this.vreDictationMIMicSleepWakeUp.Image = DSS.GUIResourceLib.Accessor.GetImage("DM_TM_Icon_VR_MicSleep_22");
                this.vreDictationMIPlayStop.Text = DSS.GUIResourceLib.Glossary.GetString(3526);
                this.vreDictationMIPlayStop.Image = DSS.GUIResourceLib.Accessor.GetImage("VRE_TB_PLAY_22");
                this.vreDictationMIHome.Text = DSS.GUIResourceLib.Glossary.GetString(3527);
                this.vreDictationMIHome.Image = DSS.GUIResourceLib.Accessor.GetImage("VRE_TB_HOME_22");
                this.vreDictationMIRewind.Text = DSS.GUIResourceLib.Glossary.GetString(3528);
                this.vreDictationMIRewind.Image = DSS.GUIResourceLib.Accessor.GetImage("VRE_TB_REW_22");
                this.vreDictationMIFastForward.Text = DSS.GUIResourceLib.Glossary.GetString(3529);
                this.vreDictationMIFastForward.Image = DSS.GUIResourceLib.Accessor.GetImage("VRE_TB_FF_22");
                this.vreDictationMIEnd.Text = DSS.GUIResourceLib.Glossary.GetString(3530);
                this.vreDictationMIEnd.Image = DSS.GUIResourceLib.Accessor.GetImage("VRE_TB_END_22");
                this.vreDictationMIVolume.Text = DSS.GUIResourceLib.Glossary.GetString(3531);
                this.vreDictationMIVolume.Image = DSS.GUIResourceLib.Accessor.GetImage("VRE_TB_Volume_22");
                // The volume up and down items get captions only; they are given no image here.
                this.vreDictationMIVolUp.Text = DSS.GUIResourceLib.Glossary.GetString(3532);
                this.vreDictationMIVolDown.Text = DSS.GUIResourceLib.Glossary.GetString(3533);
                this.vreDictationMIModes.Text = DSS.GUIResourceLib.Glossary.GetString(4519);
                this.vreDictationMIModes.Image = DSS.GUIResourceLib.Accessor.GetImage("DM_TM_Icon_VR_VRModes_22");
                this.vreDictationMIModeNormal.Text = DSS.GUIResourceLib.Glossary.GetString(4520);
                this.vreDictationMIModeDictation.Text = DSS.GUIResourceLib.Glossary.GetString(4521);
                this.vreDictationMIModeCommand.Text = DSS.GUIResourceLib.Glossary.GetString(4522);
                this.vreDictationMIModeNumbers.Text = DSS.GUIResourceLib.Glossary.GetString(4523);
                this.vreDictationMIModeSpell.Text = DSS.GUIResourceLib.Glossary.GetString(4524);                
                // The five mode captions are set twice with the same glossary numbers: once for
                // the Dictation menu's mode items and once for the vreTBModes items, so both sets
                // of items show the same captions.
                this.vreTBModesMIModeNormal.Text = DSS.GUIResourceLib.Glossary.GetString(4520);
                this.vreTBModesMIModeDictation.Text = DSS.GUIResourceLib.Glossary.GetString(4521);
                this.vreTBModesMIModeCommand.Text = DSS.GUIResourceLib.Glossary.GetString(4522);
                this.vreTBModesMIModeNumbers.Text = DSS.GUIResourceLib.Glossary.GetString(4523);
                this.vreTBModesMIModeSpell.Text = DSS.GUIResourceLib.Glossary.GetString(4524);

                //Dragon Commands Menu
                this.vreDNSCommandsMenu.Text = DSS.GUIResourceLib.Glossary.GetString(3534);
                this.vreDNSCommandsMICorrectionDialog.Text = DSS.GUIResourceLib.Glossary.GetString(3535);
                this.vreDNSCommandsMICorrectionDialog.Image = DSS.GUIResourceLib.Accessor.GetImage("VRE_TB_ShowCorrectionDialog_22");
                this.vreDNSCommandsMISpellDialog.Text = DSS.GUIResourceLib.Glossary.GetString(3536);
                this.vreDNSCommandsMISpellDialog.Image = DSS.GUIResourceLib.Accessor.GetImage("VRE_TB_ShowSpellDialog_22");
                this.vreDNSCommandsMITrainWord.Text = DSS.GUIResourceLib.Glossary.GetString(3537);
                this.vreDNSCommandsMITrainWord.Image = DSS.GUIResourceLib.Accessor.GetImage("VRE_TB_TrainWord_22");
                this.vreDNSCommandsMIAddNewWord.Text = DSS.GUIResourceLib.Glossary.GetString(3538);
                this.vreDNSCommandsMIAddNewWord.Image = DSS.GUIResourceLib.Accessor.GetImage("VRE_TB_AddNewWord_22");
                this.vreDNSCommandsMIDragonAudioSetupWizard.Text = DSS.GUIResourceLib.Glossary.GetString(3539);
                this.vreDNSCommandsMIDragonAudioSetupWizard.Image = DSS.GUIResourceLib.Accessor.GetImage("VRE_TB_DNSStartUpWizard_22");
                this.vreDNSCommandsMICreateNewCommand.Text = DSS.GUIResourceLib.Glossary.GetString(4525);
                this.vreDNSCommandsMICreateNewCommand.Image = DSS.GUIResourceLib.Accessor.GetImage("DM_TM_Icon_VR_CreateNewCommand_22");

                //Voice/Recording Information Menu
                this.vreVoiceInfoMenu.Text = DSS.GUIResourceLib.Glossary.GetString(3540);
                this.vreVoiceInfoMIChangePriority.Text = DSS.GUIResourceLib.Glossary.GetString(3541);
                // The two priority items under the change-priority entry get captions only and no
                // images.
                this.vreVoiceInfoMICPHigh.Text = DSS.GUIResourceLib.Glossary.GetString(3542);
                this.vreVoiceInfoMICPNormal.Text = DSS.GUIResourceLib.Glossary.GetString(3543);
                this.vreVoiceInfoMIInformationWindow.Text = DSS.GUIResourceLib.Glossary.GetString(3544);
                this.vreVoiceInfoMIInformationWindow.Image = DSS.GUIResourceLib.Accessor.GetImage("VRE_TB_Information_22");
                this.vreVoiceInfoMIEditJobData.Text = DSS.GUIResourceLib.Glossary.GetString(3545);
                this.vreVoiceInfoMIEditJobData.Image = DSS.GUIResourceLib.Accessor.GetImage("DM_TM_Icon_TB_EditJobData_22");

                //Help Menu
                this.vreHelpMenu.Text = DSS.GUIResourceLib.Glossary.GetString(3546);
                this.vreHelpMIContents.Text = DSS.GUIResourceLib.Glossary.GetString(3547);
                this.vreHelpMIContents.Image = DSS.GUIResourceLib.Accessor.GetImage("Contents");
                // Pixels of color (192, 192, 192) in the Contents image are drawn as transparent.
                this.vreHelpMIContents.ImageTransparentColor = System.Drawing.Color.FromArgb(192, 192, 192);
                // F1 triggers the Contents item, and ShowShortcutKeys makes the menu display that
                // key next to the item's caption.
                this.vreHelpMIContents.ShortcutKeys = System.Windows.Forms.Keys.F1;
                this.vreHelpMIContents.ShowShortcutKeys = true;
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, and the method returns without retrying
                // the remaining items.
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "InitializeMenu", ex.Message);
                return;
            }
        }
        #endregion
    }
}
