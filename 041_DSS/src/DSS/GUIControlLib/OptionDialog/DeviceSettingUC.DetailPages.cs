/*
 * Builds the setting pages for each recorder model on demand and moves their values between those
 * pages and a connected Device. Each model has its own group of page fields, which stay null until
 * first needed, and its own table (_hstDS9500, _hstDS5000 and so on) keyed by sub-category name. A
 * Create…SubCategory method makes one page at a time. CreateAllPageData… fills in every missing
 * page and seeds it through SetSettingDetailUCData. The Load, Update and Reset methods then act
 * either on every page of a model or only on the page named by selectSubCategory, and pass the
 * DeviceUpdateResult arrays they collect to a ShowUpdateResult method.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using DSS.DeviceOperation;

namespace DSS.GUIControlLib.OptionDialog
{
    using UpdateOption = DSS.DeviceOperation.UpdateOption;

    /// <summary>
    /// デバイス設定UC：機種ごとのページ（ツリーのサブカテゴリの名前で作る）と、その読込/書込/初期化
    /// </summary>
    public partial class DeviceSettingUC : SettingUC
    {
        #region 機種ごとのページ（作成前は null）
        /// <summary>
        /// DS9500 pages. Page classes are shared across models: the general and recording pages are
        /// the ForDS2600 types and both display pages are the ForDS7000 types. One class can
        /// therefore serve many models, and only the field and the table it is stored in tie a page
        /// instance to a model. Each field is set once by CreateDS9500SubCategory and is then
        /// reached directly by the load, update and reset methods.
        /// </summary>
        private DeviceCommonSettingsGeneralDetailUCForDS2600 _ucCommonSettingsGeneralDS9500;
        private DeviceRecordingDetailUCForDS2600 _ucRecordingDS9500;
        private DeviceCommonSettingsDisplayDetailUCForDS7000 _ucCommonSettingsDisplayDS9500;
        private DeviceAdministrativeSettingsGeneralDetailUC _ucAdministrativeSettingsGeneralDS9500;
        private DeviceAdministrativeSettingsDisplayDetailUCForDS7000 _ucAdministrativeSettingsDisplayDS9500;
        private DeviceSecurityDetailUC _ucSecurityDS9500;
        private DeviceWorktypeListDetailUC _ucWorktypeListDS9500;
        private DeviceAuthorListDetailUC _ucAuthorListDS9500;
        private DeviceFolderDetailUC _ucFolderDS9500;
        private DeviceDictationDetailUC _ucDictationDS9500;
        private DeviceButtonDetailUC _ucButtonDS9500;
        private DeviceHandsFreeDetailUC _ucHandsFreeDS9500;
        private DeviceButtonFunctionDetailUC _ucButtonFunctionDS9500;
        /// <summary>
        /// The two e-mail pages belong only to the DS9500 group. No create, load, update or reset
        /// method for any other model refers to an e-mail page, so these are the only e-mail fields
        /// in the class.
        /// </summary>
        private DeviceCommonSettingsEmailDetailUC _ucCommonSettingsEmailDS9500;
        private DeviceAdministrativeSettingsEmailDetailUC _ucAdministrativeSettingsEmailDS9500;

        /// <summary>
        /// The DS9000 group has the same page classes as DS9500 but no e-mail pages.
        /// CreateDS9000SubCategory fills these fields and registers each page in _hstDS9000.
        /// </summary>
        private DeviceCommonSettingsGeneralDetailUCForDS2600 _ucCommonSettingsGeneralDS9000;
        private DeviceRecordingDetailUCForDS2600 _ucRecordingDS9000;
        private DeviceCommonSettingsDisplayDetailUCForDS7000 _ucCommonSettingsDisplayDS9000;
        private DeviceAdministrativeSettingsGeneralDetailUC _ucAdministrativeSettingsGeneralDS9000;
        private DeviceAdministrativeSettingsDisplayDetailUCForDS7000 _ucAdministrativeSettingsDisplayDS9000;
        private DeviceSecurityDetailUC _ucSecurityDS9000;
        private DeviceWorktypeListDetailUC _ucWorktypeListDS9000;
        private DeviceAuthorListDetailUC _ucAuthorListDS9000;
        private DeviceFolderDetailUC _ucFolderDS9000;
        private DeviceDictationDetailUC _ucDictationDS9000;
        private DeviceButtonDetailUC _ucButtonDS9000;
        private DeviceHandsFreeDetailUC _ucHandsFreeDS9000;
        private DeviceButtonFunctionDetailUC _ucButtonFunctionDS9000;

        /// <summary>
        /// The DS9100 group uses the same classes as DS9000. The DS9100 all-page update and reset
        /// below work on twelve of these thirteen fields and leave out the button-function page.
        /// </summary>
        private DeviceCommonSettingsGeneralDetailUCForDS2600 _ucCommonSettingsGeneralDS9100;
        private DeviceRecordingDetailUCForDS2600 _ucRecordingDS9100;
        private DeviceCommonSettingsDisplayDetailUCForDS7000 _ucCommonSettingsDisplayDS9100;
        private DeviceAdministrativeSettingsGeneralDetailUC _ucAdministrativeSettingsGeneralDS9100;
        private DeviceAdministrativeSettingsDisplayDetailUCForDS7000 _ucAdministrativeSettingsDisplayDS9100;
        private DeviceSecurityDetailUC _ucSecurityDS9100;
        private DeviceWorktypeListDetailUC _ucWorktypeListDS9100;
        private DeviceAuthorListDetailUC _ucAuthorListDS9100;
        private DeviceFolderDetailUC _ucFolderDS9100;
        private DeviceDictationDetailUC _ucDictationDS9100;
        private DeviceButtonDetailUC _ucButtonDS9100;
        private DeviceHandsFreeDetailUC _ucHandsFreeDS9100;
        private DeviceButtonFunctionDetailUC _ucButtonFunctionDS9100;

        /// <summary>
        /// The DS7000 group uses the same classes as the DS9000 and DS9100 groups, including the
        /// ForDS7000 display pages, and is registered in _hstDS7000.
        /// </summary>
        private DeviceCommonSettingsGeneralDetailUCForDS2600 _ucCommonSettingsGeneralDS7000;
        private DeviceRecordingDetailUCForDS2600 _ucRecordingDS7000;
        private DeviceCommonSettingsDisplayDetailUCForDS7000 _ucCommonSettingsDisplayDS7000;
        private DeviceAdministrativeSettingsGeneralDetailUC _ucAdministrativeSettingsGeneralDS7000;
        private DeviceAdministrativeSettingsDisplayDetailUCForDS7000 _ucAdministrativeSettingsDisplayDS7000;
        private DeviceSecurityDetailUC _ucSecurityDS7000;
        private DeviceWorktypeListDetailUC _ucWorktypeListDS7000;
        private DeviceAuthorListDetailUC _ucAuthorListDS7000;
        private DeviceFolderDetailUC _ucFolderDS7000;
        private DeviceDictationDetailUC _ucDictationDS7000;
        private DeviceButtonDetailUC _ucButtonDS7000;
        private DeviceHandsFreeDetailUC _ucHandsFreeDS7000;
        private DeviceButtonFunctionDetailUC _ucButtonFunctionDS7000;

        /// <summary>
        /// The DS5500 group differs from DS7000 only in its display pages. The common display page
        /// is the plain DeviceCommonSettingsDisplayDetailUC, and the administrative display page is
        /// the ForDS5500 type.
        /// </summary>
        private DeviceCommonSettingsGeneralDetailUCForDS2600 _ucCommonSettingsGeneralDS5500;
        private DeviceRecordingDetailUCForDS2600 _ucRecordingDS5500;
        /// <summary>
        /// The plain display class is shared with the DS5000 and DS3400 groups. The DS9xxx, DS7000
        /// and DS3500 groups use the ForDS7000 class instead.
        /// </summary>
        private DeviceCommonSettingsDisplayDetailUC _ucCommonSettingsDisplayDS5500;
        private DeviceAdministrativeSettingsGeneralDetailUC _ucAdministrativeSettingsGeneralDS5500;
        private DeviceAdministrativeSettingsDisplayDetailUCForDS5500 _ucAdministrativeSettingsDisplayDS5500;
        private DeviceSecurityDetailUC _ucSecurityDS5500;
        private DeviceWorktypeListDetailUC _ucWorktypeListDS5500;
        private DeviceAuthorListDetailUC _ucAuthorListDS5500;
        private DeviceFolderDetailUC _ucFolderDS5500;
        private DeviceDictationDetailUC _ucDictationDS5500;
        private DeviceButtonDetailUC _ucButtonDS5500;
        private DeviceHandsFreeDetailUC _ucHandsFreeDS5500;
        private DeviceButtonFunctionDetailUC _ucButtonFunctionDS5500;

        /// <summary>
        /// These unsuffixed fields are the DS5000 pages. CreateDS5000SubCategory creates them and
        /// stores them in _hstDS5000, and every method in the DS5000 region uses these fields.
        /// </summary>
        private DeviceCommonSettingsGeneralDetailUCForDS2600 _ucCommonSettingsGeneral;
        private DeviceRecordingDetailUCForDS2600 _ucRecording;
        private DeviceCommonSettingsDisplayDetailUC _ucCommonSettingsDisplay;
        private DeviceAdministrativeSettingsGeneralDetailUC _ucAdministrativeSettingsGeneral;
        /// <summary>
        /// DS5000 uses the plain administrative display page. The other large models use the
        /// ForDS7000 or ForDS5500 variant.
        /// </summary>
        private DeviceAdministrativeSettingsDisplayDetailUC _ucAdministrativeSettingsDisplay;
        private DeviceSecurityDetailUC _ucSecurity;
        private DeviceWorktypeListDetailUC _ucWorktypeList;
        private DeviceAuthorListDetailUC _ucAuthorList;
        private DeviceFolderDetailUC _ucFolder;
        private DeviceDictationDetailUC _ucDictation;
        private DeviceButtonDetailUC _ucButton;
        private DeviceHandsFreeDetailUC _ucHandsFree;
        private DeviceButtonFunctionDetailUC _ucButtonFunction;

        /// <summary>
        /// The DS3500 group takes the ForDS7000 display classes, as DS7000 does, and is registered
        /// in _hstDS3500.
        /// </summary>
        private DeviceCommonSettingsGeneralDetailUCForDS2600 _ucCommonSettingsGeneralDS3500;
        private DeviceRecordingDetailUCForDS2600 _ucRecordingDS3500;
        private DeviceCommonSettingsDisplayDetailUCForDS7000 _ucCommonSettingsDisplayDS3500;
        private DeviceAdministrativeSettingsGeneralDetailUC _ucAdministrativeSettingsGeneralDS3500;
        private DeviceAdministrativeSettingsDisplayDetailUCForDS7000 _ucAdministrativeSettingsDisplayDS3500;
        private DeviceSecurityDetailUC _ucSecurityDS3500;
        private DeviceWorktypeListDetailUC _ucWorktypeListDS3500;
        private DeviceAuthorListDetailUC _ucAuthorListDS3500;
        private DeviceFolderDetailUC _ucFolderDS3500;
        private DeviceDictationDetailUC _ucDictationDS3500;
        private DeviceButtonDetailUC _ucButtonDS3500;
        private DeviceHandsFreeDetailUC _ucHandsFreeDS3500;
        private DeviceButtonFunctionDetailUC _ucButtonFunctionDS3500;

        /// <summary>
        /// The DS3400 group uses the plain display classes and has no hands-free field. As a
        /// result, CreateDS3400SubCategory has no HandsFree branch, and a hands-free name passed to
        /// it creates nothing.
        /// </summary>
        private DeviceCommonSettingsGeneralDetailUCForDS2600 _ucCommonSettingsGeneralDS3400;
        private DeviceRecordingDetailUCForDS2600 _ucRecordingDS3400;
        private DeviceCommonSettingsDisplayDetailUC _ucCommonSettingsDisplayDS3400;
        private DeviceAdministrativeSettingsGeneralDetailUC _ucAdministrativeSettingsGeneralDS3400;
        private DeviceAdministrativeSettingsDisplayDetailUC _ucAdministrativeSettingsDisplayDS3400;
        private DeviceSecurityDetailUC _ucSecurityDS3400;
        private DeviceWorktypeListDetailUC _ucWorktypeListDS3400;
        private DeviceAuthorListDetailUC _ucAuthorListDS3400;
        private DeviceFolderDetailUC _ucFolderDS3400;
        private DeviceDictationDetailUC _ucDictationDS3400;
        private DeviceButtonDetailUC _ucButtonDS3400;
        /// <summary>
        /// The button-function page closes the DS3400 group. Like the other models' button-function
        /// pages, it gets DeviceType when it is created.
        /// </summary>
        private DeviceButtonFunctionDetailUC _ucButtonFunctionDS3400;

        /// <summary>
        /// DS2400, DS2600 and DS2700 each have five pages: a basic page, three common-settings
        /// pages and a PC link button page. Their sub-category names differ from the larger models'
        /// names, for example CommonSettingsRecording and CommonSettingsDisplay instead of
        /// Recording and Display. The display class here is the ForDS2600 type, which no larger
        /// model uses.
        /// </summary>
        private DeviceBasicDetailUC _ucBasicTypeDS2400;
        private DeviceCommonSettingsGeneralDetailUCForDS2600 _ucCommonSettingsGeneralDS2400;
        private DeviceRecordingDetailUCForDS2600 _ucCommonSettingsRecordingDS2400;
        private DeviceCommonSettingsDisplayDetailUCForDS2600 _ucCommonSettingsDisplayDS2400;
        /// <summary>
        /// The PC link programmable button page is a DeviceButtonFunctionDetailUC, the same class
        /// as the larger models' button-function page. Like those pages, it receives DeviceType
        /// when it is created.
        /// </summary>
        private DeviceButtonFunctionDetailUC _ucPCLinkButtonFunctionDS2400;

        /// <summary>
        /// DS2600 group. Its all-page update writes the basic page first and passes the Device by
        /// ref, so the basic page can replace the reference used by the later writes.
        /// </summary>
        private DeviceBasicDetailUC _ucBasicTypeDS2600;
        private DeviceCommonSettingsGeneralDetailUCForDS2600 _ucCommonSettingsGeneralDS2600;
        private DeviceRecordingDetailUCForDS2600 _ucCommonSettingsRecordingDS2600;
        private DeviceCommonSettingsDisplayDetailUCForDS2600 _ucCommonSettingsDisplayDS2600;
        private DeviceButtonFunctionDetailUC _ucPCLinkButtonFunctionDS2600;

        /// <summary>
        /// DS2700 group. It is handled by the same steps as DS2600, with its own fields and
        /// _hstDS2700.
        /// </summary>
        private DeviceBasicDetailUC _ucBasicTypeDS2700;
        private DeviceCommonSettingsGeneralDetailUCForDS2600 _ucCommonSettingsGeneralDS2700;
        private DeviceRecordingDetailUCForDS2600 _ucCommonSettingsRecordingDS2700;
        private DeviceCommonSettingsDisplayDetailUCForDS2600 _ucCommonSettingsDisplayDS2700;
        private DeviceButtonFunctionDetailUC _ucPCLinkButtonFunctionDS2700;

        #endregion

        /// <summary>
        /// Creates the DS9500 page that the tree names (its table gets the page; nothing is done for
        /// a page that exists or a name the model has no page for).
        /// </summary>
        private void CreateDS9500SubCategory(string strSubCtg)
        {
            // Stays null unless one of the branches below creates a page in this call. The
            // registration block at the end runs only for a page that was just made, so an
            // existing page is never subscribed or stored twice.
            SettingDetailUC page = null;
            // Names are compared with the enum member's ToString() text, so the string from the
            // tree must match the member name exactly, case included. Every branch needs both a
            // matching name and a null field, which keeps each page a single instance for the life
            // of this control.
            if (strSubCtg == SubCategoryTypeDS9500.CommonSettingsGeneral.ToString() && _ucCommonSettingsGeneralDS9500 == null)
            {
                // The page is kept in its field as well as in the table. The load, update and
                // reset methods reach pages through these fields, and the table is used for
                // lookups by name.
                _ucCommonSettingsGeneralDS9500 = new DeviceCommonSettingsGeneralDetailUCForDS2600();
                page = _ucCommonSettingsGeneralDS9500;
            }
            else if (strSubCtg == SubCategoryTypeDS9500.Recording.ToString() && _ucRecordingDS9500 == null)
            {
                _ucRecordingDS9500 = new DeviceRecordingDetailUCForDS2600();
                page = _ucRecordingDS9500;
            }
            else if (strSubCtg == SubCategoryTypeDS9500.Display.ToString() && _ucCommonSettingsDisplayDS9500 == null)
            {
                // The DS9500 display page uses the ForDS7000 class, while the general and
                // recording pages above use the ForDS2600 classes.
                _ucCommonSettingsDisplayDS9500 = new DeviceCommonSettingsDisplayDetailUCForDS7000();
                page = _ucCommonSettingsDisplayDS9500;
            }
            else if (strSubCtg == SubCategoryTypeDS9500.AdministrativeSettingGeneral.ToString() && _ucAdministrativeSettingsGeneralDS9500 == null)
            {
                _ucAdministrativeSettingsGeneralDS9500 = new DeviceAdministrativeSettingsGeneralDetailUC();
                page = _ucAdministrativeSettingsGeneralDS9500;
            }
            else if (strSubCtg == SubCategoryTypeDS9500.AdministrativeSettingDisplay.ToString() && _ucAdministrativeSettingsDisplayDS9500 == null)
            {
                _ucAdministrativeSettingsDisplayDS9500 = new DeviceAdministrativeSettingsDisplayDetailUCForDS7000();
                page = _ucAdministrativeSettingsDisplayDS9500;
            }
            else if (strSubCtg == SubCategoryTypeDS9500.Security.ToString() && _ucSecurityDS9500 == null)
            {
                _ucSecurityDS9500 = new DeviceSecurityDetailUC();
                page = _ucSecurityDS9500;
            }
            else if (strSubCtg == SubCategoryTypeDS9500.WorktypeList.ToString() && _ucWorktypeListDS9500 == null)
            {
                _ucWorktypeListDS9500 = new DeviceWorktypeListDetailUC();
                page = _ucWorktypeListDS9500;
            }
            else if (strSubCtg == SubCategoryTypeDS9500.AuthorList.ToString() && _ucAuthorListDS9500 == null)
            {
                _ucAuthorListDS9500 = new DeviceAuthorListDetailUC();
                page = _ucAuthorListDS9500;
            }
            else if (strSubCtg == SubCategoryTypeDS9500.Folder.ToString() && _ucFolderDS9500 == null)
            {
                _ucFolderDS9500 = new DeviceFolderDetailUC();
                page = _ucFolderDS9500;
            }
            else if (strSubCtg == SubCategoryTypeDS9500.Dictation.ToString() && _ucDictationDS9500 == null)
            {
                _ucDictationDS9500 = new DeviceDictationDetailUC();
                page = _ucDictationDS9500;
            }
            else if (strSubCtg == SubCategoryTypeDS9500.Button.ToString() && _ucButtonDS9500 == null)
            {
                _ucButtonDS9500 = new DeviceButtonDetailUC();
                page = _ucButtonDS9500;
            }
            else if (strSubCtg == SubCategoryTypeDS9500.HandsFree.ToString() && _ucHandsFreeDS9500 == null)
            {
                _ucHandsFreeDS9500 = new DeviceHandsFreeDetailUC();
                page = _ucHandsFreeDS9500;
            }
            else if (strSubCtg == SubCategoryTypeDS9500.ButtonFunction.ToString() && _ucButtonFunctionDS9500 == null)
            {
                // The button-function page is the only page that receives state at creation. It
                // takes the current _enumDeviceType before it is subscribed and stored, so the
                // value is already present when the page is first seeded.
                _ucButtonFunctionDS9500 = new DeviceButtonFunctionDetailUC();
                _ucButtonFunctionDS9500.DeviceType = _enumDeviceType;
                page = _ucButtonFunctionDS9500;
            }
            else if (strSubCtg == SubCategoryTypeDS9500.CommonEmail.ToString() && _ucCommonSettingsEmailDS9500 == null)
            {
                // The two e-mail branches follow the button-function branch. They appear only in
                // this DS9500 method.
                _ucCommonSettingsEmailDS9500 = new DeviceCommonSettingsEmailDetailUC();
                page = _ucCommonSettingsEmailDS9500;
            }
            else if (strSubCtg == SubCategoryTypeDS9500.AdministrativeSettingsEmail.ToString() && _ucAdministrativeSettingsEmailDS9500 == null)
            {
                _ucAdministrativeSettingsEmailDS9500 = new DeviceAdministrativeSettingsEmailDetailUC();
                page = _ucAdministrativeSettingsEmailDS9500;
            }
            // Example: a first call with Folder's name creates _ucFolderDS9500, and this block
            // subscribes it and stores it under that name. A repeat call fails the Folder branch's
            // null test, no other branch matches the name, page stays null, and the block is
            // skipped. The handler is therefore attached only once.
            if (page != null)
            {
                // Every page's CategoryChanged goes to the one handler
                // SettingDetailUC_CategoryChange. Because the page is new, this is its only
                // subscription.
                page.CategoryChanged += new SetCategoryChangeEventHander(SettingDetailUC_CategoryChange);
                // The indexer stores the page under the exact name that was passed in. Indexer
                // assignment adds the key when it is missing instead of failing.
                _hstDS9500[strSubCtg] = page;
            }
        }

        /// <summary>
        /// Creates the DS9000 page that the tree names (its table gets the page; nothing is done for
        /// a page that exists or a name the model has no page for).
        /// </summary>
        private void CreateDS9000SubCategory(string strSubCtg)
        {
            // Same branch pattern as the DS9500 method, without the e-mail branches. A name that
            // matches no branch leaves page null, and nothing is registered.
            SettingDetailUC page = null;
            // The field test, not the table, decides whether a page is created. A page therefore
            // exists at most once even if the tree asks for it repeatedly.
            if (strSubCtg == SubCategoryTypeDS9000.CommonSettingsGeneral.ToString() && _ucCommonSettingsGeneralDS9000 == null)
            {
                _ucCommonSettingsGeneralDS9000 = new DeviceCommonSettingsGeneralDetailUCForDS2600();
                page = _ucCommonSettingsGeneralDS9000;
            }
            else if (strSubCtg == SubCategoryTypeDS9000.Recording.ToString() && _ucRecordingDS9000 == null)
            {
                _ucRecordingDS9000 = new DeviceRecordingDetailUCForDS2600();
                page = _ucRecordingDS9000;
            }
            else if (strSubCtg == SubCategoryTypeDS9000.Display.ToString() && _ucCommonSettingsDisplayDS9000 == null)
            {
                // The display page is the ForDS7000 class, the same one the DS9500 group uses.
                _ucCommonSettingsDisplayDS9000 = new DeviceCommonSettingsDisplayDetailUCForDS7000();
                page = _ucCommonSettingsDisplayDS9000;
            }
            else if (strSubCtg == SubCategoryTypeDS9000.AdministrativeSettingGeneral.ToString() && _ucAdministrativeSettingsGeneralDS9000 == null)
            {
                _ucAdministrativeSettingsGeneralDS9000 = new DeviceAdministrativeSettingsGeneralDetailUC();
                page = _ucAdministrativeSettingsGeneralDS9000;
            }
            else if (strSubCtg == SubCategoryTypeDS9000.AdministrativeSettingDisplay.ToString() && _ucAdministrativeSettingsDisplayDS9000 == null)
            {
                _ucAdministrativeSettingsDisplayDS9000 = new DeviceAdministrativeSettingsDisplayDetailUCForDS7000();
                page = _ucAdministrativeSettingsDisplayDS9000;
            }
            else if (strSubCtg == SubCategoryTypeDS9000.Security.ToString() && _ucSecurityDS9000 == null)
            {
                _ucSecurityDS9000 = new DeviceSecurityDetailUC();
                page = _ucSecurityDS9000;
            }
            else if (strSubCtg == SubCategoryTypeDS9000.WorktypeList.ToString() && _ucWorktypeListDS9000 == null)
            {
                _ucWorktypeListDS9000 = new DeviceWorktypeListDetailUC();
                page = _ucWorktypeListDS9000;
            }
            else if (strSubCtg == SubCategoryTypeDS9000.AuthorList.ToString() && _ucAuthorListDS9000 == null)
            {
                _ucAuthorListDS9000 = new DeviceAuthorListDetailUC();
                page = _ucAuthorListDS9000;
            }
            else if (strSubCtg == SubCategoryTypeDS9000.Folder.ToString() && _ucFolderDS9000 == null)
            {
                _ucFolderDS9000 = new DeviceFolderDetailUC();
                page = _ucFolderDS9000;
            }
            else if (strSubCtg == SubCategoryTypeDS9000.Dictation.ToString() && _ucDictationDS9000 == null)
            {
                _ucDictationDS9000 = new DeviceDictationDetailUC();
                page = _ucDictationDS9000;
            }
            else if (strSubCtg == SubCategoryTypeDS9000.Button.ToString() && _ucButtonDS9000 == null)
            {
                _ucButtonDS9000 = new DeviceButtonDetailUC();
                page = _ucButtonDS9000;
            }
            else if (strSubCtg == SubCategoryTypeDS9000.HandsFree.ToString() && _ucHandsFreeDS9000 == null)
            {
                _ucHandsFreeDS9000 = new DeviceHandsFreeDetailUC();
                page = _ucHandsFreeDS9000;
            }
            else if (strSubCtg == SubCategoryTypeDS9000.ButtonFunction.ToString() && _ucButtonFunctionDS9000 == null)
            {
                // DeviceType is set before the page is registered, as in every other model's
                // button-function branch.
                _ucButtonFunctionDS9000 = new DeviceButtonFunctionDetailUC();
                _ucButtonFunctionDS9000.DeviceType = _enumDeviceType;
                page = _ucButtonFunctionDS9000;
            }
            // Only a page created in this call reaches the subscription and the store into
            // _hstDS9000.
            if (page != null)
            {
                page.CategoryChanged += new SetCategoryChangeEventHander(SettingDetailUC_CategoryChange);
                // The key is the exact string passed in, matching the enum text compared above.
                _hstDS9000[strSubCtg] = page;
            }
        }

        /// <summary>
        /// Creates the DS9100 page that the tree names (its table gets the page; nothing is done for
        /// a page that exists or a name the model has no page for).
        /// </summary>
        private void CreateDS9100SubCategory(string strSubCtg)
        {
            // The DS9100 version follows the DS9000 branch list page for page and stores into
            // _hstDS9100.
            SettingDetailUC page = null;
            if (strSubCtg == SubCategoryTypeDS9100.CommonSettingsGeneral.ToString() && _ucCommonSettingsGeneralDS9100 == null)
            {
                _ucCommonSettingsGeneralDS9100 = new DeviceCommonSettingsGeneralDetailUCForDS2600();
                page = _ucCommonSettingsGeneralDS9100;
            }
            else if (strSubCtg == SubCategoryTypeDS9100.Recording.ToString() && _ucRecordingDS9100 == null)
            {
                _ucRecordingDS9100 = new DeviceRecordingDetailUCForDS2600();
                page = _ucRecordingDS9100;
            }
            else if (strSubCtg == SubCategoryTypeDS9100.Display.ToString() && _ucCommonSettingsDisplayDS9100 == null)
            {
                // The ForDS7000 display page again, shared with DS9000, DS9500, DS7000 and DS3500.
                _ucCommonSettingsDisplayDS9100 = new DeviceCommonSettingsDisplayDetailUCForDS7000();
                page = _ucCommonSettingsDisplayDS9100;
            }
            else if (strSubCtg == SubCategoryTypeDS9100.AdministrativeSettingGeneral.ToString() && _ucAdministrativeSettingsGeneralDS9100 == null)
            {
                _ucAdministrativeSettingsGeneralDS9100 = new DeviceAdministrativeSettingsGeneralDetailUC();
                page = _ucAdministrativeSettingsGeneralDS9100;
            }
            else if (strSubCtg == SubCategoryTypeDS9100.AdministrativeSettingDisplay.ToString() && _ucAdministrativeSettingsDisplayDS9100 == null)
            {
                _ucAdministrativeSettingsDisplayDS9100 = new DeviceAdministrativeSettingsDisplayDetailUCForDS7000();
                page = _ucAdministrativeSettingsDisplayDS9100;
            }
            else if (strSubCtg == SubCategoryTypeDS9100.Security.ToString() && _ucSecurityDS9100 == null)
            {
                _ucSecurityDS9100 = new DeviceSecurityDetailUC();
                page = _ucSecurityDS9100;
            }
            else if (strSubCtg == SubCategoryTypeDS9100.WorktypeList.ToString() && _ucWorktypeListDS9100 == null)
            {
                _ucWorktypeListDS9100 = new DeviceWorktypeListDetailUC();
                page = _ucWorktypeListDS9100;
            }
            else if (strSubCtg == SubCategoryTypeDS9100.AuthorList.ToString() && _ucAuthorListDS9100 == null)
            {
                _ucAuthorListDS9100 = new DeviceAuthorListDetailUC();
                page = _ucAuthorListDS9100;
            }
            else if (strSubCtg == SubCategoryTypeDS9100.Folder.ToString() && _ucFolderDS9100 == null)
            {
                _ucFolderDS9100 = new DeviceFolderDetailUC();
                page = _ucFolderDS9100;
            }
            else if (strSubCtg == SubCategoryTypeDS9100.Dictation.ToString() && _ucDictationDS9100 == null)
            {
                _ucDictationDS9100 = new DeviceDictationDetailUC();
                page = _ucDictationDS9100;
            }
            else if (strSubCtg == SubCategoryTypeDS9100.Button.ToString() && _ucButtonDS9100 == null)
            {
                _ucButtonDS9100 = new DeviceButtonDetailUC();
                page = _ucButtonDS9100;
            }
            else if (strSubCtg == SubCategoryTypeDS9100.HandsFree.ToString() && _ucHandsFreeDS9100 == null)
            {
                _ucHandsFreeDS9100 = new DeviceHandsFreeDetailUC();
                page = _ucHandsFreeDS9100;
            }
            else if (strSubCtg == SubCategoryTypeDS9100.ButtonFunction.ToString() && _ucButtonFunctionDS9100 == null)
            {
                // The button-function page copies _enumDeviceType at creation. The DS9100 update
                // and reset methods below do not use this page.
                _ucButtonFunctionDS9100 = new DeviceButtonFunctionDetailUC();
                _ucButtonFunctionDS9100.DeviceType = _enumDeviceType;
                page = _ucButtonFunctionDS9100;
            }
            // A repeat request for an existing DS9100 page leaves page null, so the handler is
            // never attached twice.
            if (page != null)
            {
                page.CategoryChanged += new SetCategoryChangeEventHander(SettingDetailUC_CategoryChange);
                // The page is stored under its tree name in the DS9100 table.
                _hstDS9100[strSubCtg] = page;
            }
        }

        /// <summary>
        /// Creates the DS7000 page that the tree names (its table gets the page; nothing is done for
        /// a page that exists or a name the model has no page for).
        /// </summary>
        private void CreateDS7000SubCategory(string strSubCtg)
        {
            // The DS7000 version has the same branches as DS9000 and DS9100 and stores into
            // _hstDS7000.
            SettingDetailUC page = null;
            if (strSubCtg == SubCategoryTypeDS7000.CommonSettingsGeneral.ToString() && _ucCommonSettingsGeneralDS7000 == null)
            {
                _ucCommonSettingsGeneralDS7000 = new DeviceCommonSettingsGeneralDetailUCForDS2600();
                page = _ucCommonSettingsGeneralDS7000;
            }
            else if (strSubCtg == SubCategoryTypeDS7000.Recording.ToString() && _ucRecordingDS7000 == null)
            {
                _ucRecordingDS7000 = new DeviceRecordingDetailUCForDS2600();
                page = _ucRecordingDS7000;
            }
            else if (strSubCtg == SubCategoryTypeDS7000.Display.ToString() && _ucCommonSettingsDisplayDS7000 == null)
            {
                // DS7000 display pages are the ForDS7000 types, the classes the other groups
                // borrow.
                _ucCommonSettingsDisplayDS7000 = new DeviceCommonSettingsDisplayDetailUCForDS7000();
                page = _ucCommonSettingsDisplayDS7000;
            }
            else if (strSubCtg == SubCategoryTypeDS7000.AdministrativeSettingGeneral.ToString() && _ucAdministrativeSettingsGeneralDS7000 == null)
            {
                _ucAdministrativeSettingsGeneralDS7000 = new DeviceAdministrativeSettingsGeneralDetailUC();
                page = _ucAdministrativeSettingsGeneralDS7000;
            }
            else if (strSubCtg == SubCategoryTypeDS7000.AdministrativeSettingDisplay.ToString() && _ucAdministrativeSettingsDisplayDS7000 == null)
            {
                _ucAdministrativeSettingsDisplayDS7000 = new DeviceAdministrativeSettingsDisplayDetailUCForDS7000();
                page = _ucAdministrativeSettingsDisplayDS7000;
            }
            else if (strSubCtg == SubCategoryTypeDS7000.Security.ToString() && _ucSecurityDS7000 == null)
            {
                _ucSecurityDS7000 = new DeviceSecurityDetailUC();
                page = _ucSecurityDS7000;
            }
            else if (strSubCtg == SubCategoryTypeDS7000.WorktypeList.ToString() && _ucWorktypeListDS7000 == null)
            {
                _ucWorktypeListDS7000 = new DeviceWorktypeListDetailUC();
                page = _ucWorktypeListDS7000;
            }
            else if (strSubCtg == SubCategoryTypeDS7000.AuthorList.ToString() && _ucAuthorListDS7000 == null)
            {
                _ucAuthorListDS7000 = new DeviceAuthorListDetailUC();
                page = _ucAuthorListDS7000;
            }
            else if (strSubCtg == SubCategoryTypeDS7000.Folder.ToString() && _ucFolderDS7000 == null)
            {
                _ucFolderDS7000 = new DeviceFolderDetailUC();
                page = _ucFolderDS7000;
            }
            else if (strSubCtg == SubCategoryTypeDS7000.Dictation.ToString() && _ucDictationDS7000 == null)
            {
                _ucDictationDS7000 = new DeviceDictationDetailUC();
                page = _ucDictationDS7000;
            }
            else if (strSubCtg == SubCategoryTypeDS7000.Button.ToString() && _ucButtonDS7000 == null)
            {
                _ucButtonDS7000 = new DeviceButtonDetailUC();
                page = _ucButtonDS7000;
            }
            else if (strSubCtg == SubCategoryTypeDS7000.HandsFree.ToString() && _ucHandsFreeDS7000 == null)
            {
                _ucHandsFreeDS7000 = new DeviceHandsFreeDetailUC();
                page = _ucHandsFreeDS7000;
            }
            else if (strSubCtg == SubCategoryTypeDS7000.ButtonFunction.ToString() && _ucButtonFunctionDS7000 == null)
            {
                // As for the other models, the button-function page takes DeviceType before it is
                // subscribed.
                _ucButtonFunctionDS7000 = new DeviceButtonFunctionDetailUC();
                _ucButtonFunctionDS7000.DeviceType = _enumDeviceType;
                page = _ucButtonFunctionDS7000;
            }
            if (page != null)
            {
                // Subscription and storing happen only for a newly made page, as in the other
                // create methods.
                page.CategoryChanged += new SetCategoryChangeEventHander(SettingDetailUC_CategoryChange);
                _hstDS7000[strSubCtg] = page;
            }
        }

        /// <summary>
        /// Creates the DS5500 page that the tree names (its table gets the page; nothing is done for
        /// a page that exists or a name the model has no page for).
        /// </summary>
        private void CreateDS5500SubCategory(string strSubCtg)
        {
            // The DS5500 version differs from DS7000 only in the two display classes created
            // below.
            SettingDetailUC page = null;
            if (strSubCtg == SubCategoryTypeDS5500.CommonSettingsGeneral.ToString() && _ucCommonSettingsGeneralDS5500 == null)
            {
                _ucCommonSettingsGeneralDS5500 = new DeviceCommonSettingsGeneralDetailUCForDS2600();
                page = _ucCommonSettingsGeneralDS5500;
            }
            else if (strSubCtg == SubCategoryTypeDS5500.Recording.ToString() && _ucRecordingDS5500 == null)
            {
                _ucRecordingDS5500 = new DeviceRecordingDetailUCForDS2600();
                page = _ucRecordingDS5500;
            }
            else if (strSubCtg == SubCategoryTypeDS5500.Display.ToString() && _ucCommonSettingsDisplayDS5500 == null)
            {
                // The common display page for DS5500 is the plain
                // DeviceCommonSettingsDisplayDetailUC, not the ForDS7000 class.
                _ucCommonSettingsDisplayDS5500 = new DeviceCommonSettingsDisplayDetailUC();
                page = _ucCommonSettingsDisplayDS5500;
            }
            else if (strSubCtg == SubCategoryTypeDS5500.AdministrativeSettingGeneral.ToString() && _ucAdministrativeSettingsGeneralDS5500 == null)
            {
                _ucAdministrativeSettingsGeneralDS5500 = new DeviceAdministrativeSettingsGeneralDetailUC();
                page = _ucAdministrativeSettingsGeneralDS5500;
            }
            else if (strSubCtg == SubCategoryTypeDS5500.AdministrativeSettingDisplay.ToString() && _ucAdministrativeSettingsDisplayDS5500 == null)
            {
                // The administrative display page uses the ForDS5500 class, which appears only in
                // this group.
                _ucAdministrativeSettingsDisplayDS5500 = new DeviceAdministrativeSettingsDisplayDetailUCForDS5500();
                page = _ucAdministrativeSettingsDisplayDS5500;
            }
            else if (strSubCtg == SubCategoryTypeDS5500.Security.ToString() && _ucSecurityDS5500 == null)
            {
                _ucSecurityDS5500 = new DeviceSecurityDetailUC();
                page = _ucSecurityDS5500;
            }
            else if (strSubCtg == SubCategoryTypeDS5500.WorktypeList.ToString() && _ucWorktypeListDS5500 == null)
            {
                _ucWorktypeListDS5500 = new DeviceWorktypeListDetailUC();
                page = _ucWorktypeListDS5500;
            }
            else if (strSubCtg == SubCategoryTypeDS5500.AuthorList.ToString() && _ucAuthorListDS5500 == null)
            {
                _ucAuthorListDS5500 = new DeviceAuthorListDetailUC();
                page = _ucAuthorListDS5500;
            }
            else if (strSubCtg == SubCategoryTypeDS5500.Folder.ToString() && _ucFolderDS5500 == null)
            {
                _ucFolderDS5500 = new DeviceFolderDetailUC();
                page = _ucFolderDS5500;
            }
            else if (strSubCtg == SubCategoryTypeDS5500.Dictation.ToString() && _ucDictationDS5500 == null)
            {
                _ucDictationDS5500 = new DeviceDictationDetailUC();
                page = _ucDictationDS5500;
            }
            else if (strSubCtg == SubCategoryTypeDS5500.Button.ToString() && _ucButtonDS5500 == null)
            {
                _ucButtonDS5500 = new DeviceButtonDetailUC();
                page = _ucButtonDS5500;
            }
            else if (strSubCtg == SubCategoryTypeDS5500.HandsFree.ToString() && _ucHandsFreeDS5500 == null)
            {
                _ucHandsFreeDS5500 = new DeviceHandsFreeDetailUC();
                page = _ucHandsFreeDS5500;
            }
            else if (strSubCtg == SubCategoryTypeDS5500.ButtonFunction.ToString() && _ucButtonFunctionDS5500 == null)
            {
                // The button-function page gets DeviceType from _enumDeviceType at creation.
                _ucButtonFunctionDS5500 = new DeviceButtonFunctionDetailUC();
                _ucButtonFunctionDS5500.DeviceType = _enumDeviceType;
                page = _ucButtonFunctionDS5500;
            }
            if (page != null)
            {
                page.CategoryChanged += new SetCategoryChangeEventHander(SettingDetailUC_CategoryChange);
                // The page is stored under its tree name in _hstDS5500.
                _hstDS5500[strSubCtg] = page;
            }
        }

        /// <summary>
        /// Creates the DS5000 page that the tree names (its table gets the page; nothing is done for
        /// a page that exists or a name the model has no page for).
        /// </summary>
        private void CreateDS5000SubCategory(string strSubCtg)
        {
            // The DS5000 version fills the unsuffixed fields. Its branch list has the same twelve
            // names as DS9000 plus the button-function page.
            SettingDetailUC page = null;
            if (strSubCtg == SubCategoryTypeDS5000.CommonSettingsGeneral.ToString() && _ucCommonSettingsGeneral == null)
            {
                _ucCommonSettingsGeneral = new DeviceCommonSettingsGeneralDetailUCForDS2600();
                page = _ucCommonSettingsGeneral;
            }
            else if (strSubCtg == SubCategoryTypeDS5000.Recording.ToString() && _ucRecording == null)
            {
                _ucRecording = new DeviceRecordingDetailUCForDS2600();
                page = _ucRecording;
            }
            else if (strSubCtg == SubCategoryTypeDS5000.Display.ToString() && _ucCommonSettingsDisplay == null)
            {
                // DS5000 uses the plain common display class.
                _ucCommonSettingsDisplay = new DeviceCommonSettingsDisplayDetailUC();
                page = _ucCommonSettingsDisplay;
            }
            else if (strSubCtg == SubCategoryTypeDS5000.AdministrativeSettingGeneral.ToString() && _ucAdministrativeSettingsGeneral == null)
            {
                _ucAdministrativeSettingsGeneral = new DeviceAdministrativeSettingsGeneralDetailUC();
                page = _ucAdministrativeSettingsGeneral;
            }
            else if (strSubCtg == SubCategoryTypeDS5000.AdministrativeSettingDisplay.ToString() && _ucAdministrativeSettingsDisplay == null)
            {
                // DS5000 uses the plain administrative display class as well; only the DS3400
                // group shares it.
                _ucAdministrativeSettingsDisplay = new DeviceAdministrativeSettingsDisplayDetailUC();
                page = _ucAdministrativeSettingsDisplay;
            }
            else if (strSubCtg == SubCategoryTypeDS5000.Security.ToString() && _ucSecurity == null)
            {
                _ucSecurity = new DeviceSecurityDetailUC();
                page = _ucSecurity;
            }
            else if (strSubCtg == SubCategoryTypeDS5000.WorktypeList.ToString() && _ucWorktypeList == null)
            {
                _ucWorktypeList = new DeviceWorktypeListDetailUC();
                page = _ucWorktypeList;
            }
            else if (strSubCtg == SubCategoryTypeDS5000.AuthorList.ToString() && _ucAuthorList == null)
            {
                _ucAuthorList = new DeviceAuthorListDetailUC();
                page = _ucAuthorList;
            }
            else if (strSubCtg == SubCategoryTypeDS5000.Folder.ToString() && _ucFolder == null)
            {
                _ucFolder = new DeviceFolderDetailUC();
                page = _ucFolder;
            }
            else if (strSubCtg == SubCategoryTypeDS5000.Dictation.ToString() && _ucDictation == null)
            {
                _ucDictation = new DeviceDictationDetailUC();
                page = _ucDictation;
            }
            else if (strSubCtg == SubCategoryTypeDS5000.Button.ToString() && _ucButton == null)
            {
                _ucButton = new DeviceButtonDetailUC();
                page = _ucButton;
            }
            else if (strSubCtg == SubCategoryTypeDS5000.HandsFree.ToString() && _ucHandsFree == null)
            {
                _ucHandsFree = new DeviceHandsFreeDetailUC();
                page = _ucHandsFree;
            }
            else if (strSubCtg == SubCategoryTypeDS5000.ButtonFunction.ToString() && _ucButtonFunction == null)
            {
                // The button-function page copies _enumDeviceType before registration.
                // CreateAllPageDataDS5000 skips this branch while deviceCustomizationTool is set.
                _ucButtonFunction = new DeviceButtonFunctionDetailUC();
                _ucButtonFunction.DeviceType = _enumDeviceType;
                page = _ucButtonFunction;
            }
            if (page != null)
            {
                // The handler is attached once, at creation, to a page that was just made.
                page.CategoryChanged += new SetCategoryChangeEventHander(SettingDetailUC_CategoryChange);
                // The page goes into _hstDS5000, the table that CreateAllPageDataDS5000 points
                // _hstSubCategory at.
                _hstDS5000[strSubCtg] = page;
            }
        }

        /// <summary>
        /// Creates the DS3500 page that the tree names (its table gets the page; nothing is done for
        /// a page that exists or a name the model has no page for).
        /// </summary>
        private void CreateDS3500SubCategory(string strSubCtg)
        {
            // The DS3500 version has the same branches as DS7000 and uses the ForDS7000 display
            // classes.
            SettingDetailUC page = null;
            if (strSubCtg == SubCategoryTypeDS3500.CommonSettingsGeneral.ToString() && _ucCommonSettingsGeneralDS3500 == null)
            {
                _ucCommonSettingsGeneralDS3500 = new DeviceCommonSettingsGeneralDetailUCForDS2600();
                page = _ucCommonSettingsGeneralDS3500;
            }
            else if (strSubCtg == SubCategoryTypeDS3500.Recording.ToString() && _ucRecordingDS3500 == null)
            {
                _ucRecordingDS3500 = new DeviceRecordingDetailUCForDS2600();
                page = _ucRecordingDS3500;
            }
            else if (strSubCtg == SubCategoryTypeDS3500.Display.ToString() && _ucCommonSettingsDisplayDS3500 == null)
            {
                // The display page is the ForDS7000 class, the same as DS7000.
                _ucCommonSettingsDisplayDS3500 = new DeviceCommonSettingsDisplayDetailUCForDS7000();
                page = _ucCommonSettingsDisplayDS3500;
            }
            else if (strSubCtg == SubCategoryTypeDS3500.AdministrativeSettingGeneral.ToString() && _ucAdministrativeSettingsGeneralDS3500 == null)
            {
                _ucAdministrativeSettingsGeneralDS3500 = new DeviceAdministrativeSettingsGeneralDetailUC();
                page = _ucAdministrativeSettingsGeneralDS3500;
            }
            else if (strSubCtg == SubCategoryTypeDS3500.AdministrativeSettingDisplay.ToString() && _ucAdministrativeSettingsDisplayDS3500 == null)
            {
                _ucAdministrativeSettingsDisplayDS3500 = new DeviceAdministrativeSettingsDisplayDetailUCForDS7000();
                page = _ucAdministrativeSettingsDisplayDS3500;
            }
            else if (strSubCtg == SubCategoryTypeDS3500.Security.ToString() && _ucSecurityDS3500 == null)
            {
                _ucSecurityDS3500 = new DeviceSecurityDetailUC();
                page = _ucSecurityDS3500;
            }
            else if (strSubCtg == SubCategoryTypeDS3500.WorktypeList.ToString() && _ucWorktypeListDS3500 == null)
            {
                _ucWorktypeListDS3500 = new DeviceWorktypeListDetailUC();
                page = _ucWorktypeListDS3500;
            }
            else if (strSubCtg == SubCategoryTypeDS3500.AuthorList.ToString() && _ucAuthorListDS3500 == null)
            {
                _ucAuthorListDS3500 = new DeviceAuthorListDetailUC();
                page = _ucAuthorListDS3500;
            }
            else if (strSubCtg == SubCategoryTypeDS3500.Folder.ToString() && _ucFolderDS3500 == null)
            {
                _ucFolderDS3500 = new DeviceFolderDetailUC();
                page = _ucFolderDS3500;
            }
            else if (strSubCtg == SubCategoryTypeDS3500.Dictation.ToString() && _ucDictationDS3500 == null)
            {
                _ucDictationDS3500 = new DeviceDictationDetailUC();
                page = _ucDictationDS3500;
            }
            else if (strSubCtg == SubCategoryTypeDS3500.Button.ToString() && _ucButtonDS3500 == null)
            {
                _ucButtonDS3500 = new DeviceButtonDetailUC();
                page = _ucButtonDS3500;
            }
            else if (strSubCtg == SubCategoryTypeDS3500.HandsFree.ToString() && _ucHandsFreeDS3500 == null)
            {
                _ucHandsFreeDS3500 = new DeviceHandsFreeDetailUC();
                page = _ucHandsFreeDS3500;
            }
            else if (strSubCtg == SubCategoryTypeDS3500.ButtonFunction.ToString() && _ucButtonFunctionDS3500 == null)
            {
                // DeviceType is set before the page is registered.
                _ucButtonFunctionDS3500 = new DeviceButtonFunctionDetailUC();
                _ucButtonFunctionDS3500.DeviceType = _enumDeviceType;
                page = _ucButtonFunctionDS3500;
            }
            if (page != null)
            {
                page.CategoryChanged += new SetCategoryChangeEventHander(SettingDetailUC_CategoryChange);
                // The page is stored under its tree name in _hstDS3500.
                _hstDS3500[strSubCtg] = page;
            }
        }

        /// <summary>
        /// Creates the DS3400 page that the tree names (its table gets the page; nothing is done for
        /// a page that exists or a name the model has no page for).
        /// </summary>
        private void CreateDS3400SubCategory(string strSubCtg)
        {
            // The DS3400 version has no HandsFree branch, so the chain goes from Button straight
            // to ButtonFunction.
            SettingDetailUC page = null;
            if (strSubCtg == SubCategoryTypeDS3400.CommonSettingsGeneral.ToString() && _ucCommonSettingsGeneralDS3400 == null)
            {
                _ucCommonSettingsGeneralDS3400 = new DeviceCommonSettingsGeneralDetailUCForDS2600();
                page = _ucCommonSettingsGeneralDS3400;
            }
            else if (strSubCtg == SubCategoryTypeDS3400.Recording.ToString() && _ucRecordingDS3400 == null)
            {
                _ucRecordingDS3400 = new DeviceRecordingDetailUCForDS2600();
                page = _ucRecordingDS3400;
            }
            else if (strSubCtg == SubCategoryTypeDS3400.Display.ToString() && _ucCommonSettingsDisplayDS3400 == null)
            {
                // DS3400 uses the plain display classes, like DS5000.
                _ucCommonSettingsDisplayDS3400 = new DeviceCommonSettingsDisplayDetailUC();
                page = _ucCommonSettingsDisplayDS3400;
            }
            else if (strSubCtg == SubCategoryTypeDS3400.AdministrativeSettingGeneral.ToString() && _ucAdministrativeSettingsGeneralDS3400 == null)
            {
                _ucAdministrativeSettingsGeneralDS3400 = new DeviceAdministrativeSettingsGeneralDetailUC();
                page = _ucAdministrativeSettingsGeneralDS3400;
            }
            else if (strSubCtg == SubCategoryTypeDS3400.AdministrativeSettingDisplay.ToString() && _ucAdministrativeSettingsDisplayDS3400 == null)
            {
                _ucAdministrativeSettingsDisplayDS3400 = new DeviceAdministrativeSettingsDisplayDetailUC();
                page = _ucAdministrativeSettingsDisplayDS3400;
            }
            else if (strSubCtg == SubCategoryTypeDS3400.Security.ToString() && _ucSecurityDS3400 == null)
            {
                _ucSecurityDS3400 = new DeviceSecurityDetailUC();
                page = _ucSecurityDS3400;
            }
            else if (strSubCtg == SubCategoryTypeDS3400.WorktypeList.ToString() && _ucWorktypeListDS3400 == null)
            {
                _ucWorktypeListDS3400 = new DeviceWorktypeListDetailUC();
                page = _ucWorktypeListDS3400;
            }
            else if (strSubCtg == SubCategoryTypeDS3400.AuthorList.ToString() && _ucAuthorListDS3400 == null)
            {
                _ucAuthorListDS3400 = new DeviceAuthorListDetailUC();
                page = _ucAuthorListDS3400;
            }
            else if (strSubCtg == SubCategoryTypeDS3400.Folder.ToString() && _ucFolderDS3400 == null)
            {
                _ucFolderDS3400 = new DeviceFolderDetailUC();
                page = _ucFolderDS3400;
            }
            else if (strSubCtg == SubCategoryTypeDS3400.Dictation.ToString() && _ucDictationDS3400 == null)
            {
                _ucDictationDS3400 = new DeviceDictationDetailUC();
                page = _ucDictationDS3400;
            }
            else if (strSubCtg == SubCategoryTypeDS3400.Button.ToString() && _ucButtonDS3400 == null)
            {
                _ucButtonDS3400 = new DeviceButtonDetailUC();
                page = _ucButtonDS3400;
            }
            else if (strSubCtg == SubCategoryTypeDS3400.ButtonFunction.ToString() && _ucButtonFunctionDS3400 == null)
            {
                _ucButtonFunctionDS3400 = new DeviceButtonFunctionDetailUC();
                // The button-function page takes DeviceType at creation, as in the other groups.
                _ucButtonFunctionDS3400.DeviceType = _enumDeviceType;
                page = _ucButtonFunctionDS3400;
            }
            if (page != null)
            {
                page.CategoryChanged += new SetCategoryChangeEventHander(SettingDetailUC_CategoryChange);
                // The page is stored under its tree name in _hstDS3400.
                _hstDS3400[strSubCtg] = page;
            }
        }

        /// <summary>
        /// Creates the DS2400 page that the tree names (its table gets the page; nothing is done for
        /// a page that exists or a name the model has no page for).
        /// </summary>
        private void CreateDS2400SubCategory(string strSubCtg)
        {
            // The small-model version has five branches: basic, three common-settings pages and
            // the PC link button page.
            SettingDetailUC page = null;
            // Basic is the first branch for the small models. DeviceBasicDetailUC is used only by
            // the DS2400, DS2600 and DS2700 groups.
            if (strSubCtg == SubCategoryTypeDS2400.Basic.ToString() && _ucBasicTypeDS2400 == null)
            {
                _ucBasicTypeDS2400 = new DeviceBasicDetailUC();
                page = _ucBasicTypeDS2400;
            }
            else if (strSubCtg == SubCategoryTypeDS2400.CommonSettingsGeneral.ToString() && _ucCommonSettingsGeneralDS2400 == null)
            {
                _ucCommonSettingsGeneralDS2400 = new DeviceCommonSettingsGeneralDetailUCForDS2600();
                page = _ucCommonSettingsGeneralDS2400;
            }
            else if (strSubCtg == SubCategoryTypeDS2400.CommonSettingsRecording.ToString() && _ucCommonSettingsRecordingDS2400 == null)
            {
                _ucCommonSettingsRecordingDS2400 = new DeviceRecordingDetailUCForDS2600();
                page = _ucCommonSettingsRecordingDS2400;
            }
            else if (strSubCtg == SubCategoryTypeDS2400.CommonSettingsDisplay.ToString() && _ucCommonSettingsDisplayDS2400 == null)
            {
                // The ForDS2600 display class appears only in the three small-model groups.
                _ucCommonSettingsDisplayDS2400 = new DeviceCommonSettingsDisplayDetailUCForDS2600();
                page = _ucCommonSettingsDisplayDS2400;
            }
            else if (strSubCtg == SubCategoryTypeDS2400.PCLinkProgrammableButton.ToString() && _ucPCLinkButtonFunctionDS2400 == null)
            {
                // The PC link programmable button page is a DeviceButtonFunctionDetailUC and, like
                // the larger models' button-function page, gets DeviceType before registration.
                _ucPCLinkButtonFunctionDS2400 = new DeviceButtonFunctionDetailUC();
                _ucPCLinkButtonFunctionDS2400.DeviceType = _enumDeviceType;
                page = _ucPCLinkButtonFunctionDS2400;
            }
            if (page != null)
            {
                page.CategoryChanged += new SetCategoryChangeEventHander(SettingDetailUC_CategoryChange);
                // The page is stored under its tree name in _hstDS2400.
                _hstDS2400[strSubCtg] = page;
            }
        }

        /// <summary>
        /// Creates the DS2600 page that the tree names (its table gets the page; nothing is done for
        /// a page that exists or a name the model has no page for).
        /// </summary>
        private void CreateDS2600SubCategory(string strSubCtg)
        {
            // The DS2600 version has the same five branches as DS2400 and fills the DS2600 fields.
            SettingDetailUC page = null;
            if (strSubCtg == SubCategoryTypeDS2600.Basic.ToString() && _ucBasicTypeDS2600 == null)
            {
                _ucBasicTypeDS2600 = new DeviceBasicDetailUC();
                page = _ucBasicTypeDS2600;
            }
            else if (strSubCtg == SubCategoryTypeDS2600.CommonSettingsGeneral.ToString() && _ucCommonSettingsGeneralDS2600 == null)
            {
                _ucCommonSettingsGeneralDS2600 = new DeviceCommonSettingsGeneralDetailUCForDS2600();
                page = _ucCommonSettingsGeneralDS2600;
            }
            else if (strSubCtg == SubCategoryTypeDS2600.CommonSettingsRecording.ToString() && _ucCommonSettingsRecordingDS2600 == null)
            {
                _ucCommonSettingsRecordingDS2600 = new DeviceRecordingDetailUCForDS2600();
                page = _ucCommonSettingsRecordingDS2600;
            }
            else if (strSubCtg == SubCategoryTypeDS2600.CommonSettingsDisplay.ToString() && _ucCommonSettingsDisplayDS2600 == null)
            {
                _ucCommonSettingsDisplayDS2600 = new DeviceCommonSettingsDisplayDetailUCForDS2600();
                page = _ucCommonSettingsDisplayDS2600;
            }
            else if (strSubCtg == SubCategoryTypeDS2600.PCLinkProgrammableButton.ToString() && _ucPCLinkButtonFunctionDS2600 == null)
            {
                _ucPCLinkButtonFunctionDS2600 = new DeviceButtonFunctionDetailUC();
                // The PC link page copies _enumDeviceType at creation.
                _ucPCLinkButtonFunctionDS2600.DeviceType = _enumDeviceType;
                page = _ucPCLinkButtonFunctionDS2600;
            }
            if (page != null)
            {
                page.CategoryChanged += new SetCategoryChangeEventHander(SettingDetailUC_CategoryChange);
                // The page is stored under its tree name in _hstDS2600, the table
                // CreateAllPageDataDS2600 points _hstSubCategory at.
                _hstDS2600[strSubCtg] = page;
            }
        }

        /// <summary>
        /// Creates the DS2700 page that the tree names (its table gets the page; nothing is done for
        /// a page that exists or a name the model has no page for).
        /// </summary>
        private void CreateDS2700SubCategory(string strSubCtg)
        {
            // The DS2700 version has the same five branches as DS2400 and DS2600 and fills the
            // DS2700 fields.
            SettingDetailUC page = null;
            if (strSubCtg == SubCategoryTypeDS2700.Basic.ToString() && _ucBasicTypeDS2700 == null)
            {
                _ucBasicTypeDS2700 = new DeviceBasicDetailUC();
                page = _ucBasicTypeDS2700;
            }
            else if (strSubCtg == SubCategoryTypeDS2700.CommonSettingsGeneral.ToString() && _ucCommonSettingsGeneralDS2700 == null)
            {
                _ucCommonSettingsGeneralDS2700 = new DeviceCommonSettingsGeneralDetailUCForDS2600();
                page = _ucCommonSettingsGeneralDS2700;
            }
            else if (strSubCtg == SubCategoryTypeDS2700.CommonSettingsRecording.ToString() && _ucCommonSettingsRecordingDS2700 == null)
            {
                _ucCommonSettingsRecordingDS2700 = new DeviceRecordingDetailUCForDS2600();
                page = _ucCommonSettingsRecordingDS2700;
            }
            else if (strSubCtg == SubCategoryTypeDS2700.CommonSettingsDisplay.ToString() && _ucCommonSettingsDisplayDS2700 == null)
            {
                _ucCommonSettingsDisplayDS2700 = new DeviceCommonSettingsDisplayDetailUCForDS2600();
                page = _ucCommonSettingsDisplayDS2700;
            }
            else if (strSubCtg == SubCategoryTypeDS2700.PCLinkProgrammableButton.ToString() && _ucPCLinkButtonFunctionDS2700 == null)
            {
                _ucPCLinkButtonFunctionDS2700 = new DeviceButtonFunctionDetailUC();
                // The PC link page takes DeviceType at creation.
                _ucPCLinkButtonFunctionDS2700.DeviceType = _enumDeviceType;
                page = _ucPCLinkButtonFunctionDS2700;
            }
            if (page != null)
            {
                page.CategoryChanged += new SetCategoryChangeEventHander(SettingDetailUC_CategoryChange);
                // The page is stored under its tree name in _hstDS2700.
                _hstDS2700[strSubCtg] = page;
            }
        }

        #region DS9500
        /// <summary>
        /// Creates every DS9500 page that is not created yet and gives it the device data.
        /// </summary>
        private void CreateAllPageDataDS9500()
        {
            // Each block tests the field, not the table. A page the tree already created keeps its
            // state and is not seeded again, and only missing pages are created and seeded here.
            if (_ucCommonSettingsGeneralDS9500 == null)
            {
                // The page is created through the same method the tree uses, so it is subscribed
                // to CategoryChanged and stored in _hstDS9500 exactly as a tree-created page would
                // be.
                CreateDS9500SubCategory(SubCategoryTypeDS9500.CommonSettingsGeneral.ToString());
                // _hstSubCategory is pointed at this model's table before SetSettingDetailUCData,
                // which receives only the page name. If any page was created here, _hstSubCategory
                // still refers to _hstDS9500 when the method returns.
                _hstSubCategory = _hstDS9500;
                // Every seeding call in every CreateAllPageData method passes the same three
                // flags.
                SetSettingDetailUCData(SubCategoryTypeDS9500.CommonSettingsGeneral.ToString(), true, false, true);
            }
            if (_ucRecordingDS9500 == null)
            {
                CreateDS9500SubCategory(SubCategoryTypeDS9500.Recording.ToString());
                _hstSubCategory = _hstDS9500;
                SetSettingDetailUCData(SubCategoryTypeDS9500.Recording.ToString(), true, false, true);
            }
            if (_ucCommonSettingsDisplayDS9500 == null)
            {
                CreateDS9500SubCategory(SubCategoryTypeDS9500.Display.ToString());
                _hstSubCategory = _hstDS9500;
                SetSettingDetailUCData(SubCategoryTypeDS9500.Display.ToString(), true, false, true);
            }
            if (_ucAdministrativeSettingsGeneralDS9500 == null)
            {
                CreateDS9500SubCategory(SubCategoryTypeDS9500.AdministrativeSettingGeneral.ToString());
                _hstSubCategory = _hstDS9500;
                SetSettingDetailUCData(SubCategoryTypeDS9500.AdministrativeSettingGeneral.ToString(), true, false, true);
            }
            if (_ucAdministrativeSettingsDisplayDS9500 == null)
            {
                CreateDS9500SubCategory(SubCategoryTypeDS9500.AdministrativeSettingDisplay.ToString());
                _hstSubCategory = _hstDS9500;
                SetSettingDetailUCData(SubCategoryTypeDS9500.AdministrativeSettingDisplay.ToString(), true, false, true);
            }
            if (_ucSecurityDS9500 == null)
            {
                CreateDS9500SubCategory(SubCategoryTypeDS9500.Security.ToString());
                _hstSubCategory = _hstDS9500;
                SetSettingDetailUCData(SubCategoryTypeDS9500.Security.ToString(), true, false, true);
            }
            if (_ucWorktypeListDS9500 == null)
            {
                CreateDS9500SubCategory(SubCategoryTypeDS9500.WorktypeList.ToString());
                _hstSubCategory = _hstDS9500;
                SetSettingDetailUCData(SubCategoryTypeDS9500.WorktypeList.ToString(), true, false, true);
            }
            if (_ucAuthorListDS9500 == null)
            {
                CreateDS9500SubCategory(SubCategoryTypeDS9500.AuthorList.ToString());
                _hstSubCategory = _hstDS9500;
                SetSettingDetailUCData(SubCategoryTypeDS9500.AuthorList.ToString(), true, false, true);
            }
            if (_ucFolderDS9500 == null)
            {
                CreateDS9500SubCategory(SubCategoryTypeDS9500.Folder.ToString());
                _hstSubCategory = _hstDS9500;
                SetSettingDetailUCData(SubCategoryTypeDS9500.Folder.ToString(), true, false, true);
            }
            if (_ucDictationDS9500 == null)
            {
                CreateDS9500SubCategory(SubCategoryTypeDS9500.Dictation.ToString());
                _hstSubCategory = _hstDS9500;
                SetSettingDetailUCData(SubCategoryTypeDS9500.Dictation.ToString(), true, false, true);
            }
            if (_ucButtonDS9500 == null)
            {
                CreateDS9500SubCategory(SubCategoryTypeDS9500.Button.ToString());
                _hstSubCategory = _hstDS9500;
                SetSettingDetailUCData(SubCategoryTypeDS9500.Button.ToString(), true, false, true);
            }
            if (_ucHandsFreeDS9500 == null)
            {
                CreateDS9500SubCategory(SubCategoryTypeDS9500.HandsFree.ToString());
                _hstSubCategory = _hstDS9500;
                SetSettingDetailUCData(SubCategoryTypeDS9500.HandsFree.ToString(), true, false, true);
            }
            // While deviceCustomizationTool is set, the button-function page is not created here.
            // None of the DS9500 load, update or reset methods reads this field, so it can stay
            // null in that mode.
            if (!deviceCustomizationTool && _ucButtonFunctionDS9500 == null)
            {
                CreateDS9500SubCategory(SubCategoryTypeDS9500.ButtonFunction.ToString());
                _hstSubCategory = _hstDS9500;
                SetSettingDetailUCData(SubCategoryTypeDS9500.ButtonFunction.ToString(), true, false, true);
            }
            // The e-mail pages are created last, after the button-function check, and are seeded
            // like the others.
            if (_ucCommonSettingsEmailDS9500 == null)
            {
                CreateDS9500SubCategory(SubCategoryTypeDS9500.CommonEmail.ToString());
                _hstSubCategory = _hstDS9500;
                SetSettingDetailUCData(SubCategoryTypeDS9500.CommonEmail.ToString(), true, false, true);
            }
            if (_ucAdministrativeSettingsEmailDS9500 == null)
            {
                CreateDS9500SubCategory(SubCategoryTypeDS9500.AdministrativeSettingsEmail.ToString());
                _hstSubCategory = _hstDS9500;
                SetSettingDetailUCData(SubCategoryTypeDS9500.AdministrativeSettingsEmail.ToString(), true, false, true);
            }
        }

        /// <summary>
        /// Creates any missing DS9500 page, then reads every page except the button-function page
        /// from targetDevice. A null device returns before any page is created.
        /// </summary>
        private void LoadAllPageDS9500(Device targetDevice)
        {
            if (targetDevice == null)
            {
                return;
            }
            // Creation must come first because every call below dereferences its field. After
            // CreateAllPageDataDS9500, all fourteen fields read here are set.
            CreateAllPageDataDS9500();
            // The dictation page is read before the others, which then follow the tree order. The
            // two e-mail pages are read last.
            _ucDictationDS9500.LoadDataFromDevice(targetDevice);
            _ucCommonSettingsGeneralDS9500.LoadDataFromDevice(targetDevice);
            _ucRecordingDS9500.LoadDataFromDevice(targetDevice);
            _ucCommonSettingsDisplayDS9500.LoadDataFromDevice(targetDevice);
            _ucAdministrativeSettingsGeneralDS9500.LoadDataFromDevice(targetDevice);
            _ucAdministrativeSettingsDisplayDS9500.LoadDataFromDevice(targetDevice);
            _ucSecurityDS9500.LoadDataFromDevice(targetDevice);
            _ucWorktypeListDS9500.LoadDataFromDevice(targetDevice);
            _ucAuthorListDS9500.LoadDataFromDevice(targetDevice);
            _ucFolderDS9500.LoadDataFromDevice(targetDevice);
            _ucButtonDS9500.LoadDataFromDevice(targetDevice);
            _ucHandsFreeDS9500.LoadDataFromDevice(targetDevice);
            _ucCommonSettingsEmailDS9500.LoadDataFromDevice(targetDevice);
            _ucAdministrativeSettingsEmailDS9500.LoadDataFromDevice(targetDevice);
        }

        /// <summary>
        /// Reads only the page whose name is in selectSubCategory. It does not create pages, so the
        /// selected page's field must already be set, which happens when the tree names that page.
        /// A name with no branch, such as the button-function page, reads nothing.
        /// </summary>
        private void LoadOnlyPageDS9500(Device targetDevice)
        {
            if (targetDevice == null)
            {
                return;
            }
            if (selectSubCategory == SubCategoryTypeDS9500.Dictation.ToString())
            {
                _ucDictationDS9500.LoadDataFromDevice(targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS9500.CommonSettingsGeneral.ToString())
            {
                _ucCommonSettingsGeneralDS9500.LoadDataFromDevice(targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS9500.Recording.ToString())
            {
                _ucRecordingDS9500.LoadDataFromDevice(targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS9500.Display.ToString())
            {
                _ucCommonSettingsDisplayDS9500.LoadDataFromDevice(targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS9500.AdministrativeSettingGeneral.ToString())
            {
                _ucAdministrativeSettingsGeneralDS9500.LoadDataFromDevice(targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS9500.AdministrativeSettingDisplay.ToString())
            {
                _ucAdministrativeSettingsDisplayDS9500.LoadDataFromDevice(targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS9500.Security.ToString())
            {
                _ucSecurityDS9500.LoadDataFromDevice(targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS9500.WorktypeList.ToString())
            {
                // The worktype list and folder pages load through the class's LoadDataFromDevice
                // helper, which takes the name, DeviceType.DS9500 and the page. All other pages
                // load themselves directly.
                LoadDataFromDevice(selectSubCategory, DeviceType.DS9500, _ucWorktypeListDS9500, targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS9500.AuthorList.ToString())
            {
                _ucAuthorListDS9500.LoadDataFromDevice(targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS9500.Folder.ToString())
            {
                // Folder takes the same helper path as the worktype list.
                LoadDataFromDevice(selectSubCategory, DeviceType.DS9500, _ucFolderDS9500, targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS9500.Button.ToString())
            {
                _ucButtonDS9500.LoadDataFromDevice(targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS9500.HandsFree.ToString())
            {
                _ucHandsFreeDS9500.LoadDataFromDevice(targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS9500.CommonEmail.ToString())
            {
                _ucCommonSettingsEmailDS9500.LoadDataFromDevice(targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS9500.AdministrativeSettingsEmail.ToString())
            {
                _ucAdministrativeSettingsEmailDS9500.LoadDataFromDevice(targetDevice);
            }
        }

        /// <summary>
        /// Writes every DS9500 page to targetDevice, transfers, reconnects and then reports the
        /// gathered results. A null device returns before any write-back or creation.
        /// </summary>
        private void UpdateAllPageDS9500(Device targetDevice)
        {
            if (targetDevice == null)
            {
                return;
            }
            // The page on screen hands its edits to the option data first.
            SettingDetailUC settingDetailUC = (SettingDetailUC)_hstSubCategory[selectSubCategory];
            // A null lookup result skips the write-back. When the page exists, its on-screen edits
            // reach the option data before any page is sent.
            if (settingDetailUC != null)
            {
                settingDetailUC.WriteBackOptions();
            }
            // Creation comes after the write-back. Pages made here are seeded by
            // SetSettingDetailUCData and have no user edits, while the selected page already holds
            // its written-back values.
            CreateAllPageDataDS9500();
            // Collects the result arrays of all pages in call order. This list is what the final
            // display receives.
            List<DeviceSettingResult.DeviceUpdateResult> updateResult = new List<DeviceSettingResult.DeviceUpdateResult>();
            try
            {
                // The worktype list and dictation pages are written first, with BULK_AND_RECORD.
                // Every other page uses BULK_AND_DEVICE. Each call's result array goes to
                // AddUpdateResult together with the list.
                AddUpdateResult(updateResult, _ucWorktypeListDS9500.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_RECORD));
                AddUpdateResult(updateResult, _ucDictationDS9500.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_RECORD));
                // From the general page onward, the write order follows the tree, and the two
                // e-mail pages come last.
                AddUpdateResult(updateResult, _ucCommonSettingsGeneralDS9500.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_DEVICE));
                AddUpdateResult(updateResult, _ucRecordingDS9500.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_DEVICE));
                AddUpdateResult(updateResult, _ucCommonSettingsDisplayDS9500.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_DEVICE));
                AddUpdateResult(updateResult, _ucAdministrativeSettingsGeneralDS9500.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_DEVICE));
                AddUpdateResult(updateResult, _ucAdministrativeSettingsDisplayDS9500.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_DEVICE));
                AddUpdateResult(updateResult, _ucSecurityDS9500.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_DEVICE));
                AddUpdateResult(updateResult, _ucAuthorListDS9500.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_DEVICE));
                AddUpdateResult(updateResult, _ucFolderDS9500.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_DEVICE));
                AddUpdateResult(updateResult, _ucButtonDS9500.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_DEVICE));
                AddUpdateResult(updateResult, _ucHandsFreeDS9500.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_DEVICE));
                AddUpdateResult(updateResult, _ucCommonSettingsEmailDS9500.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_DEVICE));
                AddUpdateResult(updateResult, _ucAdministrativeSettingsEmailDS9500.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_DEVICE));
            }
            catch (Exception ex)
            {
                // Any exception, COM exceptions included, is logged through Log.OutputAndAssert
                // and not rethrown. The pages after the failing call are not written, and the
                // results of the pages before it stay in updateResult, so the transfer runs with
                // that partial list.
                Log.OutputAndAssert(Log.LogType.Error, MethodInfo.GetCurrentMethod(), "Ignore the exception including the COM exception.", ex);
            }
            // TransferAllPages decides whether anything further happens. On false the method
            // returns without reconnecting and without showing results.
            if (!TransferAllPages(targetDevice))
            {
                return;
            }
            // The reconnect for the whole device is made through the common-settings general page,
            // after the transfer and before the results are shown.
            _ucCommonSettingsGeneralDS9500.DeviceReconnect(targetDevice);
            ShowUpdateResultDS9000(updateResult.ToArray());
        }

        /// <summary>
        /// Writes only the selected DS9500 page and shows its result. Unlike the all-page update,
        /// it does not create pages, call TransferAllPages or reconnect.
        /// </summary>
        private void UpdateOnlyPageDS9500(Device targetDevice)
        {
            if (targetDevice == null)
            {
                return;
            }
            // The on-screen page writes its edits back first. The branch below then sends the same
            // page, found by name, so it carries those edits.
            SettingDetailUC settingDetailUC = (SettingDetailUC)_hstSubCategory[selectSubCategory];
            if (settingDetailUC != null)
            {
                settingDetailUC.WriteBackOptions();
            }
            DeviceSettingResult.DeviceUpdateResult[] updateResult = null;
            // Every branch here uses BULK_AND_RECORD, including the pages that the all-page update
            // sends with BULK_AND_DEVICE.
            if (selectSubCategory == SubCategoryTypeDS9500.Dictation.ToString())
            {
                updateResult = _ucDictationDS9500.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (selectSubCategory == SubCategoryTypeDS9500.CommonSettingsGeneral.ToString())
            {
                updateResult = _ucCommonSettingsGeneralDS9500.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (selectSubCategory == SubCategoryTypeDS9500.Recording.ToString())
            {
                updateResult = _ucRecordingDS9500.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (selectSubCategory == SubCategoryTypeDS9500.Display.ToString())
            {
                updateResult = _ucCommonSettingsDisplayDS9500.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (selectSubCategory == SubCategoryTypeDS9500.AdministrativeSettingGeneral.ToString())
            {
                updateResult = _ucAdministrativeSettingsGeneralDS9500.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (selectSubCategory == SubCategoryTypeDS9500.AdministrativeSettingDisplay.ToString())
            {
                updateResult = _ucAdministrativeSettingsDisplayDS9500.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (selectSubCategory == SubCategoryTypeDS9500.Security.ToString())
            {
                updateResult = _ucSecurityDS9500.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (selectSubCategory == SubCategoryTypeDS9500.WorktypeList.ToString())
            {
                updateResult = _ucWorktypeListDS9500.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (selectSubCategory == SubCategoryTypeDS9500.AuthorList.ToString())
            {
                updateResult = _ucAuthorListDS9500.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (selectSubCategory == SubCategoryTypeDS9500.Folder.ToString())
            {
                updateResult = _ucFolderDS9500.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (selectSubCategory == SubCategoryTypeDS9500.Button.ToString())
            {
                updateResult = _ucButtonDS9500.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (selectSubCategory == SubCategoryTypeDS9500.HandsFree.ToString())
            {
                updateResult = _ucHandsFreeDS9500.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (selectSubCategory == SubCategoryTypeDS9500.CommonEmail.ToString())
            {
                updateResult = _ucCommonSettingsEmailDS9500.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (selectSubCategory == SubCategoryTypeDS9500.AdministrativeSettingsEmail.ToString())
            {
                updateResult = _ucAdministrativeSettingsEmailDS9500.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else
            {
                // A selected name with no branch, such as the button-function page, returns
                // without showing anything.
                return;
            }
            // Only the first result is examined. Example: a page returning a single result whose
            // resultString is "NoUpdate" returns here with no dialog. A page whose first result
            // has any other string goes on to the display, whatever its later entries hold.
            if (updateResult != null && updateResult[0].resultString == "NoUpdate")
            {
                return;
            }
            ShowUpdateResultDS9000(updateResult);
        }

        /// <summary>
        /// Resets every DS9500 page and then, only if a device is given, transfers, reconnects and
        /// reports. There is no early null check, so with a null device the pages are still created
        /// and reset, and the method stops at the check below.
        /// </summary>
        private void ResetAllPageDS9500(Device targetDevice)
        {
            // The reset calls dereference every field, so the missing pages are created first, as
            // in the load and update methods.
            CreateAllPageDataDS9500();
            List<DeviceSettingResult.DeviceUpdateResult> updateResult = new List<DeviceSettingResult.DeviceUpdateResult>();
            // The reset order differs from the update order. Dictation and administrative display
            // come first with BULK_AND_RECORD. The worktype list, which is written first in the
            // update, is reset late with BULK_AND_DEVICE, just before the e-mail pages.
            AddUpdateResult(updateResult, _ucDictationDS9500.ResetData(targetDevice, UpdateOption.BULK_AND_RECORD));
            AddUpdateResult(updateResult, _ucAdministrativeSettingsDisplayDS9500.ResetData(targetDevice, UpdateOption.BULK_AND_RECORD));
            AddUpdateResult(updateResult, _ucCommonSettingsGeneralDS9500.ResetData(targetDevice, UpdateOption.BULK_AND_DEVICE));
            AddUpdateResult(updateResult, _ucRecordingDS9500.ResetData(targetDevice, UpdateOption.BULK_AND_DEVICE));
            AddUpdateResult(updateResult, _ucCommonSettingsDisplayDS9500.ResetData(targetDevice, UpdateOption.BULK_AND_DEVICE));
            AddUpdateResult(updateResult, _ucAdministrativeSettingsGeneralDS9500.ResetData(targetDevice, UpdateOption.BULK_AND_DEVICE));
            AddUpdateResult(updateResult, _ucSecurityDS9500.ResetData(targetDevice, UpdateOption.BULK_AND_DEVICE));
            AddUpdateResult(updateResult, _ucAuthorListDS9500.ResetData(targetDevice, UpdateOption.BULK_AND_DEVICE));
            AddUpdateResult(updateResult, _ucFolderDS9500.ResetData(targetDevice, UpdateOption.BULK_AND_DEVICE));
            AddUpdateResult(updateResult, _ucButtonDS9500.ResetData(targetDevice, UpdateOption.BULK_AND_DEVICE));
            AddUpdateResult(updateResult, _ucHandsFreeDS9500.ResetData(targetDevice, UpdateOption.BULK_AND_DEVICE));
            AddUpdateResult(updateResult, _ucWorktypeListDS9500.ResetData(targetDevice, UpdateOption.BULK_AND_DEVICE));
            AddUpdateResult(updateResult, _ucCommonSettingsEmailDS9500.ResetData(targetDevice, UpdateOption.BULK_AND_DEVICE));
            AddUpdateResult(updateResult, _ucAdministrativeSettingsEmailDS9500.ResetData(targetDevice, UpdateOption.BULK_AND_DEVICE));
            // The pages hold their defaults now; only a connected recorder gets them.
            if (targetDevice == null || !TransferAllPages(targetDevice))
            {
                return;
            }
            // As in the update, the reconnect runs only after a successful transfer.
            _ucCommonSettingsGeneralDS9500.DeviceReconnect(targetDevice);
            ShowUpdateResultDS9000(updateResult.ToArray());
        }

        /// <summary>
        /// Resets only the selected DS9500 page, with BULK_AND_RECORD. The reset runs even for a
        /// null device; only the result display waits for a device. Pages are not created here, so
        /// the selected page must already exist.
        /// </summary>
        private void ResetOnlyPageDS9500(Device targetDevice)
        {
            DeviceSettingResult.DeviceUpdateResult[] updateResult = null;
            if (selectSubCategory == SubCategoryTypeDS9500.Dictation.ToString())
            {
                updateResult = _ucDictationDS9500.ResetData(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (selectSubCategory == SubCategoryTypeDS9500.CommonSettingsGeneral.ToString())
            {
                updateResult = _ucCommonSettingsGeneralDS9500.ResetData(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (selectSubCategory == SubCategoryTypeDS9500.Recording.ToString())
            {
                updateResult = _ucRecordingDS9500.ResetData(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (selectSubCategory == SubCategoryTypeDS9500.Display.ToString())
            {
                updateResult = _ucCommonSettingsDisplayDS9500.ResetData(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (selectSubCategory == SubCategoryTypeDS9500.AdministrativeSettingGeneral.ToString())
            {
                updateResult = _ucAdministrativeSettingsGeneralDS9500.ResetData(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (selectSubCategory == SubCategoryTypeDS9500.AdministrativeSettingDisplay.ToString())
            {
                updateResult = _ucAdministrativeSettingsDisplayDS9500.ResetData(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (selectSubCategory == SubCategoryTypeDS9500.Security.ToString())
            {
                updateResult = _ucSecurityDS9500.ResetData(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (selectSubCategory == SubCategoryTypeDS9500.WorktypeList.ToString())
            {
                updateResult = _ucWorktypeListDS9500.ResetData(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (selectSubCategory == SubCategoryTypeDS9500.AuthorList.ToString())
            {
                updateResult = _ucAuthorListDS9500.ResetData(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (selectSubCategory == SubCategoryTypeDS9500.Folder.ToString())
            {
                updateResult = _ucFolderDS9500.ResetData(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (selectSubCategory == SubCategoryTypeDS9500.Button.ToString())
            {
                updateResult = _ucButtonDS9500.ResetData(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (selectSubCategory == SubCategoryTypeDS9500.HandsFree.ToString())
            {
                updateResult = _ucHandsFreeDS9500.ResetData(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (selectSubCategory == SubCategoryTypeDS9500.CommonEmail.ToString())
            {
                updateResult = _ucCommonSettingsEmailDS9500.ResetData(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (selectSubCategory == SubCategoryTypeDS9500.AdministrativeSettingsEmail.ToString())
            {
                updateResult = _ucAdministrativeSettingsEmailDS9500.ResetData(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else
            {
                // Names without a branch, such as the button-function page, return without a
                // reset.
                return;
            }
            // The first-result "NoUpdate" check works as in UpdateOnlyPageDS9500.
            if (updateResult != null && updateResult[0].resultString == "NoUpdate")
            {
                return;
            }
            // With a null device the page has been reset, but nothing is shown.
            if (targetDevice != null)
            {
                ShowUpdateResultDS9000(updateResult);
            }
        }

        #endregion

        #region DS9100
        /// <summary>
        /// Same sequence as UpdateAllPageDS9500 for twelve DS9100 pages: write-back, creation,
        /// guarded writes, transfer, reconnect and display. There are no e-mail pages, and the
        /// button-function page is neither written nor read.
        /// </summary>
        private void UpdateAllPageDS9100(Device targetDevice)
        {
            if (targetDevice == null)
            {
                return;
            }
            // The page on screen hands its edits to the option data first.
            SettingDetailUC settingDetailUC = (SettingDetailUC)_hstSubCategory[selectSubCategory];
            // A null lookup result skips the write-back. Otherwise the selected page's edits reach
            // its data before the writes.
            if (settingDetailUC != null)
            {
                settingDetailUC.WriteBackOptions();
            }
            // The writes below dereference every DS9100 field they use, so they depend on
            // CreateAllPageDataDS9100 having set them.
            CreateAllPageDataDS9100();
            List<DeviceSettingResult.DeviceUpdateResult> updateResult = new List<DeviceSettingResult.DeviceUpdateResult>();
            try
            {
                // As for DS9500, the worktype list and dictation go first with BULK_AND_RECORD,
                // and the rest use BULK_AND_DEVICE.
                AddUpdateResult(updateResult, _ucWorktypeListDS9100.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_RECORD));
                AddUpdateResult(updateResult, _ucDictationDS9100.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_RECORD));
                AddUpdateResult(updateResult, _ucCommonSettingsGeneralDS9100.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_DEVICE));
                AddUpdateResult(updateResult, _ucRecordingDS9100.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_DEVICE));
                AddUpdateResult(updateResult, _ucCommonSettingsDisplayDS9100.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_DEVICE));
                AddUpdateResult(updateResult, _ucAdministrativeSettingsGeneralDS9100.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_DEVICE));
                AddUpdateResult(updateResult, _ucAdministrativeSettingsDisplayDS9100.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_DEVICE));
                AddUpdateResult(updateResult, _ucSecurityDS9100.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_DEVICE));
                AddUpdateResult(updateResult, _ucAuthorListDS9100.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_DEVICE));
                AddUpdateResult(updateResult, _ucFolderDS9100.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_DEVICE));
                AddUpdateResult(updateResult, _ucButtonDS9100.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_DEVICE));
                AddUpdateResult(updateResult, _ucHandsFreeDS9100.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_DEVICE));
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed. Results gathered before the failure stay
                // in the list, and the pages after it are not written.
                Log.OutputAndAssert(Log.LogType.Error, MethodInfo.GetCurrentMethod(), "Ignore the exception including the COM exception.", ex);
            }
            // A false transfer result skips both the reconnect and the result display.
            if (!TransferAllPages(targetDevice))
            {
                return;
            }
            // The general page performs the reconnect, as in the DS9500 update.
            _ucCommonSettingsGeneralDS9100.DeviceReconnect(targetDevice);
            // DS9100 results are shown through ShowUpdateResultDS9100.
            ShowUpdateResultDS9100(updateResult.ToArray());
        }

        /// <summary>
        /// Writes only the selected DS9100 page with BULK_AND_RECORD and shows its result. It does
        /// not create pages, transfer or reconnect.
        /// </summary>
        private void UpdateOnlyPageDS9100(Device targetDevice)
        {
            if (targetDevice == null)
            {
                return;
            }
            // The selected page writes its edits back before the matching branch sends it.
            SettingDetailUC settingDetailUC = (SettingDetailUC)_hstSubCategory[selectSubCategory];
            if (settingDetailUC != null)
            {
                settingDetailUC.WriteBackOptions();
            }
            DeviceSettingResult.DeviceUpdateResult[] updateResult = null;
            if (selectSubCategory == SubCategoryTypeDS9100.Dictation.ToString())
            {
                updateResult = _ucDictationDS9100.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (selectSubCategory == SubCategoryTypeDS9100.CommonSettingsGeneral.ToString())
            {
                updateResult = _ucCommonSettingsGeneralDS9100.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (selectSubCategory == SubCategoryTypeDS9100.Recording.ToString())
            {
                updateResult = _ucRecordingDS9100.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (selectSubCategory == SubCategoryTypeDS9100.Display.ToString())
            {
                updateResult = _ucCommonSettingsDisplayDS9100.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (selectSubCategory == SubCategoryTypeDS9100.AdministrativeSettingGeneral.ToString())
            {
                updateResult = _ucAdministrativeSettingsGeneralDS9100.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (selectSubCategory == SubCategoryTypeDS9100.AdministrativeSettingDisplay.ToString())
            {
                updateResult = _ucAdministrativeSettingsDisplayDS9100.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (selectSubCategory == SubCategoryTypeDS9100.Security.ToString())
            {
                updateResult = _ucSecurityDS9100.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (selectSubCategory == SubCategoryTypeDS9100.WorktypeList.ToString())
            {
                updateResult = _ucWorktypeListDS9100.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (selectSubCategory == SubCategoryTypeDS9100.AuthorList.ToString())
            {
                updateResult = _ucAuthorListDS9100.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (selectSubCategory == SubCategoryTypeDS9100.Folder.ToString())
            {
                updateResult = _ucFolderDS9100.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (selectSubCategory == SubCategoryTypeDS9100.Button.ToString())
            {
                updateResult = _ucButtonDS9100.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (selectSubCategory == SubCategoryTypeDS9100.HandsFree.ToString())
            {
                updateResult = _ucHandsFreeDS9100.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else
            {
                // An unmatched name returns silently, with no write and no display.
                return;
            }
            // Only the first result is checked for "NoUpdate".
            if (updateResult != null && updateResult[0].resultString == "NoUpdate")
            {
                return;
            }
            ShowUpdateResultDS9100(updateResult);
        }

        /// <summary>
        /// Resets all twelve DS9100 pages in the same order and with the same options as the DS9500
        /// reset. With a null device it stops after the resets, without a transfer, reconnect or
        /// display.
        /// </summary>
        private void ResetAllPageDS9100(Device targetDevice)
        {
            CreateAllPageDataDS9100();
            List<DeviceSettingResult.DeviceUpdateResult> updateResult = new List<DeviceSettingResult.DeviceUpdateResult>();
            // Dictation and administrative display use BULK_AND_RECORD. The remaining pages,
            // ending with the worktype list, use BULK_AND_DEVICE.
            AddUpdateResult(updateResult, _ucDictationDS9100.ResetData(targetDevice, UpdateOption.BULK_AND_RECORD));
            AddUpdateResult(updateResult, _ucAdministrativeSettingsDisplayDS9100.ResetData(targetDevice, UpdateOption.BULK_AND_RECORD));
            AddUpdateResult(updateResult, _ucCommonSettingsGeneralDS9100.ResetData(targetDevice, UpdateOption.BULK_AND_DEVICE));
            AddUpdateResult(updateResult, _ucRecordingDS9100.ResetData(targetDevice, UpdateOption.BULK_AND_DEVICE));
            AddUpdateResult(updateResult, _ucCommonSettingsDisplayDS9100.ResetData(targetDevice, UpdateOption.BULK_AND_DEVICE));
            AddUpdateResult(updateResult, _ucAdministrativeSettingsGeneralDS9100.ResetData(targetDevice, UpdateOption.BULK_AND_DEVICE));
            AddUpdateResult(updateResult, _ucSecurityDS9100.ResetData(targetDevice, UpdateOption.BULK_AND_DEVICE));
            AddUpdateResult(updateResult, _ucAuthorListDS9100.ResetData(targetDevice, UpdateOption.BULK_AND_DEVICE));
            AddUpdateResult(updateResult, _ucFolderDS9100.ResetData(targetDevice, UpdateOption.BULK_AND_DEVICE));
            AddUpdateResult(updateResult, _ucButtonDS9100.ResetData(targetDevice, UpdateOption.BULK_AND_DEVICE));
            AddUpdateResult(updateResult, _ucHandsFreeDS9100.ResetData(targetDevice, UpdateOption.BULK_AND_DEVICE));
            AddUpdateResult(updateResult, _ucWorktypeListDS9100.ResetData(targetDevice, UpdateOption.BULK_AND_DEVICE));
            // The pages hold their defaults now; only a connected recorder gets them.
            if (targetDevice == null || !TransferAllPages(targetDevice))
            {
                return;
            }
            // The reconnect is reached only when a device is given and the transfer succeeds.
            _ucCommonSettingsGeneralDS9100.DeviceReconnect(targetDevice);
            ShowUpdateResultDS9100(updateResult.ToArray());
        }

        /// <summary>
        /// Resets the selected DS9100 page with BULK_AND_RECORD even without a device and shows the
        /// result only when a device is given. The page must already exist, because nothing is
        /// created here.
        /// </summary>
        private void ResetOnlyPageDS9100(Device targetDevice)
        {
            DeviceSettingResult.DeviceUpdateResult[] updateResult = null;
            if (selectSubCategory == SubCategoryTypeDS9100.Dictation.ToString())
            {
                updateResult = _ucDictationDS9100.ResetData(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (selectSubCategory == SubCategoryTypeDS9100.CommonSettingsGeneral.ToString())
            {
                updateResult = _ucCommonSettingsGeneralDS9100.ResetData(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (selectSubCategory == SubCategoryTypeDS9100.Recording.ToString())
            {
                updateResult = _ucRecordingDS9100.ResetData(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (selectSubCategory == SubCategoryTypeDS9100.Display.ToString())
            {
                updateResult = _ucCommonSettingsDisplayDS9100.ResetData(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (selectSubCategory == SubCategoryTypeDS9100.AdministrativeSettingGeneral.ToString())
            {
                updateResult = _ucAdministrativeSettingsGeneralDS9100.ResetData(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (selectSubCategory == SubCategoryTypeDS9100.AdministrativeSettingDisplay.ToString())
            {
                updateResult = _ucAdministrativeSettingsDisplayDS9100.ResetData(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (selectSubCategory == SubCategoryTypeDS9100.Security.ToString())
            {
                updateResult = _ucSecurityDS9100.ResetData(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (selectSubCategory == SubCategoryTypeDS9100.WorktypeList.ToString())
            {
                updateResult = _ucWorktypeListDS9100.ResetData(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (selectSubCategory == SubCategoryTypeDS9100.AuthorList.ToString())
            {
                updateResult = _ucAuthorListDS9100.ResetData(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (selectSubCategory == SubCategoryTypeDS9100.Folder.ToString())
            {
                updateResult = _ucFolderDS9100.ResetData(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (selectSubCategory == SubCategoryTypeDS9100.Button.ToString())
            {
                updateResult = _ucButtonDS9100.ResetData(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (selectSubCategory == SubCategoryTypeDS9100.HandsFree.ToString())
            {
                updateResult = _ucHandsFreeDS9100.ResetData(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else
            {
                return;
            }
            // A first result of "NoUpdate" ends the method without a display.
            if (updateResult != null && updateResult[0].resultString == "NoUpdate")
            {
                return;
            }
            // With no device, the reset has still been applied to the page.
            if (targetDevice != null)
            {
                ShowUpdateResultDS9100(updateResult);
            }
        }

        #endregion

        #region DS5000
        /// <summary>
        /// Creates every DS5000 page that is not created yet and gives it the device data.
        /// </summary>
        private void CreateAllPageDataDS5000()
        {
            // Field-tested blocks, as in the DS9500 version. The fields are the unsuffixed DS5000
            // ones, and the table is _hstDS5000.
            if (_ucCommonSettingsGeneral == null)
            {
                CreateDS5000SubCategory(SubCategoryTypeDS5000.CommonSettingsGeneral.ToString());
                // _hstSubCategory is switched to _hstDS5000 before each seeding call and keeps
                // that value after the method if any page was created.
                _hstSubCategory = _hstDS5000;
                SetSettingDetailUCData(SubCategoryTypeDS5000.CommonSettingsGeneral.ToString(), true, false, true);
            }
            if (_ucRecording == null)
            {
                CreateDS5000SubCategory(SubCategoryTypeDS5000.Recording.ToString());
                _hstSubCategory = _hstDS5000;
                SetSettingDetailUCData(SubCategoryTypeDS5000.Recording.ToString(), true, false, true);
            }
            if (_ucCommonSettingsDisplay == null)
            {
                CreateDS5000SubCategory(SubCategoryTypeDS5000.Display.ToString());
                _hstSubCategory = _hstDS5000;
                SetSettingDetailUCData(SubCategoryTypeDS5000.Display.ToString(), true, false, true);
            }
            if (_ucAdministrativeSettingsGeneral == null)
            {
                CreateDS5000SubCategory(SubCategoryTypeDS5000.AdministrativeSettingGeneral.ToString());
                _hstSubCategory = _hstDS5000;
                SetSettingDetailUCData(SubCategoryTypeDS5000.AdministrativeSettingGeneral.ToString(), true, false, true);
            }
            if (_ucAdministrativeSettingsDisplay == null)
            {
                CreateDS5000SubCategory(SubCategoryTypeDS5000.AdministrativeSettingDisplay.ToString());
                _hstSubCategory = _hstDS5000;
                SetSettingDetailUCData(SubCategoryTypeDS5000.AdministrativeSettingDisplay.ToString(), true, false, true);
            }
            if (_ucSecurity == null)
            {
                CreateDS5000SubCategory(SubCategoryTypeDS5000.Security.ToString());
                _hstSubCategory = _hstDS5000;
                SetSettingDetailUCData(SubCategoryTypeDS5000.Security.ToString(), true, false, true);
            }
            if (_ucWorktypeList == null)
            {
                CreateDS5000SubCategory(SubCategoryTypeDS5000.WorktypeList.ToString());
                _hstSubCategory = _hstDS5000;
                SetSettingDetailUCData(SubCategoryTypeDS5000.WorktypeList.ToString(), true, false, true);
            }
            if (_ucAuthorList == null)
            {
                CreateDS5000SubCategory(SubCategoryTypeDS5000.AuthorList.ToString());
                _hstSubCategory = _hstDS5000;
                SetSettingDetailUCData(SubCategoryTypeDS5000.AuthorList.ToString(), true, false, true);
            }
            if (_ucFolder == null)
            {
                CreateDS5000SubCategory(SubCategoryTypeDS5000.Folder.ToString());
                _hstSubCategory = _hstDS5000;
                SetSettingDetailUCData(SubCategoryTypeDS5000.Folder.ToString(), true, false, true);
            }
            if (_ucDictation == null)
            {
                CreateDS5000SubCategory(SubCategoryTypeDS5000.Dictation.ToString());
                _hstSubCategory = _hstDS5000;
                SetSettingDetailUCData(SubCategoryTypeDS5000.Dictation.ToString(), true, false, true);
            }
            if (_ucButton == null)
            {
                CreateDS5000SubCategory(SubCategoryTypeDS5000.Button.ToString());
                _hstSubCategory = _hstDS5000;
                SetSettingDetailUCData(SubCategoryTypeDS5000.Button.ToString(), true, false, true);
            }
            if (_ucHandsFree == null)
            {
                CreateDS5000SubCategory(SubCategoryTypeDS5000.HandsFree.ToString());
                _hstSubCategory = _hstDS5000;
                SetSettingDetailUCData(SubCategoryTypeDS5000.HandsFree.ToString(), true, false, true);
            }
            // deviceCustomizationTool suppresses the button-function page for DS5000, as for the
            // other models. The DS5000 load, update and reset methods do not use that page.
            if (!deviceCustomizationTool && _ucButtonFunction == null)
            {
                CreateDS5000SubCategory(SubCategoryTypeDS5000.ButtonFunction.ToString());
                _hstSubCategory = _hstDS5000;
                SetSettingDetailUCData(SubCategoryTypeDS5000.ButtonFunction.ToString(), true, false, true);
            }
        }

        /// <summary>
        /// Creates any missing DS5000 page and loads twelve of them from targetDevice, dictation
        /// first. The button-function page is not loaded, and a null device returns before
        /// creation.
        /// </summary>
        private void LoadAllPageDS5000(Device targetDevice)
        {
            if (targetDevice == null)
            {
                return;
            }
            CreateAllPageDataDS5000();
            _ucDictation.LoadDataFromDevice(targetDevice);
            _ucCommonSettingsGeneral.LoadDataFromDevice(targetDevice);
            _ucRecording.LoadDataFromDevice(targetDevice);
            _ucCommonSettingsDisplay.LoadDataFromDevice(targetDevice);
            _ucAdministrativeSettingsGeneral.LoadDataFromDevice(targetDevice);
            _ucAdministrativeSettingsDisplay.LoadDataFromDevice(targetDevice);
            _ucSecurity.LoadDataFromDevice(targetDevice);
            _ucWorktypeList.LoadDataFromDevice(targetDevice);
            _ucAuthorList.LoadDataFromDevice(targetDevice);
            _ucFolder.LoadDataFromDevice(targetDevice);
            _ucButton.LoadDataFromDevice(targetDevice);
            _ucHandsFree.LoadDataFromDevice(targetDevice);
        }

        /// <summary>
        /// Loads only the selected DS5000 page. It does not create pages, so the selected field
        /// must already be set.
        /// </summary>
        private void LoadOnlyPageDS5000(Device targetDevice)
        {
            if (targetDevice == null)
            {
                return;
            }
            if (selectSubCategory == SubCategoryTypeDS5000.Dictation.ToString())
            {
                _ucDictation.LoadDataFromDevice(targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS5000.CommonSettingsGeneral.ToString())
            {
                _ucCommonSettingsGeneral.LoadDataFromDevice(targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS5000.Recording.ToString())
            {
                _ucRecording.LoadDataFromDevice(targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS5000.Display.ToString())
            {
                _ucCommonSettingsDisplay.LoadDataFromDevice(targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS5000.AdministrativeSettingGeneral.ToString())
            {
                _ucAdministrativeSettingsGeneral.LoadDataFromDevice(targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS5000.AdministrativeSettingDisplay.ToString())
            {
                _ucAdministrativeSettingsDisplay.LoadDataFromDevice(targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS5000.Security.ToString())
            {
                _ucSecurity.LoadDataFromDevice(targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS5000.WorktypeList.ToString())
            {
                // As for DS9500, the worktype list and folder load through the LoadDataFromDevice
                // helper, here with DeviceType.DS5000.
                LoadDataFromDevice(selectSubCategory, DeviceType.DS5000, _ucWorktypeList, targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS5000.AuthorList.ToString())
            {
                _ucAuthorList.LoadDataFromDevice(targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS5000.Folder.ToString())
            {
                LoadDataFromDevice(selectSubCategory, DeviceType.DS5000, _ucFolder, targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS5000.Button.ToString())
            {
                _ucButton.LoadDataFromDevice(targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS5000.HandsFree.ToString())
            {
                _ucHandsFree.LoadDataFromDevice(targetDevice);
            }
        }

        /// <summary>
        /// Writes all DS5000 pages in the same sequence as UpdateAllPageDS9500: write-back,
        /// creation, writes inside a catch that logs, transfer, reconnect and display. Results are
        /// shown through ShowUpdateResultDS5000.
        /// </summary>
        private void UpdateAllPageDS5000(Device targetDevice)
        {
            if (targetDevice == null)
            {
                return;
            }
            // The page on screen hands its edits to the option data first.
            SettingDetailUC settingDetailUC = (SettingDetailUC)_hstSubCategory[selectSubCategory];
            if (settingDetailUC != null)
            {
                settingDetailUC.WriteBackOptions();
            }
            // Every field used below is set by this call before any write.
            CreateAllPageDataDS5000();
            List<DeviceSettingResult.DeviceUpdateResult> updateResult = new List<DeviceSettingResult.DeviceUpdateResult>();
            try
            {
                // The option split matches the DS9500 and DS9100 updates: BULK_AND_RECORD for the
                // worktype list and dictation, BULK_AND_DEVICE for the rest.
                AddUpdateResult(updateResult, _ucWorktypeList.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_RECORD));
                AddUpdateResult(updateResult, _ucDictation.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_RECORD));
                AddUpdateResult(updateResult, _ucCommonSettingsGeneral.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_DEVICE));
                AddUpdateResult(updateResult, _ucRecording.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_DEVICE));
                AddUpdateResult(updateResult, _ucCommonSettingsDisplay.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_DEVICE));
                AddUpdateResult(updateResult, _ucAdministrativeSettingsGeneral.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_DEVICE));
                AddUpdateResult(updateResult, _ucAdministrativeSettingsDisplay.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_DEVICE));
                AddUpdateResult(updateResult, _ucSecurity.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_DEVICE));
                AddUpdateResult(updateResult, _ucAuthorList.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_DEVICE));
                AddUpdateResult(updateResult, _ucFolder.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_DEVICE));
                AddUpdateResult(updateResult, _ucButton.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_DEVICE));
                AddUpdateResult(updateResult, _ucHandsFree.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_DEVICE));
            }
            catch (Exception ex)
            {
                // The exception is logged without rethrowing. The partial result list still goes
                // through the transfer step.
                Log.OutputAndAssert(Log.LogType.Error, MethodInfo.GetCurrentMethod(), "Ignore the exception including the COM exception.", ex);
            }
            // On a false transfer, the method ends before the reconnect and the display.
            if (!TransferAllPages(targetDevice))
            {
                return;
            }
            // The reconnect is made through the general page once the transfer has succeeded.
            _ucCommonSettingsGeneral.DeviceReconnect(targetDevice);
            ShowUpdateResultDS5000(updateResult.ToArray());
        }

        /// <summary>
        /// Single-page update for DS5000. Unlike the DS9500 and DS9100 versions, it passes
        /// UpdateOption.OPTION_NO, and it does not create pages or transfer.
        /// </summary>
        private void UpdateOnlyPageDS5000(Device targetDevice)
        {
            if (targetDevice == null)
            {
                return;
            }
            // The selected page's edits are written back before it is sent.
            SettingDetailUC settingDetailUC = (SettingDetailUC)_hstSubCategory[selectSubCategory];
            if (settingDetailUC != null)
            {
                settingDetailUC.WriteBackOptions();
            }
            DeviceSettingResult.DeviceUpdateResult[] updateResult = null;
            // Every branch uses OPTION_NO.
            if (selectSubCategory == SubCategoryTypeDS5000.Dictation.ToString())
            {
                updateResult = _ucDictation.UpdateDataToDevice(targetDevice, UpdateOption.OPTION_NO);
            }
            else if (selectSubCategory == SubCategoryTypeDS5000.CommonSettingsGeneral.ToString())
            {
                updateResult = _ucCommonSettingsGeneral.UpdateDataToDevice(targetDevice, UpdateOption.OPTION_NO);
            }
            else if (selectSubCategory == SubCategoryTypeDS5000.Recording.ToString())
            {
                updateResult = _ucRecording.UpdateDataToDevice(targetDevice, UpdateOption.OPTION_NO);
            }
            else if (selectSubCategory == SubCategoryTypeDS5000.Display.ToString())
            {
                updateResult = _ucCommonSettingsDisplay.UpdateDataToDevice(targetDevice, UpdateOption.OPTION_NO);
            }
            else if (selectSubCategory == SubCategoryTypeDS5000.AdministrativeSettingGeneral.ToString())
            {
                updateResult = _ucAdministrativeSettingsGeneral.UpdateDataToDevice(targetDevice, UpdateOption.OPTION_NO);
            }
            else if (selectSubCategory == SubCategoryTypeDS5000.AdministrativeSettingDisplay.ToString())
            {
                updateResult = _ucAdministrativeSettingsDisplay.UpdateDataToDevice(targetDevice, UpdateOption.OPTION_NO);
            }
            else if (selectSubCategory == SubCategoryTypeDS5000.Security.ToString())
            {
                updateResult = _ucSecurity.UpdateDataToDevice(targetDevice, UpdateOption.OPTION_NO);
            }
            else if (selectSubCategory == SubCategoryTypeDS5000.WorktypeList.ToString())
            {
                updateResult = _ucWorktypeList.UpdateDataToDevice(targetDevice, UpdateOption.OPTION_NO);
            }
            else if (selectSubCategory == SubCategoryTypeDS5000.AuthorList.ToString())
            {
                updateResult = _ucAuthorList.UpdateDataToDevice(targetDevice, UpdateOption.OPTION_NO);
            }
            else if (selectSubCategory == SubCategoryTypeDS5000.Folder.ToString())
            {
                updateResult = _ucFolder.UpdateDataToDevice(targetDevice, UpdateOption.OPTION_NO);
            }
            else if (selectSubCategory == SubCategoryTypeDS5000.Button.ToString())
            {
                updateResult = _ucButton.UpdateDataToDevice(targetDevice, UpdateOption.OPTION_NO);
            }
            else if (selectSubCategory == SubCategoryTypeDS5000.HandsFree.ToString())
            {
                updateResult = _ucHandsFree.UpdateDataToDevice(targetDevice, UpdateOption.OPTION_NO);
            }
            else
            {
                // A name with no branch, such as the button-function page, returns without
                // writing.
                return;
            }
            // Only the first result is checked for "NoUpdate", which suppresses the display.
            if (updateResult != null && updateResult[0].resultString == "NoUpdate")
            {
                return;
            }
            ShowUpdateResultDS5000(updateResult);
        }

        /// <summary>
        /// Resets every DS5000 page with the same option split and order as the DS9500 reset. With
        /// a null device the resets still run, and the method stops before the transfer.
        /// </summary>
        private void ResetAllPageDS5000(Device targetDevice)
        {
            CreateAllPageDataDS5000();
            List<DeviceSettingResult.DeviceUpdateResult> updateResult = new List<DeviceSettingResult.DeviceUpdateResult>();
            // Dictation and administrative display use BULK_AND_RECORD. The rest use
            // BULK_AND_DEVICE, with the worktype list last.
            AddUpdateResult(updateResult, _ucDictation.ResetData(targetDevice, UpdateOption.BULK_AND_RECORD));
            AddUpdateResult(updateResult, _ucAdministrativeSettingsDisplay.ResetData(targetDevice, UpdateOption.BULK_AND_RECORD));
            AddUpdateResult(updateResult, _ucCommonSettingsGeneral.ResetData(targetDevice, UpdateOption.BULK_AND_DEVICE));
            AddUpdateResult(updateResult, _ucRecording.ResetData(targetDevice, UpdateOption.BULK_AND_DEVICE));
            AddUpdateResult(updateResult, _ucCommonSettingsDisplay.ResetData(targetDevice, UpdateOption.BULK_AND_DEVICE));
            AddUpdateResult(updateResult, _ucAdministrativeSettingsGeneral.ResetData(targetDevice, UpdateOption.BULK_AND_DEVICE));
            AddUpdateResult(updateResult, _ucSecurity.ResetData(targetDevice, UpdateOption.BULK_AND_DEVICE));
            AddUpdateResult(updateResult, _ucAuthorList.ResetData(targetDevice, UpdateOption.BULK_AND_DEVICE));
            AddUpdateResult(updateResult, _ucFolder.ResetData(targetDevice, UpdateOption.BULK_AND_DEVICE));
            AddUpdateResult(updateResult, _ucButton.ResetData(targetDevice, UpdateOption.BULK_AND_DEVICE));
            AddUpdateResult(updateResult, _ucHandsFree.ResetData(targetDevice, UpdateOption.BULK_AND_DEVICE));
            AddUpdateResult(updateResult, _ucWorktypeList.ResetData(targetDevice, UpdateOption.BULK_AND_DEVICE));
            // The pages hold their defaults now; only a connected recorder gets them.
            if (targetDevice == null || !TransferAllPages(targetDevice))
            {
                return;
            }
            // The reconnect runs only after a successful transfer to a given device.
            _ucCommonSettingsGeneral.DeviceReconnect(targetDevice);
            ShowUpdateResultDS5000(updateResult.ToArray());
        }

        /// <summary>
        /// Single-page reset with OPTION_NO, matching the DS5000 single-page update. It runs
        /// without a device and displays only with one.
        /// </summary>
        private void ResetOnlyPageDS5000(Device targetDevice)
        {
            DeviceSettingResult.DeviceUpdateResult[] updateResult = null;
            if (selectSubCategory == SubCategoryTypeDS5000.Dictation.ToString())
            {
                updateResult = _ucDictation.ResetData(targetDevice, UpdateOption.OPTION_NO);
            }
            else if (selectSubCategory == SubCategoryTypeDS5000.CommonSettingsGeneral.ToString())
            {
                updateResult = _ucCommonSettingsGeneral.ResetData(targetDevice, UpdateOption.OPTION_NO);
            }
            else if (selectSubCategory == SubCategoryTypeDS5000.Recording.ToString())
            {
                updateResult = _ucRecording.ResetData(targetDevice, UpdateOption.OPTION_NO);
            }
            else if (selectSubCategory == SubCategoryTypeDS5000.Display.ToString())
            {
                updateResult = _ucCommonSettingsDisplay.ResetData(targetDevice, UpdateOption.OPTION_NO);
            }
            else if (selectSubCategory == SubCategoryTypeDS5000.AdministrativeSettingGeneral.ToString())
            {
                updateResult = _ucAdministrativeSettingsGeneral.ResetData(targetDevice, UpdateOption.OPTION_NO);
            }
            else if (selectSubCategory == SubCategoryTypeDS5000.AdministrativeSettingDisplay.ToString())
            {
                updateResult = _ucAdministrativeSettingsDisplay.ResetData(targetDevice, UpdateOption.OPTION_NO);
            }
            else if (selectSubCategory == SubCategoryTypeDS5000.Security.ToString())
            {
                updateResult = _ucSecurity.ResetData(targetDevice, UpdateOption.OPTION_NO);
            }
            else if (selectSubCategory == SubCategoryTypeDS5000.WorktypeList.ToString())
            {
                updateResult = _ucWorktypeList.ResetData(targetDevice, UpdateOption.OPTION_NO);
            }
            else if (selectSubCategory == SubCategoryTypeDS5000.AuthorList.ToString())
            {
                updateResult = _ucAuthorList.ResetData(targetDevice, UpdateOption.OPTION_NO);
            }
            else if (selectSubCategory == SubCategoryTypeDS5000.Folder.ToString())
            {
                updateResult = _ucFolder.ResetData(targetDevice, UpdateOption.OPTION_NO);
            }
            else if (selectSubCategory == SubCategoryTypeDS5000.Button.ToString())
            {
                updateResult = _ucButton.ResetData(targetDevice, UpdateOption.OPTION_NO);
            }
            else if (selectSubCategory == SubCategoryTypeDS5000.HandsFree.ToString())
            {
                updateResult = _ucHandsFree.ResetData(targetDevice, UpdateOption.OPTION_NO);
            }
            else
            {
                // Unmatched names return before any reset.
                return;
            }
            if (updateResult != null && updateResult[0].resultString == "NoUpdate")
            {
                return;
            }
            // A null device means the page was reset but no result is shown.
            if (targetDevice != null)
            {
                ShowUpdateResultDS5000(updateResult);
            }
        }

        #endregion

        #region DS3500
        /// <summary>
        /// Creates every DS3500 page that is not created yet and gives it the device data.
        /// </summary>
        private void CreateAllPageDataDS3500()
        {
            // Same field-tested pattern as the other models, against _hstDS3500. Pages already
            // created from the tree are left untouched.
            if (_ucCommonSettingsGeneralDS3500 == null)
            {
                CreateDS3500SubCategory(SubCategoryTypeDS3500.CommonSettingsGeneral.ToString());
                // _hstSubCategory is set to the DS3500 table before seeding, so it refers to
                // _hstDS3500 afterwards if any page was created.
                _hstSubCategory = _hstDS3500;
                SetSettingDetailUCData(SubCategoryTypeDS3500.CommonSettingsGeneral.ToString(), true, false, true);
            }
            if (_ucRecordingDS3500 == null)
            {
                CreateDS3500SubCategory(SubCategoryTypeDS3500.Recording.ToString());
                _hstSubCategory = _hstDS3500;
                SetSettingDetailUCData(SubCategoryTypeDS3500.Recording.ToString(), true, false, true);
            }
            if (_ucCommonSettingsDisplayDS3500 == null)
            {
                CreateDS3500SubCategory(SubCategoryTypeDS3500.Display.ToString());
                _hstSubCategory = _hstDS3500;
                SetSettingDetailUCData(SubCategoryTypeDS3500.Display.ToString(), true, false, true);
            }
            if (_ucAdministrativeSettingsGeneralDS3500 == null)
            {
                CreateDS3500SubCategory(SubCategoryTypeDS3500.AdministrativeSettingGeneral.ToString());
                _hstSubCategory = _hstDS3500;
                SetSettingDetailUCData(SubCategoryTypeDS3500.AdministrativeSettingGeneral.ToString(), true, false, true);
            }
            if (_ucAdministrativeSettingsDisplayDS3500 == null)
            {
                CreateDS3500SubCategory(SubCategoryTypeDS3500.AdministrativeSettingDisplay.ToString());
                _hstSubCategory = _hstDS3500;
                SetSettingDetailUCData(SubCategoryTypeDS3500.AdministrativeSettingDisplay.ToString(), true, false, true);
            }
            if (_ucSecurityDS3500 == null)
            {
                CreateDS3500SubCategory(SubCategoryTypeDS3500.Security.ToString());
                _hstSubCategory = _hstDS3500;
                SetSettingDetailUCData(SubCategoryTypeDS3500.Security.ToString(), true, false, true);
            }
            if (_ucWorktypeListDS3500 == null)
            {
                CreateDS3500SubCategory(SubCategoryTypeDS3500.WorktypeList.ToString());
                _hstSubCategory = _hstDS3500;
                SetSettingDetailUCData(SubCategoryTypeDS3500.WorktypeList.ToString(), true, false, true);
            }
            if (_ucAuthorListDS3500 == null)
            {
                CreateDS3500SubCategory(SubCategoryTypeDS3500.AuthorList.ToString());
                _hstSubCategory = _hstDS3500;
                SetSettingDetailUCData(SubCategoryTypeDS3500.AuthorList.ToString(), true, false, true);
            }
            if (_ucFolderDS3500 == null)
            {
                CreateDS3500SubCategory(SubCategoryTypeDS3500.Folder.ToString());
                _hstSubCategory = _hstDS3500;
                SetSettingDetailUCData(SubCategoryTypeDS3500.Folder.ToString(), true, false, true);
            }
            if (_ucDictationDS3500 == null)
            {
                CreateDS3500SubCategory(SubCategoryTypeDS3500.Dictation.ToString());
                _hstSubCategory = _hstDS3500;
                SetSettingDetailUCData(SubCategoryTypeDS3500.Dictation.ToString(), true, false, true);
            }
            if (_ucButtonDS3500 == null)
            {
                CreateDS3500SubCategory(SubCategoryTypeDS3500.Button.ToString());
                _hstSubCategory = _hstDS3500;
                SetSettingDetailUCData(SubCategoryTypeDS3500.Button.ToString(), true, false, true);
            }
            if (_ucHandsFreeDS3500 == null)
            {
                CreateDS3500SubCategory(SubCategoryTypeDS3500.HandsFree.ToString());
                _hstSubCategory = _hstDS3500;
                SetSettingDetailUCData(SubCategoryTypeDS3500.HandsFree.ToString(), true, false, true);
            }
            // The button-function page is not created while deviceCustomizationTool is set.
            if (!deviceCustomizationTool && _ucButtonFunctionDS3500 == null)
            {
                CreateDS3500SubCategory(SubCategoryTypeDS3500.ButtonFunction.ToString());
                _hstSubCategory = _hstDS3500;
                SetSettingDetailUCData(SubCategoryTypeDS3500.ButtonFunction.ToString(), true, false, true);
            }
        }

        /// <summary>
        /// Creates any missing DS3500 page and loads twelve of them from targetDevice, dictation
        /// first. A null device returns before creation, and the button-function page is not
        /// loaded.
        /// </summary>
        private void LoadAllPageDS3500(Device targetDevice)
        {
            if (targetDevice == null)
            {
                return;
            }
            // Creation must precede the loads, which dereference each field.
            CreateAllPageDataDS3500();
            _ucDictationDS3500.LoadDataFromDevice(targetDevice);
            _ucCommonSettingsGeneralDS3500.LoadDataFromDevice(targetDevice);
            _ucRecordingDS3500.LoadDataFromDevice(targetDevice);
            _ucCommonSettingsDisplayDS3500.LoadDataFromDevice(targetDevice);
            _ucAdministrativeSettingsGeneralDS3500.LoadDataFromDevice(targetDevice);
            _ucAdministrativeSettingsDisplayDS3500.LoadDataFromDevice(targetDevice);
            _ucSecurityDS3500.LoadDataFromDevice(targetDevice);
            _ucWorktypeListDS3500.LoadDataFromDevice(targetDevice);
            _ucAuthorListDS3500.LoadDataFromDevice(targetDevice);
            _ucFolderDS3500.LoadDataFromDevice(targetDevice);
            _ucButtonDS3500.LoadDataFromDevice(targetDevice);
            _ucHandsFreeDS3500.LoadDataFromDevice(targetDevice);
        }

        #endregion

        #region DS2400 DS2600 DS2700
        /// <summary>
        /// Resets one of the three DS2400 common-settings pages with NotOverwriteJobNumber. The
        /// basic and PC link names have no branch and return without a reset. The reset runs even
        /// with a null device.
        /// </summary>
        private void ResetOnlyPageDS2400(Device targetDevice)
        {
            DeviceSettingResult.DeviceUpdateResult[] result = null;
            if (selectSubCategory == SubCategoryTypeDS2400.CommonSettingsGeneral.ToString())
            {
                result = _ucCommonSettingsGeneralDS2400.ResetData(targetDevice, UpdateOption.NotOverwriteJobNumber);
            }
            else if (selectSubCategory == SubCategoryTypeDS2400.CommonSettingsRecording.ToString())
            {
                result = _ucCommonSettingsRecordingDS2400.ResetData(targetDevice, UpdateOption.NotOverwriteJobNumber);
            }
            else if (selectSubCategory == SubCategoryTypeDS2400.CommonSettingsDisplay.ToString())
            {
                result = _ucCommonSettingsDisplayDS2400.ResetData(targetDevice, UpdateOption.NotOverwriteJobNumber);
            }
            else
            {
                return;
            }
            // The display is skipped both when no device is given and when the first result is
            // "NoUpdate". In both cases the reset has already run.
            if (targetDevice == null || (result != null && result[0].resultString == "NoUpdate"))
            {
                return;
            }
            // The results of the small models are all shown through ShowUpdateResultDS5000.
            ShowUpdateResultDS5000(result);
        }

        /// <summary>
        /// Creates every DS2600 page that is not created yet and gives it the device data.
        /// </summary>
        private void CreateAllPageDataDS2600()
        {
            // The basic page comes first, then the three common-settings pages. The PC link page
            // is skipped while deviceCustomizationTool is set, and no DS2600 load, update or reset
            // method uses it.
            if (_ucBasicTypeDS2600 == null)
            {
                CreateDS2600SubCategory(SubCategoryTypeDS2600.Basic.ToString());
                // _hstSubCategory is switched to _hstDS2600 before each seeding call, as in the
                // larger models.
                _hstSubCategory = _hstDS2600;
                SetSettingDetailUCData(SubCategoryTypeDS2600.Basic.ToString(), true, false, true);
            }
            if (_ucCommonSettingsGeneralDS2600 == null)
            {
                CreateDS2600SubCategory(SubCategoryTypeDS2600.CommonSettingsGeneral.ToString());
                _hstSubCategory = _hstDS2600;
                SetSettingDetailUCData(SubCategoryTypeDS2600.CommonSettingsGeneral.ToString(), true, false, true);
            }
            if (_ucCommonSettingsRecordingDS2600 == null)
            {
                CreateDS2600SubCategory(SubCategoryTypeDS2600.CommonSettingsRecording.ToString());
                _hstSubCategory = _hstDS2600;
                SetSettingDetailUCData(SubCategoryTypeDS2600.CommonSettingsRecording.ToString(), true, false, true);
            }
            if (_ucCommonSettingsDisplayDS2600 == null)
            {
                CreateDS2600SubCategory(SubCategoryTypeDS2600.CommonSettingsDisplay.ToString());
                _hstSubCategory = _hstDS2600;
                SetSettingDetailUCData(SubCategoryTypeDS2600.CommonSettingsDisplay.ToString(), true, false, true);
            }
            if (!deviceCustomizationTool && _ucPCLinkButtonFunctionDS2600 == null)
            {
                CreateDS2600SubCategory(SubCategoryTypeDS2600.PCLinkProgrammableButton.ToString());
                _hstSubCategory = _hstDS2600;
                SetSettingDetailUCData(SubCategoryTypeDS2600.PCLinkProgrammableButton.ToString(), true, false, true);
            }
        }

        /// <summary>
        /// Creates any missing DS2600 page and loads four of them: basic and the three
        /// common-settings pages. The PC link page is not loaded, and a null device returns before
        /// creation.
        /// </summary>
        private void LoadAllPageDS2600(Device targetDevice)
        {
            if (targetDevice == null)
            {
                return;
            }
            CreateAllPageDataDS2600();
            // The basic page is read first here, where the larger models start with dictation.
            _ucBasicTypeDS2600.LoadDataFromDevice(targetDevice);
            _ucCommonSettingsGeneralDS2600.LoadDataFromDevice(targetDevice);
            _ucCommonSettingsRecordingDS2600.LoadDataFromDevice(targetDevice);
            _ucCommonSettingsDisplayDS2600.LoadDataFromDevice(targetDevice);
        }

        /// <summary>
        /// Loads only the selected DS2600 page, calling each page directly with no helper. The PC
        /// link name has no branch and reads nothing.
        /// </summary>
        private void LoadOnlyPageDS2600(Device targetDevice)
        {
            if (targetDevice == null)
            {
                return;
            }
            if (selectSubCategory == SubCategoryTypeDS2600.Basic.ToString())
            {
                _ucBasicTypeDS2600.LoadDataFromDevice(targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS2600.CommonSettingsGeneral.ToString())
            {
                _ucCommonSettingsGeneralDS2600.LoadDataFromDevice(targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS2600.CommonSettingsRecording.ToString())
            {
                _ucCommonSettingsRecordingDS2600.LoadDataFromDevice(targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS2600.CommonSettingsDisplay.ToString())
            {
                _ucCommonSettingsDisplayDS2600.LoadDataFromDevice(targetDevice);
            }
        }

        /// <summary>
        /// Writes the four DS2600 data pages with OverwriteJobNumber, transfers, then updates the
        /// author ID and shows the results. Unlike the larger models' all-page update, the writes
        /// are not inside a try/catch, so an exception from a page write leaves the method.
        /// </summary>
        private void UpdateAllPageDS2600(Device targetDevice)
        {
            if (targetDevice == null)
            {
                return;
            }
            // The selected page writes its edits back before any page is created or sent.
            SettingDetailUC detailUC = (SettingDetailUC)_hstSubCategory[selectSubCategory];
            if (detailUC != null)
            {
                detailUC.WriteBackOptions();
            }
            // Creation after the write-back leaves every field below set. Newly made pages carry
            // only their seeded data.
            CreateAllPageDataDS2600();
            List<DeviceSettingResult.DeviceUpdateResult> resultAll = new List<DeviceSettingResult.DeviceUpdateResult>();
            // The basic page receives targetDevice by ref and may replace the local reference. The
            // three writes and TransferAllPages that follow use whatever object it leaves.
            // Example: if it swaps in device B, the General, Recording and Display writes and the
            // transfer all get B.
            AddUpdateResult(resultAll, _ucBasicTypeDS2600.UpdateDataToDevice(ref targetDevice, UpdateOption.OverwriteJobNumber));
            AddUpdateResult(resultAll, _ucCommonSettingsGeneralDS2600.UpdateDataToDevice(targetDevice, UpdateOption.OverwriteJobNumber));
            AddUpdateResult(resultAll, _ucCommonSettingsRecordingDS2600.UpdateDataToDevice(targetDevice, UpdateOption.OverwriteJobNumber));
            AddUpdateResult(resultAll, _ucCommonSettingsDisplayDS2600.UpdateDataToDevice(targetDevice, UpdateOption.OverwriteJobNumber));
            // A false transfer ends the method before the author-ID update and the display.
            if (!TransferAllPages(targetDevice))
            {
                return;
            }
            // After a successful transfer, the basic page updates the author ID, again by ref, so
            // any replacement it makes stays in the local variable until the method returns.
            _ucBasicTypeDS2600.UpdateAuthorID(ref targetDevice);
            ShowUpdateResultDS5000(resultAll.ToArray());
        }

        /// <summary>
        /// Writes only the selected DS2600 page. The basic page uses its one-argument
        /// UpdateDataToDevice overload without ref. The common-settings pages pass
        /// NotOverwriteJobNumber, where the all-page update uses OverwriteJobNumber.
        /// </summary>
        private void UpdateOnlyPageDS2600(Device targetDevice)
        {
            if (targetDevice == null)
            {
                return;
            }
            // The selected page writes its edits back before its branch sends it.
            SettingDetailUC detailUC = (SettingDetailUC)_hstSubCategory[selectSubCategory];
            if (detailUC != null)
            {
                detailUC.WriteBackOptions();
            }
            DeviceSettingResult.DeviceUpdateResult[] result = null;
            if (selectSubCategory == SubCategoryTypeDS2600.Basic.ToString())
            {
                result = _ucBasicTypeDS2600.UpdateDataToDevice(targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS2600.CommonSettingsGeneral.ToString())
            {
                result = _ucCommonSettingsGeneralDS2600.UpdateDataToDevice(targetDevice, UpdateOption.NotOverwriteJobNumber);
            }
            else if (selectSubCategory == SubCategoryTypeDS2600.CommonSettingsRecording.ToString())
            {
                result = _ucCommonSettingsRecordingDS2600.UpdateDataToDevice(targetDevice, UpdateOption.NotOverwriteJobNumber);
            }
            else if (selectSubCategory == SubCategoryTypeDS2600.CommonSettingsDisplay.ToString())
            {
                result = _ucCommonSettingsDisplayDS2600.UpdateDataToDevice(targetDevice, UpdateOption.NotOverwriteJobNumber);
            }
            // The "NoUpdate" check looks only at the first result.
            if (result != null && result[0].resultString == "NoUpdate")
            {
                return;
            }
            ShowUpdateResultDS5000(result);
        }

        /// <summary>
        /// Resets the three DS2600 common-settings pages with OverwriteJobNumber after creating any
        /// missing page. With a null device it stops after the resets; otherwise it transfers and
        /// shows the results.
        /// </summary>
        private void ResetAllPageDS2600(Device targetDevice)
        {
            CreateAllPageDataDS2600();
            List<DeviceSettingResult.DeviceUpdateResult> resultAll = new List<DeviceSettingResult.DeviceUpdateResult>();
            // The job-number option matches the all-page update, while the single-page reset below
            // uses NotOverwriteJobNumber.
            AddUpdateResult(resultAll, _ucCommonSettingsGeneralDS2600.ResetData(targetDevice, UpdateOption.OverwriteJobNumber));
            AddUpdateResult(resultAll, _ucCommonSettingsRecordingDS2600.ResetData(targetDevice, UpdateOption.OverwriteJobNumber));
            AddUpdateResult(resultAll, _ucCommonSettingsDisplayDS2600.ResetData(targetDevice, UpdateOption.OverwriteJobNumber));
            // No transfer or display happens without a device or when the transfer reports false.
            if (targetDevice == null || !TransferAllPages(targetDevice))
            {
                return;
            }
            ShowUpdateResultDS5000(resultAll.ToArray());
        }

        /// <summary>
        /// Single-page reset for DS2600, with the same shape as ResetOnlyPageDS2400:
        /// common-settings pages only, NotOverwriteJobNumber, and the reset runs even without a
        /// device.
        /// </summary>
        private void ResetOnlyPageDS2600(Device targetDevice)
        {
            DeviceSettingResult.DeviceUpdateResult[] result = null;
            if (selectSubCategory == SubCategoryTypeDS2600.CommonSettingsGeneral.ToString())
            {
                result = _ucCommonSettingsGeneralDS2600.ResetData(targetDevice, UpdateOption.NotOverwriteJobNumber);
            }
            else if (selectSubCategory == SubCategoryTypeDS2600.CommonSettingsRecording.ToString())
            {
                result = _ucCommonSettingsRecordingDS2600.ResetData(targetDevice, UpdateOption.NotOverwriteJobNumber);
            }
            else if (selectSubCategory == SubCategoryTypeDS2600.CommonSettingsDisplay.ToString())
            {
                result = _ucCommonSettingsDisplayDS2600.ResetData(targetDevice, UpdateOption.NotOverwriteJobNumber);
            }
            else
            {
                // The basic and PC link names return here without a reset.
                return;
            }
            // The display needs both a device and a first result other than "NoUpdate".
            if (targetDevice == null || (result != null && result[0].resultString == "NoUpdate"))
            {
                return;
            }
            ShowUpdateResultDS5000(result);
        }

        /// <summary>
        /// Creates every DS2700 page that is not created yet and gives it the device data.
        /// </summary>
        private void CreateAllPageDataDS2700()
        {
            // The DS2700 pages are created in the same order as the DS2600 ones, against
            // _hstDS2700. The PC link page is skipped while deviceCustomizationTool is set.
            if (_ucBasicTypeDS2700 == null)
            {
                CreateDS2700SubCategory(SubCategoryTypeDS2700.Basic.ToString());
                // _hstSubCategory is set to _hstDS2700 before each seeding call.
                _hstSubCategory = _hstDS2700;
                SetSettingDetailUCData(SubCategoryTypeDS2700.Basic.ToString(), true, false, true);
            }
            if (_ucCommonSettingsGeneralDS2700 == null)
            {
                CreateDS2700SubCategory(SubCategoryTypeDS2700.CommonSettingsGeneral.ToString());
                _hstSubCategory = _hstDS2700;
                SetSettingDetailUCData(SubCategoryTypeDS2700.CommonSettingsGeneral.ToString(), true, false, true);
            }
            if (_ucCommonSettingsRecordingDS2700 == null)
            {
                CreateDS2700SubCategory(SubCategoryTypeDS2700.CommonSettingsRecording.ToString());
                _hstSubCategory = _hstDS2700;
                SetSettingDetailUCData(SubCategoryTypeDS2700.CommonSettingsRecording.ToString(), true, false, true);
            }
            if (_ucCommonSettingsDisplayDS2700 == null)
            {
                CreateDS2700SubCategory(SubCategoryTypeDS2700.CommonSettingsDisplay.ToString());
                _hstSubCategory = _hstDS2700;
                SetSettingDetailUCData(SubCategoryTypeDS2700.CommonSettingsDisplay.ToString(), true, false, true);
            }
            if (!deviceCustomizationTool && _ucPCLinkButtonFunctionDS2700 == null)
            {
                CreateDS2700SubCategory(SubCategoryTypeDS2700.PCLinkProgrammableButton.ToString());
                _hstSubCategory = _hstDS2700;
                SetSettingDetailUCData(SubCategoryTypeDS2700.PCLinkProgrammableButton.ToString(), true, false, true);
            }
        }

        /// <summary>
        /// Creates any missing DS2700 page and loads the basic and three common-settings pages from
        /// targetDevice. The PC link page is not loaded.
        /// </summary>
        private void LoadAllPageDS2700(Device targetDevice)
        {
            if (targetDevice == null)
            {
                return;
            }
            CreateAllPageDataDS2700();
            _ucBasicTypeDS2700.LoadDataFromDevice(targetDevice);
            _ucCommonSettingsGeneralDS2700.LoadDataFromDevice(targetDevice);
            _ucCommonSettingsRecordingDS2700.LoadDataFromDevice(targetDevice);
            _ucCommonSettingsDisplayDS2700.LoadDataFromDevice(targetDevice);
        }

        /// <summary>
        /// Loads only the selected DS2700 page. It does not create pages, so the selected field
        /// must already be set.
        /// </summary>
        private void LoadOnlyPageDS2700(Device targetDevice)
        {
            if (targetDevice == null)
            {
                return;
            }
            if (selectSubCategory == SubCategoryTypeDS2700.Basic.ToString())
            {
                _ucBasicTypeDS2700.LoadDataFromDevice(targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS2700.CommonSettingsGeneral.ToString())
            {
                _ucCommonSettingsGeneralDS2700.LoadDataFromDevice(targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS2700.CommonSettingsRecording.ToString())
            {
                _ucCommonSettingsRecordingDS2700.LoadDataFromDevice(targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS2700.CommonSettingsDisplay.ToString())
            {
                _ucCommonSettingsDisplayDS2700.LoadDataFromDevice(targetDevice);
            }
        }

        /// <summary>
        /// Same sequence as UpdateAllPageDS2600 for the DS2700 fields: write-back, creation, writes
        /// with OverwriteJobNumber, transfer, author-ID update and display, with no try/catch
        /// around the writes.
        /// </summary>
        private void UpdateAllPageDS2700(Device targetDevice)
        {
            if (targetDevice == null)
            {
                return;
            }
            SettingDetailUC detailUC = (SettingDetailUC)_hstSubCategory[selectSubCategory];
            if (detailUC != null)
            {
                detailUC.WriteBackOptions();
            }
            CreateAllPageDataDS2700();
            List<DeviceSettingResult.DeviceUpdateResult> resultAll = new List<DeviceSettingResult.DeviceUpdateResult>();
            // The basic page takes targetDevice by ref, so any reference it substitutes is what
            // the next three writes and the transfer receive.
            AddUpdateResult(resultAll, _ucBasicTypeDS2700.UpdateDataToDevice(ref targetDevice, UpdateOption.OverwriteJobNumber));
            AddUpdateResult(resultAll, _ucCommonSettingsGeneralDS2700.UpdateDataToDevice(targetDevice, UpdateOption.OverwriteJobNumber));
            AddUpdateResult(resultAll, _ucCommonSettingsRecordingDS2700.UpdateDataToDevice(targetDevice, UpdateOption.OverwriteJobNumber));
            AddUpdateResult(resultAll, _ucCommonSettingsDisplayDS2700.UpdateDataToDevice(targetDevice, UpdateOption.OverwriteJobNumber));
            if (!TransferAllPages(targetDevice))
            {
                return;
            }
            // The author ID is updated only after a successful transfer, with the device passed by
            // ref.
            _ucBasicTypeDS2700.UpdateAuthorID(ref targetDevice);
            ShowUpdateResultDS5000(resultAll.ToArray());
        }

        /// <summary>
        /// Writes only the selected DS2700 page. The basic page uses the one-argument overload, and
        /// the common-settings pages use NotOverwriteJobNumber.
        /// </summary>
        private void UpdateOnlyPageDS2700(Device targetDevice)
        {
            if (targetDevice == null)
            {
                return;
            }
            SettingDetailUC detailUC = (SettingDetailUC)_hstSubCategory[selectSubCategory];
            if (detailUC != null)
            {
                detailUC.WriteBackOptions();
            }
            DeviceSettingResult.DeviceUpdateResult[] result = null;
            if (selectSubCategory == SubCategoryTypeDS2700.Basic.ToString())
            {
                result = _ucBasicTypeDS2700.UpdateDataToDevice(targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS2700.CommonSettingsGeneral.ToString())
            {
                result = _ucCommonSettingsGeneralDS2700.UpdateDataToDevice(targetDevice, UpdateOption.NotOverwriteJobNumber);
            }
            else if (selectSubCategory == SubCategoryTypeDS2700.CommonSettingsRecording.ToString())
            {
                result = _ucCommonSettingsRecordingDS2700.UpdateDataToDevice(targetDevice, UpdateOption.NotOverwriteJobNumber);
            }
            else if (selectSubCategory == SubCategoryTypeDS2700.CommonSettingsDisplay.ToString())
            {
                result = _ucCommonSettingsDisplayDS2700.UpdateDataToDevice(targetDevice, UpdateOption.NotOverwriteJobNumber);
            }
            // Only the first result is examined for "NoUpdate".
            if (result != null && result[0].resultString == "NoUpdate")
            {
                return;
            }
            ShowUpdateResultDS5000(result);
        }

        /// <summary>
        /// Resets the three DS2700 common-settings pages with OverwriteJobNumber after ensuring
        /// every page exists. The transfer and display happen only with a device and a successful
        /// transfer.
        /// </summary>
        private void ResetAllPageDS2700(Device targetDevice)
        {
            CreateAllPageDataDS2700();
            List<DeviceSettingResult.DeviceUpdateResult> resultAll = new List<DeviceSettingResult.DeviceUpdateResult>();
            AddUpdateResult(resultAll, _ucCommonSettingsGeneralDS2700.ResetData(targetDevice, UpdateOption.OverwriteJobNumber));
            AddUpdateResult(resultAll, _ucCommonSettingsRecordingDS2700.ResetData(targetDevice, UpdateOption.OverwriteJobNumber));
            AddUpdateResult(resultAll, _ucCommonSettingsDisplayDS2700.ResetData(targetDevice, UpdateOption.OverwriteJobNumber));
            if (targetDevice == null || !TransferAllPages(targetDevice))
            {
                return;
            }
            ShowUpdateResultDS5000(resultAll.ToArray());
        }

        /// <summary>
        /// Single-page reset for DS2700 with NotOverwriteJobNumber. Only the common-settings pages
        /// have branches, and the reset runs without a device.
        /// </summary>
        private void ResetOnlyPageDS2700(Device targetDevice)
        {
            DeviceSettingResult.DeviceUpdateResult[] result = null;
            if (selectSubCategory == SubCategoryTypeDS2700.CommonSettingsGeneral.ToString())
            {
                result = _ucCommonSettingsGeneralDS2700.ResetData(targetDevice, UpdateOption.NotOverwriteJobNumber);
            }
            else if (selectSubCategory == SubCategoryTypeDS2700.CommonSettingsRecording.ToString())
            {
                result = _ucCommonSettingsRecordingDS2700.ResetData(targetDevice, UpdateOption.NotOverwriteJobNumber);
            }
            else if (selectSubCategory == SubCategoryTypeDS2700.CommonSettingsDisplay.ToString())
            {
                result = _ucCommonSettingsDisplayDS2700.ResetData(targetDevice, UpdateOption.NotOverwriteJobNumber);
            }
            else
            {
                return;
            }
            // With no device, or with "NoUpdate" as the first result, the reset stands but nothing
            // is shown.
            if (targetDevice == null || (result != null && result[0].resultString == "NoUpdate"))
            {
                return;
            }
            ShowUpdateResultDS5000(result);
        }

        #endregion
    }
}
