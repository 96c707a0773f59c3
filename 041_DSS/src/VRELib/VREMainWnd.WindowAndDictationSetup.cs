/*
 * Sets up the speech-recognition editor window: its size and position, system volume, font and
 * template pickers, and the option values that later steps read. It also loads either a template,
 * for a new record, or the saved audio and document, for an existing one. InitializeVREditor
 * brings up the speech engine in two stages and returns a status code that tells the caller which
 * check stopped it. InitializeOptions must run before FillTemplateList and InitializeVREditor,
 * which read the option manager and config objects it fills. Most methods catch every exception
 * and log it instead of passing it up, so a failure leaves fields only partly set.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DSS.GUIResourceLib;
using DSS.GUIControlLib;
using DSS.DictationLib;
using System.Threading;
using System.Management;
using OptionManagement;
using System.Data;
using DSS.UtilityLib;


namespace VRELib
{
    public partial class VREMainWnd : System.Windows.Forms.Form
    {
        #region Initialization Functions for the window

        /// <summary>
        /// Places the window from the stored option position and size, offset from the visible
        /// screen rectangle, then lets ScreenInformation clamp the result. The result is saved in
        /// _windowNormalLocation and _windowNormalSize so the normal bounds can be used again
        /// later.
        /// </summary>
        private void InitWindowSize()
        {
            try
            {
                System.Drawing.Rectangle oRect = new System.Drawing.Rectangle();
                // oRect is filled by reference with the usable screen area; the stored X/Y options
                // are offsets from its top-left corner.
                ScreenInformation.GetVisibleShowRectangle(ref oRect);

                // Get the visible window height and width from options
                System.Drawing.Point oLocation = new System.Drawing.Point((int)oRect.Left + (int)_oUsrWcVREOptionManager.uiPositionX, (int)oRect.Top + (int)_oUsrWcVREOptionManager.uiPositionY);
                    int deltaWidth = (int)_oUsrWcVREOptionManager.uiSizeWidth;

                    // Compares the stored width with the rectangle's right edge, not its width.
                    // For example, with Right = 1920 and a stored width of 2000, the requested
                    // width becomes 1995; a stored width of 1800 is used as is.
                    if (((int)_oUsrWcVREOptionManager.uiSizeWidth) > oRect.Right)
                    {
                        deltaWidth = (int)_oUsrWcVREOptionManager.uiSizeWidth - 5;
                    }
                    System.Drawing.Size oSize = new System.Drawing.Size(deltaWidth, (int)_oUsrWcVREOptionManager.uiSizeHeight);

                // Get the adjusted visible window height and width
                System.Drawing.Point oResultLocation = new System.Drawing.Point();
                System.Drawing.Size oResultSize = new System.Drawing.Size();
                // The adjusted location and size come back through the ref parameters. Only these
                // adjusted values are applied to the form, never the raw option values.
                ScreenInformation.AjustVisibleShowPosition(oLocation, oSize, ref oResultLocation, ref oResultSize);

                // Set the window size and window location
                this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                // StartPosition must be Manual before Location is set, or the form would choose
                // its own position when it is shown.
                this.Location = oResultLocation;
                _windowNormalLocation = oResultLocation;
                this.Size = oResultSize;
                _windowNormalSize = oResultSize;
                
            }
            catch (Exception ex)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "VREMainWnd", "InitWindowSize", ex.Message);
            }

        }

        /// <summary>
        /// Records the system volume in iSystemvol so SaveCurrentVolume can restore it later, then
        /// applies the user's stored volume. The helper is picked by OS major version: above 5 uses
        /// VolumeVista and sets _bWin7vista, exactly 5 uses VolumeXp, and any other platform
        /// creates neither helper.
        /// </summary>
        private void InitializeVolumeControl()
        {
            try
            {
                //get system volume
                OperatingSystem operatingSystem = Environment.OSVersion;
                Version version = operatingSystem.Version;

                //if OS is Vista or above
                if (operatingSystem.Platform == PlatformID.Win32NT && version.Major > 5)
                {
                    SysVolVista = new DSS.GUIControlLib.VR.VolumeVista();
                    // The system volume must be read before SetVolume changes it, because this is
                    // the value restored on exit.
                    iSystemvol = SysVolVista.GetVolume();
                    // Only stored values from 0 to 100 are applied; a larger stored value leaves
                    // the system volume as it is.
                    if ((int)_oUsrWcVREOptionManager.uiVolume <= 100)
                        SysVolVista.SetVolume((int)_oUsrWcVREOptionManager.uiVolume);

                    _bWin7vista = true;
                }
                else if(operatingSystem.Platform == PlatformID.Win32NT && version.Major == 5) 
                {
                    SysVolXp = new DSS.GUIControlLib.VR.VolumeXp();
                    iSystemvol = SysVolXp.GetVolume();
                    if ((int)_oUsrWcVREOptionManager.uiVolume <= 100)
                        SysVolXp.SetVolume((int)_oUsrWcVREOptionManager.uiVolume);

                }

                // The reduction control is created and wired on every platform, even when no
                // volume helper was created above.
                _octlVolume = new DSS.GUIControlLib.DMTMVolumeReduction();
                _octlVolume.ValueChanged += new DSS.GUIControlLib.EventBase.ValueChangedEventHandler(OnVolumeChanged);

            }
            catch (Exception ex)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "VREMainWnd", "InitializeVolumeControl", ex.Message);
            }
        }

        /// <summary>
        /// Caches the inner ComboBox controls of the two font tool-strip combos so commit events
        /// can be attached, then fills the font-name list. The handlers are attached before the
        /// list is filled, but they only fire on a user commit, not when items are added in code.
        /// </summary>
        private void InitializeFonts()
        {
            try
            {
                this._oCmbFonts = this.vreFontTBCmbFontName.ComboBox;
                this._oCmbFontSize = this.vreFontTBCmbFontSize.ComboBox;

                this._oCmbFonts.SelectionChangeCommitted += new EventHandler(Fonts_SelectionChangeCommitted);
                this._oCmbFontSize.SelectionChangeCommitted += new EventHandler(FontSize_SelectionChangeCommitted);
                _oVRUtil.EnumerateFonts(vreFontTBCmbFontName);
            }
            catch (Exception ex)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "VREMainWnd", "InitializeFonts", ex.Message);
            }
            
        }

        /// <summary>
        /// Builds the template combo and finds the default template for the current dictation.
        /// Combo item 0 is always the "none" entry, and item k maps to _olistTemplates[k-1], which
        /// holds full paths with case-insensitive duplicates removed. The default is the first
        /// template, in config order, whose author and work type each either match the dictation or
        /// are empty, and it is chosen only when templates are enabled in the config.
        /// </summary>
        private void FillTemplateList()
        {
            try
            {
                // The "none" text is kept in _sStringNone because InitDictation compares against
                // it and writes it back into the combo.
                _sStringNone = Glossary.GetString(4546);
                this.vreTemplateTBCmbTemplates.Items.Add(_sStringNone);
                bool bHasDefaultTemplate = false;
                // An empty _sDefaultTemplateFile is how InitDictation learns that no default was
                // found.
                _sDefaultTemplateFile = string.Empty;

                CfgWfVRTemplate oTemplates = null;
                _oIOptionManager.GetCfgWfVRTemplate(out oTemplates);
                DictationReference oDictation = null;
                oDictation = vrEventOperation.CurrentDictation;
                // Clearing the list keeps combo positions and list positions in step, because
                // IsTemplateInTheList searches this list.
                _olistTemplates.Clear();

                string sTemplateFile = string.Empty;
                // i is one more than the number of unique templates added so far, so after an add,
                // i - 1 is the combo index of that new item.
                int i = 1;
                int nIndex = -1;
                foreach (CfgWfTemplate template in oTemplates.cntTemplateList)
                {
                    // The name is lowercased so that "A.rtf" and "a.rtf" count as the same
                    // template when checking for duplicates.
                    sTemplateFile = template.strName.ToLower();
                    nIndex = IsTemplateInTheList(sTemplateFile);
                    if (nIndex < 0)
                    {
                        this.vreTemplateTBCmbTemplates.Items.Add(Path.GetFileName(template.strName));
                        this._olistTemplates.Add(template.strName);
                        i++;
                    }
                    // Once a default is found it is never replaced, so later matching templates
                    // are ignored.
                    if (!bHasDefaultTemplate && oTemplates.uiEnabled == 1)
                    {
                        // An empty author or work type on a template acts as a wildcard. For
                        // example, a template with author "X" and an empty work type matches any
                        // dictation by author X.
                        if (0 == template.strAuthor.CompareTo(oDictation.AuthorID) || 
                            string.IsNullOrEmpty(template.strAuthor))
                        {
                            if (0 == template.strWorkType.CompareTo(oDictation.WorkTypeID) ||
                                string.IsNullOrEmpty(template.strWorkType))
                            {
                                _sDefaultTemplateFile = template.strName;
                                if (nIndex < 0)
                                {
                                    // Trace: with templates A, B and then a, where a is a
                                    // duplicate of A, adding A makes i = 2, so its index is 1, and
                                    // B gets index 2.
                                    this._nDefaultTemplateIndex = i - 1;
                                }
                                else
                                {
                                    // For a duplicate, nIndex is its position in _olistTemplates,
                                    // so the combo index is one higher because of the "none"
                                    // entry. In the trace above, a gives nIndex 0 and combo index
                                    // 1, the same item as A.
                                    this._nDefaultTemplateIndex = nIndex + 1;
                                }
                                bHasDefaultTemplate = true;
                            }
                        }
                    }
                }

                this._oCmbTemplates = this.vreTemplateTBCmbTemplates.ComboBox;
                this._oCmbTemplates.SelectionChangeCommitted += new EventHandler(Templates_SelectionChangeCommitted);
                // The mouse-wheel handler is attached separately because scrolling the wheel over
                // the combo does not raise SelectionChangeCommitted.
                this.vreTemplateTBCmbTemplates.ComboBox.MouseWheel += new MouseEventHandler(ToolStripComboBoxTemplates_MouseWheel);
            }
            catch (Exception ex)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "TCWMainWnd", "FillTemplateList", ex.Message);
            }
        }

        /// <summary>
        /// Return the 0 based if the template exists in the list.
        /// Return -1 if the template does not exist in the list
        /// </summary>
        /// <param name="strTemplateFile"></param>
        /// <returns></returns>
        int IsTemplateInTheList(string strTemplateFile)
        {
            // Callers pass an already lowercased name; each stored path is lowercased here before
            // comparing, so the match ignores case on both sides. The result is the position in
            // _olistTemplates, not the combo index, and -1 means the name was not found.
            int iRetVal = -1;
            int iCount = 0;
            try
            {
                string sTemplate = string.Empty;
                foreach(string template in _olistTemplates)
                {
                    sTemplate = template.ToLower();
                    if(0 == strTemplateFile.CompareTo(sTemplate))
                    {
                        iRetVal = iCount;
                        break;
                    }
                    iCount++;
                }
                
            }
            catch (Exception ex)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "VREMainWnd", "IsTemplateInTheList", ex.Message);
            }
            return iRetVal;
        }

        /// <summary>
        /// Fetches the shared option manager and loads the speech and real-time configs into fields
        /// that later setup steps read. Returns false when no manager is available or when an
        /// exception is caught, and true otherwise.
        /// </summary>
        private bool InitializeOptions()
        {
            try
            {
                _oIOptionManager = DSS.GUIControlLib.UtilDataManager.GetInstance().AppropriateOptionManager;
            
                // Without a manager no config can be read, so every later config field stays
                // unset.
                if (_oIOptionManager == null)
                {
                    return false;
                }

                _oIOptionManager.GetCfgWfVRDragonDM(out _objCfgWfVRDragonDM);
                _oIOptionManager.GetCfgWfVRRealTime(out _objCfgWfVRRealTime);

                /*Read the Border color from RealTimeSettings*/
                if ((_objCfgWfVRRealTime != null) && (_objCfgWfVRRealTime.uiEnableBorderColor == 1))
                {
                    if (_objCfgWfVRRealTime.uiBasicBorderColor >= 0)
                    {
                        this._oHighlightBorderColor = ConvertUintToColorCustom(_objCfgWfVRRealTime.uiBasicBorderColor);
                        // A conversion result of Color.Empty means no usable colour, so
                        // highlighting is switched off for that state.
                        this._bHighlightBorder = (_oHighlightBorderColor != System.Drawing.Color.Empty);
                    }
                    if (_objCfgWfVRRealTime.uiBorderColorSleepBasic >= 0)
                    {
                        this._oHighlightBorderColorSleep = ConvertUintToColorCustom(_objCfgWfVRRealTime.uiBorderColorSleepBasic);
                        this._bHighlightBorderSleep = (_oHighlightBorderColorSleep != System.Drawing.Color.Empty);
                    }
                    else if (this._bHighlightBorder == true)
                    {
                        this._oHighlightBorderColorSleep = this._oHighlightBorderColor;
                        this._bHighlightBorderSleep = true;
                    }
                }

                this._moduleType = UtilDataManager.GetInstance().ModuleType;
                // A value of 1 means the engine should always be restarted; InitializeVREditor
                // also reads this config flag directly.
                _bRestartAll = (_objCfgWfVRDragonDM.uiAlwaysRestart == 1);

                return true;
            }
            catch (Exception ex)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "VREMainWnd", "InitializeOptions", ex.Message);
            }
            return false;
        }

        #endregion
        /// <summary>
        /// Puts the system volume back to the value saved by InitializeVolumeControl, after first
        /// reading the current level. That level is clamped to 0..100 and stored as the user's
        /// volume option. For example, a reading of 120 is saved as 100 and -5 is saved as 0.
        /// </summary>
        private void SaveCurrentVolume()
        {
            try
            {
                int iCurrentVol = 100;
                // Any platform where _bWin7vista is not set uses the VolumeXp helper here.
                if (_bWin7vista == true)
                {
                    // The current level must be read before SetVolume restores the system value,
                    // or the user's own level would be lost.
                    iCurrentVol = SysVolVista.GetVolume();
                    SysVolVista.SetVolume(iSystemvol);
                }
                else
                {
                    iCurrentVol = SysVolXp.GetVolume();
                    SysVolXp.SetVolume(iSystemvol);
                }
                if (iCurrentVol > 100)
                    iCurrentVol = 100;
                else if (iCurrentVol < 0)
                    iCurrentVol = 0;
                // The clamp guarantees a non-negative value before the uint cast, so a negative
                // reading cannot wrap around to a very large number.
                _oUsrWcVREOptionManager.uiVolume = (uint)iCurrentVol;
            }
            catch (Exception ex)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "VREMainWnd", "SaveCurrentVolume", ex.Message);
            }
        }

        

        
        /// <summary>
        /// Saves the recognizer's current audio to the temporary dictation path, then reports
        /// whether that file holds a valid dictation. This writes a file as a side effect.
        /// </summary>
        private bool IsAudioRecorded()
        {
            _oVRManager.SaveSnapShot(this.oFileOperations.DictationTempPath);
            return this.oFileOperations.IsValidDictation(this.oFileOperations.DictationTempPath);
        }

        #region VRE Control Loading Functions

        /// <summary>
        /// Loads the dictation or template into the editor, sets which controls are enabled, and
        /// then connects the editor to the helper objects.
        /// </summary>
        private void LoadDictation()
        {
            try
            {
                // Layout is suspended while content loads so the editor is not redrawn for each
                // step.
                this._orichTextBoxVREditor.SuspendLayout();

                this.InitDictation();
                this._orichTextBoxVREditor.ResumeLayout();
                this.vreDictationMIMicSleepWakeUp.Enabled = false;
                // _bAllowModify and _bNewDictation are read only after InitDictation, which can
                // clear both. A locked or read-only document turns off every control.
                if (this._bAllowModify)
                {
                    this.EnableDisableFileFuntions(!this._bNewDictation);
                    this.EnableDisablePlayerFuntions(!this._bNewDictation);
                    EnableDisablePasteButton();
                    
                }
                else
                {
                    this.EnableDisableAllControls(false);
                }

                // The manager, text helper, editor and utility get their references to one another
                // only after loading, so none of them holds an editor that is not ready yet.
                this._oVRManager._oRichTextEditor = this._orichTextBoxVREditor;
                this._oTextEditorEx.EditorHandle = this._orichTextBoxVREditor.Handle;

                this._orichTextBoxVREditor._oVREditor = this;
                this._oVRUtil._oRichTextBox = this._orichTextBoxVREditor;
            }
            catch (Exception ex)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "VREMainWnd", "LoadDictation", ex.Message);
            }
        }

        /// <summary>
        /// Branches on whether the record is new. A new record gets the default template, or "none"
        /// if there is no default. An existing record has its audio and document copied into the
        /// working paths and loaded, and templates are disabled.
        /// </summary>
        private void InitDictation()
        {
            try
            {
                FillTemplateList();

                // new dictation
                if (vrEventOperation.IsNewRecord())
                {
                    // A new record has no audio yet, so both play controls are disabled.
                    this.vreDictationTBBtnPlayStop.Enabled = false;
                    this.vreDictationMIPlayStop.Enabled = false;
                    
                    //load default template
                    bool bTemplateOpend = false;
                    if (string.Empty != _sDefaultTemplateFile)
                    {
                        bTemplateOpend = OpenTemplateFile(_sDefaultTemplateFile, _nDefaultTemplateIndex);
                    }
                    // Falls back to the "none" entry and an empty document when there is no
                    // default or it failed to open.
                    if (!bTemplateOpend)//No Default Template is available
                    {
                        this.vreTemplateTBCmbTemplates.Text = _sStringNone;
                        this._nDefaultTemplateIndex = 0;
                        this._orichTextBoxVREditor.LoadNone();
                    }
                    else if (string.Empty == this.vreTemplateTBCmbTemplates.Text)
                    {
                        this.vreTemplateTBCmbTemplates.Text = Path.GetFileName(_sDefaultTemplateFile);
                    }
                }
                else
                {
                    // Existing dictations cannot switch templates, so the template menu and combo
                    // are disabled and "none" is shown.
                    this.vreFileMITemplate.Enabled = false;
                    this.vreTemplateTBCmbTemplates.Text = _sStringNone;
                    this.vreTemplateTBCmbTemplates.Enabled = false;

                    string sDictationPath = string.Empty;
                    string sDocumentPath = string.Empty;

                    // Loading goes ahead only when both source paths were resolved; otherwise the
                    // editor stays empty.
                    if (this.vrEventOperation.GetDictationAndDocumentFilePath(out sDictationPath, out sDocumentPath))
                    {
                        this._oDictCreatedDateTime = vrEventOperation.CurrentDictation.CreatedDate;
                        this._bDictCreateTimeSet = true;

                        // The read-only flag is cleared on the working copy first, so the
                        // overwriting File.Copy can succeed.
                        ChangeFileAttribute(this.oFileOperations.DRASavePath);
                        File.Copy(sDictationPath, this.oFileOperations.DRASavePath, true);
                        if (File.Exists(this.oFileOperations.DRASavePath))
                        {
                            this._oVRManager.LoadDictation(this.oFileOperations.DRASavePath);

                            // The record counts as existing only if the audio copy really exists
                            // after copying.
                            this._bNewDictation = false;
                            this._bInitalRecording = true;
                        }


                        Thread.Sleep(0);

                        //verify if the file is being used by another application
                        if (IsFileBeingUsedByAnotherProcess(sDocumentPath) || IsReadOnlyFile(sDocumentPath))
                        {
                            this._bAllowModify = false;
                        }

                        ChangeFileAttribute(this.oFileOperations.DocumentSavePath);
                        File.Copy(sDocumentPath, this.oFileOperations.DocumentSavePath, true);
                        if (File.Exists(this.oFileOperations.DocumentSavePath))
                        {
                            this._orichTextBoxVREditor.LoadFileEx(this.oFileOperations.DocumentSavePath, RichTextBoxStreamType.RichText);
                            Thread.Sleep(0);
                            if (this._bAllowModify)
                            {
                                // Tag values are filled in only when the document can be edited.
                                SetVRTagValues(1);
                            }

                            // When the start marker is missing, the caret goes to the start of the
                            // document; when it is found, the selection is left as Find set it.
                            if (this._orichTextBoxVREditor.Find("[VR_START_POSITION]") < 0)
                            {
                                this._orichTextBoxVREditor.SelectionStart = 0;
                                this._orichTextBoxVREditor.SelectionLength = 0;
                            }

                        }
                    }

                }
            }
            catch (Exception ex)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "VREMainWnd", "InitDictation", ex.Message);
            }

        }

        /// <summary>
        /// Copies a template into the working document path and loads it into the editor. It then
        /// selects it in the combo, fills tag values, places the caret and clears undo history so
        /// the template load cannot be undone. _bTempalteChanging is true during the load and is
        /// reset on every exit path, including after a caught exception. Returns true only when the
        /// file loaded.
        /// </summary>
        private bool OpenTemplateFile(string sTemplateFile, int nSelectedIndex)
        {
            bool bRetVal = false;
            try
            {
                // The flag marks that the editor content is being replaced by a template rather
                // than edited.
                this._bTempalteChanging = true;
                if (!File.Exists(sTemplateFile))//if the template is not available then return
                {
                    this._bTempalteChanging = false;
                    return bRetVal;
                }
                ChangeFileAttribute(this.oFileOperations.DocumentSavePath);
                File.Copy(sTemplateFile, this.oFileOperations.DocumentSavePath, true);
                if (File.Exists(this.oFileOperations.DocumentSavePath))
                {
                    if (!this._orichTextBoxVREditor.LoadFileEx(this.oFileOperations.DocumentSavePath, RichTextBoxStreamType.RichText))
                    {
                        this._bTempalteChanging = false;
                        return bRetVal;
                    }
                    Thread.Sleep(0);
                    bRetVal = true;
                    // Passing -1 loads the file without changing the combo selection or
                    // _nOpenTemplateIndex.
                    if (-1 != nSelectedIndex)
                    {
                        this.vreTemplateTBCmbTemplates.SelectedIndex = nSelectedIndex;
                        _nOpenTemplateIndex = nSelectedIndex;
                    }

                    SetVRTagValues(1);

                    // Unlike an existing dictation, a template without the start marker puts the
                    // caret at the end of its text.
                    if (this._orichTextBoxVREditor.Find("[VR_START_POSITION]") < 0)
                    {
                        this._orichTextBoxVREditor.SelectionStart = this._orichTextBoxVREditor.Text.Length;
                        this._orichTextBoxVREditor.SelectionLength = 0;
                    }

                    // Undo is cleared after the tag values are set, so neither the template load
                    // nor the tag changes can be undone.
                    this._orichTextBoxVREditor.ClearUndo();
                    this.vreEditMIUndo.Enabled = false;
                    this.vreEditTBBtnUndo.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "VREMainWnd", "OpenTemplateFile", ex.Message);
            }
            this._bTempalteChanging = false;
            return bRetVal; 
        }

        /// <summary>
        /// Tries to open the file for reading with no sharing; if that open fails with an
        /// IOException, the file counts as in use. FileNotFoundException derives from IOException,
        /// so a missing file also returns true. Any other exception, such as access being denied,
        /// returns false.
        /// </summary>
        private bool IsFileBeingUsedByAnotherProcess(string sFileName)
        {
            bool bRetVal = false;
            FileStream fileStreamFileCheck = null;
            try
            {
                using (fileStreamFileCheck = File.Open(sFileName, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    if (fileStreamFileCheck != null)
                        fileStreamFileCheck.Close();
                }
            }
            catch (IOException ex)
            {
                bRetVal = true;
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "VREMainWnd", "IsFileBeingUsedByAnotherProcess", ex.Message);
            }
            catch (Exception ex)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "VREMainWnd", "IsFileBeingUsedByAnotherProcess", ex.Message);
            }
            
            return bRetVal;
        }

        /// <summary>
        /// Returns true only for an existing file whose ReadOnly attribute is set; a missing file
        /// or an error returns false.
        /// </summary>
        private bool IsReadOnlyFile(string sFullFileName)
        {
            bool bRetVal = false;
            try
            {
                if (File.Exists(sFullFileName))
                {
                    FileAttributes attributes = File.GetAttributes(sFullFileName);

                    bRetVal = (attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;

                }
            }
            catch (Exception ex)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "VREMainWnd", "IsReadOnlyFile", ex.Message);
            }
            return bRetVal;
        }

        /// <summary>
        /// remove the readonly attribute of the file
        /// </summary>
        /// <param name="sFullFileName"></param>
        private void ChangeFileAttribute(string sFullFileName)
        {
            try
            {
                if (File.Exists(sFullFileName))
                {
                    FileAttributes attributes = File.GetAttributes(sFullFileName);

                    if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        attributes = attributes & ~FileAttributes.ReadOnly;
                        File.SetAttributes(sFullFileName, attributes);
                    }
                }
            }
            catch (Exception ex)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "VREMainWnd", "ChangeFileAttribute", ex.Message);
            }
        }

        /// <summary>
        /// A template is valid when it exists and can be opened for reading; the stream is closed
        /// at once. Any error gives false.
        /// </summary>
        private bool CheckTemplateFile(string templateFile)
        {
            bool bIsValid = false;
            try
            {

                // Verify if the file exists
                if (!File.Exists(templateFile))
                {
                    return bIsValid;
                }

                // Ensure at least read access to the file
                FileStream tfs = new FileStream(templateFile, FileMode.Open, FileAccess.Read);
                if (tfs != null)
                {
                    tfs.Close();
                    tfs.Dispose();
                    tfs = null;
                    bIsValid = true;
                }
            }
            catch (Exception ex)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "VREMainWnd", "CheckTemplateFile", ex.Message);
            }
            return bIsValid;
        }

        /// <summary>
        /// Prepares the speech engine in two stages and returns a status code. 1 means the user
        /// profile was initialised, 0 means missing settings or a caught exception, 2 an empty
        /// default user, 3 an engine load failure, 9 another engine user already open, 4 a
        /// roaming-mode mismatch, and 5 an empty or mismatched roaming path. A value from
        /// CheckPreConditions other than -1 is returned as is. Most failures set _bRestartAll. The
        /// first stage runs the job-data and profile dialogs; the second creates the manager that
        /// is kept.
        /// </summary>
        public int InitializeVREditor()
        {
            int tickInitialize = Environment.TickCount;
            int iRetVal = 0;
            int tInit, tDiff;
            try
            {
                #region Partial DNS loading Code
                _bDNSPartialLoad = true;
                bool bForceLoad = false;
                bool bForceUnload = false;
                // If no manager exists yet, a temporary one is created only so the dialogs and
                // pre-checks can use a loaded engine. bForceUnload marks it to be released before
                // the second stage.
                if (this._oVRManager == null)
                {
                    this._oVRManager = new VRManager();
                    bForceLoad = _oVRManager.IsAnyDragonUserAlreadyOpen();
                    if (bForceLoad)
                    {
                        RestartDNSEngine();
                        bForceLoad = false;
                    }
                    iRetVal = this._oVRManager.LoadSpeechEngine();
                    bForceUnload = true;
                }

                _bJobDataSelectedStatus = ShowEditJobData();

                _bShowdragondisplay = ShowDragonProfileOpenDialog(0);

                // The precondition result is held until after any restart below, so the temporary
                // engine is released whether or not this method returns early.
                int noProfilesInList = CheckPreConditions();
                if (bForceUnload)
                {
                    this._oVRManager.ReleaseDNSEngineControl();
                    this._oVRManager = null;
                }

                // This block runs only when a manager already existed before the call. It checks
                // whether the previously loaded profile, vocabulary and source still match the
                // selected mapping rule.
                if ( this._oVRManager != null )
                {
                    if (sSpeakerDirectory == string.Empty)
                    {
                        sSpeakerDirectory = _oVRManager.GetSpeakerDirectory();
                    }

                    bForceLoad = _oVRManager.IsAnyDragonUserAlreadyOpen();

                    if (_oCfgWfVRUserMapRule != null)
                    {
                        // A mismatch with the stored profile properties forces a restart; a match
                        // cancels the restart chosen by the open-user check just above.
                        if (!_oVRManager.ValidatePreviousUserProperties(_oCfgWfVRUserMapRule.strDnsProfile, _oCfgWfVRUserMapRule.strVocabulary, _oCfgWfVRUserMapRule.uiDicSourceRT))
                        {
                            bForceLoad = true;
                        }
                        else
                        {
                            bForceLoad = false;
                        }
                    }

                    // If the previously used speaker no longer exists in the speaker directory,
                    // the engine is restarted without saving.
                    if ( !(_oVRManager.IsSpeakerExists(sSpeakerDirectory, _oVRManager.OldDnsProfileName) ))
                    {
                        RestartDNSEngineWithOutSave();
                    }
                }

                // The always-restart option overrides every earlier decision.
                if(_objCfgWfVRDragonDM.uiAlwaysRestart == 1)
                    bForceLoad = true;

                if (bForceLoad)
                {
                    RestartDNSEngine();
                }

                // Any value other than -1 from CheckPreConditions ends setup here, after the
                // restart logic has run.
                if (noProfilesInList != -1)
                {
                    return noProfilesInList;
                }
                #endregion Partial DNS loading Code

                #region Actual DNS Loading Code


                // The manager is null when the first stage created and released a temporary one,
                // or when none existed. In that case a full load happens here and _bDNSPartialLoad
                // is cleared.
                if (this._oVRManager == null)
                {
                    _bDNSPartialLoad = false;
                    this._oVRManager = new VRManager();
                    this._oVRManager.AppName = _sAppName;
                    this._oVRManager.VREventOperation = vrEventOperation;

                    tInit = Environment.TickCount;
                    // Load time is measured in ticks and logged for diagnostics only.
                    iRetVal = this._oVRManager.LoadSpeechEngine();
                    tDiff = Environment.TickCount - tInit;
                    DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Info, "VREMainWnd****", "InitializeVREditor", "LoadSpeechEngine: " + tDiff.ToString());

                    //if failed to open Speech Engine
                    if (iRetVal != 1)
                    {
                        VRMCommon.LoadingStatusScreen.CloseScreen();
                        DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "VREMainWnd", "InitializeVREditor", "Failed to load Speech Engine");
                        this._oVRManager.ReleaseDNSEngineControl();
                        return 3;
                    }
                    
                    int tDNSApp = Environment.TickCount;
                    // A load that succeeds while another engine user is open is released and
                    // reported as 9.
                    if (_oVRManager.IsAnyDragonUserAlreadyOpen())
                    {
                        DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "VREMainWnd", "InitializeVREditor", "Another appliction using Dragon is running");
                        this._oVRManager.ReleaseDNSEngineControl();
                        return 9;
                    }
                    int tDNSAppDiff = Environment.TickCount - tDNSApp;
                    DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Info, "VREMainWnd****", "InitializeVREditor", "IsAnyDragonUserAlreadyOpen: " + tDNSAppDiff.ToString());
                
                }
                else
                {
                    // A manager that was kept only needs its app name and event operation
                    // refreshed.
                    this._oVRManager.AppName = _sAppName;
                    this._oVRManager.VREventOperation = vrEventOperation;
                }

                VRMCommon.LoadingStatusScreen.ScreenMode = VRMCommon.LoadingStatusScreen.Mode.Normal;
                VRMCommon.LoadingStatusScreen.ScreenTitle = Glossary.GetString(3179);
                VRMCommon.LoadingStatusScreen.ShowScreen();
                // DoEvents lets the status screen paint before the blocking checks that follow.
                Application.DoEvents();
                VRMCommon.LoadingStatusScreen.SetNormalMsg(Glossary.GetString(3925));

                if (this._objCfgWfVRDragonDM == null)
                {
                    VRMCommon.LoadingStatusScreen.CloseScreen();
                    DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "VREMainWnd", "InitializeVREditor", "CfgWfVRDragonDM is null");
                    _bRestartAll = true;
                    return 0; //ok if the settings are not available
                }

                // Each check from here on closes the status screen and sets _bRestartAll before
                // returning its code.
                if (_objCfgWfVRDragonDM.strDefaultUserName == string.Empty)
                {
                    VRMCommon.LoadingStatusScreen.CloseScreen();
                    DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "VREMainWnd", "InitializeVREditor", "CfgWfVRDragonDM.strUseName is Empty");
                    _bRestartAll = true;
                    return 2;
                }

                ////Validate Roaming option
                bool bOptionsRoamingOption = _objCfgWfVRDragonDM.uiRoamingMode == 2;
                bool bDragonRoamingOption = _oVRManager.IsRoamingEnabled();
                string sRoamingHere = _oVRManager.RoamingDirectory();
                if (bOptionsRoamingOption != bDragonRoamingOption)
                {
                    VRMCommon.LoadingStatusScreen.CloseScreen();
                    DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "VREMainWnd", "InitializeVREditor", "Roaming option mismatch with Dragon settings");
                    _bRestartAll = true;
                    return 4;
                }


                if (bOptionsRoamingOption)
                {
                    if (_objCfgWfVRDragonDM.strRoamingPath == string.Empty)
                    {
                        VRMCommon.LoadingStatusScreen.CloseScreen();
                        DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "VREMainWnd", "InitializeVREditor", "CfgWfVRDragonDM.strRoamingPath is Empty");
                        _bRestartAll = true;
                        return 5;
                    }
                        // The configured roaming path must match the engine's roaming directory
                        // exactly, as a case-sensitive string comparison.
                        if (_objCfgWfVRDragonDM.strRoamingPath != sRoamingHere)
                        {
                            VRMCommon.LoadingStatusScreen.CloseScreen();
                            DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "VREMainWnd", "InitializeVREditor", "Roaming path mismatch with Dragon settings");
                            DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "VREMainWnd", "InitializeVREditor", "DORVETRO Settings: " + _objCfgWfVRDragonDM.strRoamingPath);
                            DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "VREMainWnd", "InitializeVREditor", "Dragon Settings: " + sRoamingHere);
                            _bRestartAll = true;
                            return 5;
                        }
                }
                tInit = Environment.TickCount;
                
                _objCfgWFVRDragonDnsUser = _objCfgWfVRDragonDM.GetCfgWFVRDragonDnsUser(_oCfgWfVRUserMapRule.strDnsProfile);
                // The engine is initialised with the profile, vocabulary and dictation source from
                // the selected mapping rule.
                iRetVal = this._oVRManager.InitializeSpeechEngine(_oCfgWfVRUserMapRule.strDnsProfile, _oCfgWfVRUserMapRule.strVocabulary, _oCfgWfVRUserMapRule.uiDicSourceRT);
                if (iRetVal == 1)
                {
                    // These values are stored only on success. The first stage of a later call
                    // compares against them to decide whether a restart is needed.
                    this._oVRManager.OldDnsProfileName = _oCfgWfVRUserMapRule.strDnsProfile;
                    this._oVRManager.OldDnsVocabulary = _oCfgWfVRUserMapRule.strVocabulary;
                    this._oVRManager.OldDnsDictSource = _oCfgWfVRUserMapRule.uiDicSourceRT;
                }
                tDiff = Environment.TickCount - tInit;
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Info, "VREMainWnd****", "InitializeVREditor", "ValidateUserProperties: " + tDiff.ToString());

                VRMCommon.LoadingStatusScreen.CloseScreen();
                if (iRetVal != 1)
                {
                    _bRestartAll = true;
                }
                #endregion Actual DNS Loading Code
            }
            catch (Exception ex)
            {
                // Any exception produces 0, which callers cannot tell apart from the
                // missing-settings case.
                iRetVal = 0;
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "VREMainWnd", "InitializeVREditor", ex.Message);
            }
            int tDiff1 = Environment.TickCount - tickInitialize;
            DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Info, "VREMainWnd****", "InitializeVREditor", "Initialize VR Editor: " + tDiff1.ToString());
            return iRetVal; 
        }

        /// <summary>
        /// Finds the first mapping rule whose speaker exists in the speaker directory and that
        /// matches sName. With nStatus 1 it matches on profile name, and with nStatus 2 on author
        /// ID. Returns null when nothing matches. With nNeedDefault = 1 and nStatus 1, only a rule
        /// marked as default qualifies. _nlocationNotFoundGetProfiles becomes 1 when a rule matches
        /// by name but its speaker is missing.
        /// </summary>
        DSS.GUIControlLib.OpenDragonProfile.Profile GetProfiles(string sName, int nStatus, int nNeedDefault = 0)
        {
            // The flag is reset on every call and is never cleared inside the loop. If an earlier
            // rule matched with a missing speaker and a later one is found, it still ends as 1.
            _nlocationNotFoundGetProfiles = 0;
            if (sSpeakerDirectory == string.Empty)
            {
                sSpeakerDirectory = _oVRManager.GetSpeakerDirectory();
            }
            DSS.GUIControlLib.OpenDragonProfile.Profile profileTemp = null;
            // The mapping list is cast to the default-aware list type so each rule can report
            // whether it is the default.
            ProfileMapListWithDefault mapList = _objCfgWfVRDragonDM.cntMappingList as ProfileMapListWithDefault;
            for (int i = 0; i < mapList.Count; i++)
            {
                DSS.GUIControlLib.OpenDragonProfile.Profile profile = new DSS.GUIControlLib.OpenDragonProfile.Profile((CfgWfVRUserMapRule)mapList[i], true);
                if (_oVRManager.IsSpeakerExists(sSpeakerDirectory, profile.CfgProfileMap.strDnsProfile.ToString()))
                {
                    if (profile.CfgProfileMap.strDnsProfile == sName && nStatus == 1)
                    {
                        if (nNeedDefault == 1 && profile.IsDefault)
                        {
                            profileTemp = profile;
                            break;
                        }
                        else if (nNeedDefault == 1)
                        { 
                            // A rule that matches by name but is not the default is skipped, so
                            // the search goes on for the default rule with that name.
                            continue;
                        }
                        else
                        {
                            profileTemp = profile;
                            break;
                        }
                    }
                    // With nStatus 2, the first rule for the author whose speaker exists is
                    // returned; defaults are not considered.
                    if (profile.CfgProfileMap.strAuthorID == sName && nStatus == 2)
                    {
                        profileTemp = profile;
                        break;
                    }
                }
                else
                {
                    // For example, searching for profile "P" with nStatus 1 finds a rule named "P"
                    // whose speaker folder is missing. The flag becomes 1 and the result stays
                    // null unless a later rule matches.
                    if (profile.CfgProfileMap.strDnsProfile.ToString() == sName && nStatus == 1)
                    {
                        _nlocationNotFoundGetProfiles = 1;
                    }
                    else if (profile.CfgProfileMap.strAuthorID == sName && nStatus == 2)
                    {
                        _nlocationNotFoundGetProfiles = 1;
                    }
                }
            }
           
            return profileTemp;
        }

        #endregion

    }
}
