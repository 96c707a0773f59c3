/*
 * Runs a setup wizard that walks from a welcome page (where a connected device can be chosen)
 * through user name, dictation method, optional speech-recognition profile and template pages, FTP
 * settings and a finish page. Each Show method swaps the main panel, sets the title and buttons,
 * and replaces the Skip, Back and Next delegates, so navigation is a chain of delegates rather
 * than a page index. Page controls are created on first show and reused afterwards; the user-name
 * control is dropped when the welcome page's device choice changes. Device arrival and removal
 * events update CurrentDevice, and are handled differently depending on whether the welcome page
 * is showing. Finishing writes back each page's options, applies the option cache and closes the
 * form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DSS.DeviceOperation;
using static DSS.GUIControlLib.OptionDialog.DeviceSettingUC;
using DSS.GUIResourceLib;
using OptionManagement;

namespace DSS.GUIControlLib.Wizard
{
    public class WizardFormDm : WizardForm
    {
        /// <summary>
        /// True while the welcome page is the active page; it routes device events in
        /// deviceControl_DeviceConnectionNotify and is passed to SetDeviceModelName. Cleared when
        /// the welcome page is left through Skip or Next.
        /// </summary>
        private bool welcomeControlViewing;
        /// <summary>
        /// This field and the next one hold CurrentDevice and the welcome page's device checkbox as
        /// they were the last time Next left the welcome page. The next Next compares against them
        /// to decide whether the cached user-name control is stale.
        /// </summary>
        private Device welcomeNextViewDevice;
        private bool welcomeNextCheckedSetupDevice = false;
        private WelcomeControlDM welcomeControl;
        private UserNameControl userNameControl;
        /// <summary>
        /// Non-null only while the modal disconnect dialog is open; the arrival handler uses it to
        /// close that dialog when the device comes back.
        /// </summary>
        private DeviceDisconnectForm deviceDisconnectForm;

        /// <summary>
        /// Set true only by ShowFinished, after the chosen device qualified for the device setup
        /// wizard and the options were saved, so the caller can read it once the form has closed.
        /// </summary>
        public bool IsViewDeviceSetupWizard
        {
            get;
            private set;
        }
        public Device CurrentDevice
        {
            get;
            private set;
        }
        /// <summary>
        /// Copied from the user-name control at the same point where IsViewDeviceSetupWizard is
        /// set; otherwise it stays null.
        /// </summary>
        public CfgWfAuthorID DeviceSetAuthorID
        {
            get;
            private set;
        }
        /// <summary>
        /// The page count is 4 with Dragon installed, which adds the speech-recognition page, and 3
        /// otherwise; the progress image gets the same maximum. With isStarting false the wizard
        /// opens on the user-name page, and because StartDeviceNotify runs only when the welcome
        /// control is created, no device events are subscribed in that case.
        /// </summary>
        public WizardFormDm(OptionManager optionManager, bool isStarting = true)
            : base(optionManager, isStarting)
        {
            this.Icon = GUIResourceLib.Accessor.GetIcon("Icon_DM");
            if (this.IsDNSInstalled)
            {
                this.MaxPageCount = 4;
            }
            else
            {
                this.MaxPageCount = 3;
            }
            this.CurrentDevice = null;
            this.DeviceSetAuthorID = null;
            this.IsViewDeviceSetupWizard = false;
            this.progressImage.MaxNum = this.MaxPageCount;

            if (isStarting)
            {
                ShowWelcome();
            }
            else
            {
                ShowUserNameSetting();
            }
        }
        protected void ShowWelcome()
        {
            this.panelProgress.Visible = false;
            LabelTitleText = Glossary.GetString(Glossary.ID.STRID_START_SETUP_WIZARD_WELCOME_DM);
            SetWelcomeButton();
            this.welcomeControlViewing = true;
            // The welcome control and device notification are set up only once. Returning here
            // through Back reuses the control and does not subscribe the event handler a second
            // time.
            if (this.welcomeControl == null)
            {
                this.welcomeControl = new WelcomeControlDM();
                this.welcomeControl.OptionFilled += new Action<bool>(EnablesNextButton);
                // Called after the control exists so that ChangeCurrentDevice can write the
                // detected model name into it.
                StartDeviceNotify();
            }
            this.welcomeControl.IsViewing = this.welcomeControlViewing;
            this.SetMainPanel(welcomeControl);
            // Re-evaluates the Next button on every visit, because the delegates installed by
            // other pages may have left it in a different state.
            this.welcomeControl.ExecuteEnablesButtonNext();
            SkipAction = delegate
            {
                // Leaves confirmation of close required, unlike the finish path, which sets it to
                // true before closing.
                this.IsNotNeedConfirmationOfClose = false;
                this.welcomeControlViewing = false;
                this.Close();
            };
            BackAction = null;
            NextAction = delegate
            {
                // The user-name control is discarded when the device checkbox changed, or when it
                // is still checked but a different device is current. For example, leaving with
                // device A checked, going back, and having device B replace it rebuilds the
                // control so it loads from B. If the box is unchecked both times, a device change
                // is ignored.
                bool isChangedWelcomeControl = false;
                bool isTargetDeviceWelcome = this.welcomeControl.CheckedSetupDevice();
                if (isTargetDeviceWelcome != this.welcomeNextCheckedSetupDevice)
                {
                    isChangedWelcomeControl = true;
                }
                else if (isTargetDeviceWelcome && this.welcomeNextViewDevice != this.CurrentDevice)
                {
                    isChangedWelcomeControl = true;
                }
                if (isChangedWelcomeControl && this.userNameControl != null)
                {
                    this.userNameControl.Dispose();
                    this.userNameControl = null;
                }
                this.welcomeControlViewing = false;
                // The snapshot is taken only after the comparison, so the next visit compares
                // against this exit.
                this.welcomeNextCheckedSetupDevice = this.welcomeControl.CheckedSetupDevice();
                this.welcomeNextViewDevice = this.CurrentDevice;
                ShowUserNameSetting();
            };
        }
        private void ShowUserNameSetting()
        {
            DrawProgressImg(1);
            LabelTitleText = Glossary.GetString(Glossary.ID.STRID_START_SETUP_WIZARD_MAIN_USER_NAME_DM);
            // Back leads to the welcome page only when the wizard started there; otherwise this is
            // the first page and Back is cleared.
            if (IsStarting)
            {
                SetNeutralButton();
                BackAction = delegate
                {
                    this.ShowWelcome();
                };
            }
            else
            {
                SetAfterWelcomeButton();
                BackAction = null;
            }

            DisableSkipButton();

            if (this.userNameControl == null)
            {
                this.userNameControl = new UserNameControl();
                this.userNameControl.CacheOptionManager = CacheOptionManager;
                this.userNameControl.OptionFilled += new Action<bool>(EnablesNextButton);
                this.userNameControl.Initialize();
                // Device data is loaded only when the control is created, and only if the device
                // box is checked and the device type is an author-ID target. This is why the
                // welcome page's Next discards the control when the device choice changes.
                if (this.welcomeControl != null && this.welcomeControl.CheckedSetupDevice() && WizardFormDevice.IsTargetDeviceToAuthorID(this.welcomeControl.DeviceType))
                {
                    this.userNameControl.LoadDataFromDevice(this.CurrentDevice);
                }
            }
            SetMainPanel(this.userNameControl);
            // These hooks link the neighbouring pages. With Dragon installed, the page after
            // dictation method is the Dragon profile page; without it, it is the finish page, and
            // the finish page's Back returns to dictation method through BeforeSRNextPageShowed.
            BeforeDictationMethodShowed = delegate { ShowUserNameSetting(); };
            if (this.IsDNSInstalled)
            {
                AfterDictationMethodShowed = delegate { ShowDragonProfileSettings(); };
            }
            else
            {
                AfterDictationMethodShowed = delegate { ShowFinished(); };
                BeforeSRNextPageShowed = delegate { ShowDictationMethodSetting(); };
            }
            AfterSRPageShowed = delegate { ShowFinished(); };
            // Page positions used for the progress image: dictation method is page 2 and FTP/email
            // is page 3.
            this.DictationMethodPageNum = 2;
            this.FtpEmailPageNum = 3;
            // Focus is moved to the control only while Next is still disabled, meaning input is
            // still needed.
            if (!this.userNameControl.EnablesButtonNext())
            {
                this.userNameControl.Focus();
            }
            SkipAction = null;
            NextAction = delegate
            {
                // When Retain returns false, the wizard stays on this page.
                if (!this.userNameControl.Retain())
                {
                    return;
                }
                ShowDictationMethodSetting();
            };
        }

        protected override void ShowDragonProfileSettings()
        {
            DrawProgressImg(4);
            // The author ID is pushed on every visit, not only on creation, because the user-name
            // page may have been edited since the previous visit.
            if (this.DragonProfileSettingsControl == null)
            {
                this.DragonProfileSettingsControl = new DragonProfileSettingsControlDM();
                this.DragonProfileSettingsControl.SetDnsInstalled(this.IsDNSInstalled);
                this.DragonProfileSettingsControl.CacheOptionManager = CacheOptionManager;
                SetSRProfileAuthorID();
                this.DragonProfileSettingsControl.Initialize();
            }
            else
            {
                SetSRProfileAuthorID();
            }
            BeforeSRProfileSettingsShowed = delegate { ShowDictationMethodSetting(); };
            base.ShowDragonProfileSettings();
        }

        /// <summary>
        /// Chooses the author ID for the Dragon profile. When IsRegisterOption is set it takes the
        /// ID typed in the GUI; otherwise it takes the first entry of the list, or an empty string
        /// if the list is empty. It relies on userNameControl having been created, which happens on
        /// the user-name page.
        /// </summary>
        private void SetSRProfileAuthorID()
        {
            string AuthorID = string.Empty;
            if (userNameControl.IsRegisterOption)
            {
                AuthorID = userNameControl.GetAuthorIDFromGUI();
            }
            else
            {
                List<string> AuthorIDList = userNameControl.GetAuthorIDList();
                if (AuthorIDList.Count > 0)
                {
                    AuthorID = AuthorIDList[0];
                }
            }
            (this.DragonProfileSettingsControl as DragonProfileSettingsControlDM).SetAuthorID(AuthorID);
        }

        protected override void ShowDragonTemplateSettings()
        {
            // Like the profile page, the template page gets its author ID again on every visit,
            // taken from the profile control's DragonProfileAuthorID. The profile control must
            // therefore already exist.
            DrawProgressImg(4);
            if (this.DragonTemplateSettingsControl == null)
            {
                this.DragonTemplateSettingsControl = new DragonTemplateSettingsControlDmTm();
                this.DragonTemplateSettingsControl.CacheOptionManager = CacheOptionManager;
                this.DragonTemplateSettingsControl.SetAuthorID(this.DragonProfileSettingsControl.DragonProfileAuthorID);
                this.DragonTemplateSettingsControl.Initialize();
            }
            else
            {
                this.DragonTemplateSettingsControl.SetAuthorID(this.DragonProfileSettingsControl.DragonProfileAuthorID);
            }
            base.ShowDragonTemplateSettings();
            this.Refresh();
        }
        protected override void ShowFtpSetting()
        {
            // Created once, with OptionFilled wired so the page can enable or disable Next.
            if (this.FtpControl == null)
            {
                this.FtpControl = new FtpControlDm();
                this.FtpControl.CacheOptionManager = CacheOptionManager;
                this.FtpControl.OptionFilled += new Action<bool>(EnablesNextButton);
                this.FtpControl.Initialize();
            }
            base.ShowFtpSetting();
        }

        protected void ShowFinished()
        {
            // For a checked device that qualifies for the device setup wizard, the finish page is
            // skipped. Options are saved, the flags are set, and the form closes without asking
            // for confirmation. If either save step fails, the method returns silently and the
            // current page stays on screen.
            if (this.welcomeControl != null && this.welcomeControl.CheckedSetupDevice() && WizardFormDevice.IsTargetDeviceToDeviceSetupWizard(this.welcomeControl.DeviceType))
            {
                if (WriteBackAllOptions() == false)
                {
                    return;
                }
                if (OptionManager.ApplyCache() != Return.NoError)
                {
                    return;
                }
                this.IsViewDeviceSetupWizard = true;
                if (this.userNameControl != null)
                {
                    this.DeviceSetAuthorID = this.userNameControl.DeviceSetAuthorIDInfo;
                }
                this.IsNotNeedConfirmationOfClose = true;
                this.Close();
                return;
            }

            // The progress bar is hidden on the finish page, as it is on the welcome page.
            this.panelProgress.Visible = false;
            if (this.FinishedControl == null)
            {
                this.FinishedControl = new FinishedControlDm();
                this.FinishedControl.CacheOptionManager = CacheOptionManager;
                this.FinishedControl.Initialize();
            }
            SetMainPanel(this.FinishedControl);
            LabelTitleText = Glossary.GetString(Glossary.ID.STRID_START_SETUP_WIZARD_FINISH_DM);
            SetFinishedButton();
            SkipAction = null;
            BackAction = delegate
            {
                BeforeSRNextPageShowed();
            };
            // Each step must succeed before the form closes: Retain, then write-back, then
            // applying the cache. Any failure keeps the wizard open on this page.
            NextAction = delegate
            {
                if (!this.FinishedControl.Retain())
                {
                    return;
                }
                if (WriteBackAllOptions() == false)
                {
                    return;
                }
                if (OptionManager.ApplyCache() != Return.NoError)
                {
                    return;
                }
                this.IsNotNeedConfirmationOfClose = true;
                this.Close();
            };
        }

        protected override bool WriteBackAllOptions()
        {
            // The user-name control writes back before the base pages do. A null entry is skipped,
            // for example when the wizard was closed before that page was created. The first false
            // result stops the loop and is returned.
            var databaseController = new List<MainControlBase>()
            {
                this.userNameControl
            };
            foreach (MainControlBase controller in databaseController)
            {
                if (controller != null && controller.WriteBackOptions() == false)
                {
                    return false;
                }
            }
            if (base.WriteBackAllOptions() == false)
            {
                return false;
            }
            return true;
        }

        #region StartDeviceConnection
        private void StartDeviceNotify()
        {
            // The handler is subscribed before the device list is read, and notification is
            // started only after a device has been chosen from that list. With no controller, the
            // list stays empty and the welcome page shows "no device".
            DeviceController deviceControl = DeviceController.GetInstance(false);
            Device[] devices = new Device[0];
            if (deviceControl != null)
            {
                deviceControl.DeviceConnectionNotify += new DeviceController.DelegateDeviceConnectionNotify(deviceControl_DeviceConnectionNotify);
                deviceControl.GetDeviceList(out devices);
            }
            if (WizardFormDevice.IsDeviceCommunicationEnable(CurrentDevice) == false)
            {
                DeviceDisconnectionWelcomeViewing(devices);
            }
            if (deviceControl != null)
            {
                deviceControl.StartDeviceNotify();
            }
        }
        /// <summary>
        /// A null device is mapped to the MarkVoiceRecorder type so the welcome control still
        /// receives a type along with the "no device" text.
        /// </summary>
        public void ChangeCurrentDevice(Device device)
        {
            DeviceType type;
            if (device == null)
            {
                type = DeviceType.MarkVoiceRecorder;
            }
            else
            {
                WizardFormDevice.GetDeviceTypeSupportGeneral(device, out type);
            }
            ChangeCurrentDevice(device, type);
        }
        public void ChangeCurrentDevice(Device device, DeviceType type)
        {
            // CurrentDevice is updated even when no welcome control exists; only the display
            // update depends on it.
            this.CurrentDevice = device;

            if (device == null)
            {
                if (welcomeControl != null)
                {
                    welcomeControl.DeviceType = type;
                    welcomeControl.SetDeviceModelName(Glossary.GetString(Glossary.ID.STRID_INFO_NODEVICE), this.welcomeControlViewing);
                }
            }
            else
            {
                if (welcomeControl != null)
                {
                    String modelName;
                    this.CurrentDevice.GetModelName(out modelName);
                    welcomeControl.DeviceType = type;
                    welcomeControl.SetDeviceModelName(modelName, this.welcomeControlViewing);
                }
            }
        }
        private void DeviceConnectionWelcomeViewing(DeviceController.DeviceConnectEventArgs e)
        {
            // Devices that cannot communicate are ignored. The rest are handled inside an
            // AutoCriticalSection on the device, and are skipped if it reports itself not enabled.
            if (WizardFormDevice.IsDeviceCommunicationEnable(e.targetDevice) == false)
            {
                return;
            }
            using (AutoCriticalSection action = new AutoCriticalSection(e.targetDevice))
            {
                if (action.IsEnable() == false)
                {
                    return;
                }
                DeviceType type = DeviceType.DS7000;
                WizardFormDevice.GetDeviceTypeSupportGeneral(e.targetDevice, out type);
                // A device that qualifies for the device setup wizard always becomes current. Any
                // other type becomes current only if no device is current yet. For example, with a
                // non-target device current, a target device arriving replaces it, while another
                // non-target device arriving is ignored.
                if (WizardFormDevice.IsTargetDeviceToDeviceSetupWizard(type))
                {
                    ChangeCurrentDevice(e.targetDevice, type);
                }
                else
                {
                    if (this.CurrentDevice == null)
                    {
                        ChangeCurrentDevice(e.targetDevice, type);
                    }
                }
            }
        }
        private void DeviceConnectionWelcomeAfterViewing(DeviceController.DeviceConnectEventArgs e)
        {
            // Acts only while the disconnect dialog is open. A device with the same model name as
            // CurrentDevice replaces it, and the dialog is closed with OK.
            if (this.deviceDisconnectForm == null)
            {
                return;
            }
            String targetModelName = "";
            String currentModelName = "";
            if (e.targetDevice.GetModelName(out targetModelName) == DeviceOperation.ResultCode.SUCCESS &&
                this.CurrentDevice.GetModelName(out currentModelName) == DeviceOperation.ResultCode.SUCCESS)
            {
                if (currentModelName == targetModelName)
                {
                    this.CurrentDevice = e.targetDevice;

                    this.deviceDisconnectForm.DialogResult = DialogResult.OK;
                }
            }
        }
        /// <summary>
        /// Picks the first device whose type qualifies for the device setup wizard. If none
        /// qualifies, it takes the last device in the list, together with that device's type. For
        /// [X, T, Z] where only T qualifies, T is chosen; for [X, Y] with neither qualifying, Y is
        /// chosen; an empty array selects no device.
        /// </summary>
        private void DeviceDisconnectionWelcomeViewing(Device[] connectedDevices)
        {
            Device target = null;
            DeviceType type = DeviceType.MarkVoiceRecorder;

            foreach (Device device in connectedDevices)
            {
                WizardFormDevice.GetDeviceTypeSupportGeneral(device, out type);
                target = device;
                if (WizardFormDevice.IsTargetDeviceToDeviceSetupWizard(type))
                {
                    break;
                }
            }
            if (target != null)
            {
                ChangeCurrentDevice(target, type);
            }
            else
            {
                ChangeCurrentDevice((Device)null);
            }
        }
        /// <summary>
        /// The null check prevents a second dialog from opening on a repeated removal. OK means the
        /// device reconnected (set in DeviceConnectionWelcomeAfterViewing); any other result closes
        /// the wizard without confirmation.
        /// </summary>
        private void DeviceDisconnectionWelcomeAfterViewing()
        {
            if (this.deviceDisconnectForm == null)
            {
                this.deviceDisconnectForm = new DeviceDisconnectForm();
                DialogResult result = this.deviceDisconnectForm.ShowDialog(this);
                this.deviceDisconnectForm.Dispose();
                this.deviceDisconnectForm = null;
                if (result != DialogResult.OK)
                {
                    NotNeedConfirmationOfClose();
                }
            }
        }
        public void NotNeedConfirmationOfClose()
        {
            // Sets the backing field directly rather than the IsNotNeedConfirmationOfClose
            // property used elsewhere in this class.
            this.isNotNeedConfirmationOfClose = true;
            Close();
        }
        private void deviceControl_DeviceConnectionNotify(object Sender, DeviceController.DeviceConnectEventArgs e)
        {
            if (e.connectEvent == DeviceController.DeviceConnectEvent.Arrived)
            {
                if (this.welcomeControlViewing)
                {
                    DeviceConnectionWelcomeViewing(e);
                }
                else
                {
                    DeviceConnectionWelcomeAfterViewing(e);
                }
            }
            else if (e.connectEvent == DeviceController.DeviceConnectEvent.Removed)
            {
                // A removal matters only when a device is current, and the match is made by model
                // name, not by object identity.
                if (this.CurrentDevice == null)
                {
                    return;
                }

                DeviceType type = DeviceType.DS7000;
                WizardFormDevice.GetDeviceTypeSupportGeneral(e.targetDevice, out type);

                String targetModelName = "";
                String currentModelName = "";

                if (e.targetDevice.GetModelName(out targetModelName) == DeviceOperation.ResultCode.SUCCESS &&
                    this.CurrentDevice.GetModelName(out currentModelName) == DeviceOperation.ResultCode.SUCCESS)
                {
                    if (currentModelName == targetModelName)
                    {
                        DeviceController deviceControl = DeviceController.GetInstance(false);
                        Device[] devices = new Device[0];
                        if (deviceControl != null)
                        {
                            deviceControl.GetDeviceList(out devices);
                        }

                        // The replacement candidates are the remaining devices that can
                        // communicate, with the removed device excluded because it may still
                        // appear in the list.
                        List<Device> connectedDevices = new List<Device>();
                        foreach (Device device in devices)
                        {
                            if (device != e.targetDevice)
                            {
                                if (WizardFormDevice.IsDeviceCommunicationEnable(device))
                                {
                                    connectedDevices.Add(device);
                                }
                            }
                        }

                        // On the welcome page another device is picked silently; on later pages
                        // the wizard blocks on the disconnect dialog instead.
                        if (this.welcomeControlViewing)
                        {
                            DeviceDisconnectionWelcomeViewing(connectedDevices.ToArray());
                        }
                        else
                        {
                            DeviceDisconnectionWelcomeAfterViewing();
                        }
                    }
                }
            }
        }
        #endregion
        protected override void WizardForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            base.WizardForm_FormClosing(sender, e);
            // The handler is unsubscribed only when the base handler did not cancel the close, so
            // a cancelled close keeps receiving device events. Removing with a new delegate
            // instance works because delegates with the same target and method compare equal.
            if (e.Cancel == false)
            {
                DeviceController deviceControl = DeviceController.GetInstance(false);
                if (deviceControl != null)
                {
                    deviceControl.DeviceConnectionNotify -= new DeviceController.DelegateDeviceConnectionNotify(deviceControl_DeviceConnectionNotify);
                }
            }
        }
    }

}
