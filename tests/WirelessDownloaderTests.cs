/*
 * Runs the downloader's tray program in-process and drives its menu. WithTrayMenu builds the main
 * object on an STA thread. Menu items open modal dialogs that block the click, so a timer on the
 * same thread finds each opened form, passes it to the test's handler and closes it. Most tests
 * run in their own application domain through InOwnDomain and pass their findings back by setting
 * the "result" data slot, whose value the caller casts and asserts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DSS.WCSCommunicator;
using Microsoft.Win32;
using Minoza.Audio.WCSCore.Common;
using Minoza.Audio.WCSCore.Util;
using Minoza.Audio.WD;
using Tests.Helpers;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 029_MinozaAudioWD (Wireless Downloader): starts the WCS core, exits on the exit message, and its
    /// tray menu: settings dialog, automatic start, version dialog.
    /// </summary>
    [Collection("WirelessDownloader")]
    public class WirelessDownloaderTests
    {
        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Builds the tray program's main object on an STA thread as Main does (which starts the
        /// core), clicks menu items, lets onDialog handle each dialog they open, then clicks Exit.
        /// </summary>
        static void WithTrayMenu(Action<Func<string, ToolStripMenuItem>> clicks, Action<Form> onDialog)
        {
            Exception failure = null;
            Thread thread = new Thread(() =>
            {
                // A Windows Forms timer ticks on this thread's message loop, which keeps pumping
                // inside a modal dialog, so it can reach a dialog while PerformClick is still
                // blocked.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
                timer.Tick += (sender, e) =>
                {
                    // Only the first open form is handled per tick; the break leaves the loop
                    // before Close can change the collection being enumerated.
                    foreach (Form form in Application.OpenForms)
                    {
                        // The timer is paused while the handler runs, so a handler that pumps
                        // messages is not entered again for the same form.
                        timer.Stop();
                        try
                        {
                            onDialog(form);
                        }
                        finally
                        {
                            // Closing the form and restarting the timer happen in finally, so even
                            // a failing handler lets the blocked click return.
                            form.Close();
                            timer.Start();
                        }
                        break;
                    }
                };
                try
                {
                    timer.Start();
                    WDMain main = new WDMain();
                    clicks(name => Field<ToolStripMenuItem>(main, name));
                    // Exit is clicked last, so the core stops before the thread ends.
                    Field<ToolStripMenuItem>(main, "exitResidentcontext").PerformClick();
                }
                catch (Exception e)
                {
                    // Kept and rethrown on the calling thread, where it fails the test; an
                    // exception left on this worker thread would not show up as a test failure.
                    failure = e;
                }
                timer.Stop();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (failure != null)
            {
                throw new Exception("Wireless Downloader failed", failure);
            }
        }

        [Fact]
        public void StartsTheCoreThatAnswersGetWCSStatusAndExitsOnTheExitMessage()
        {
            // Starts as ERROR_INTERNAL, so the assertion fails if the action never ran.
            WCSResult whileRunning = WCSResult.ERROR_INTERNAL;
            WirelessDownloaderHost.Run(() => whileRunning = WirelessDownloaderHost.GetWCSStatus());

            Assert.Equal(WCSResult.SUCCESS, whileRunning);
            // Once Run has returned the core is gone, so the status call finds nothing listening.
            Assert.Equal(WCSResult.ERROR_CONNECTION, WirelessDownloaderHost.GetWCSStatus());
        }

        [Fact]
        public void SettingsDialogWritesSettingsJsonAndReinitializesTheCore()
        {
            string settingsJson = Path2.GetMinozaDataFolderPath("ODMSR8\\WD\\Settings", true, false) + "Settings.json";
            // Deleted first, so the file's content below can only come from this dialog's OK.
            File.Delete(settingsJson);

            string[] result = (string[])WirelessDownloaderHost.InOwnDomain(() =>
            {
                string shown = null;
                WithTrayMenu(item => item("settingsToolStripMenuItem").PerformClick(), dialog =>
                {
                    shown = dialog.GetType().Name;
                    Field<CheckBox>(dialog, "EnableBackupCheckBox").Checked = true;
                    Field<CheckBox>(dialog, "EnableAutoPurgeCheckBox").Checked = true;
                    Field<NumericUpDown>(dialog, "AutoPurgeDaysNumericUpDown").Value = 12;
                    Field<Button>(dialog, "OkButton").PerformClick();
                });
                // BackupDays and EnableAutoPurge are read from the live SettingsManager, which
                // shows the running core took the new values.
                AppDomain.CurrentDomain.SetData("result", new[] { shown, SettingsManager.Instance.BackupDays + " " + SettingsManager.Instance.EnableAutoPurge });
            });

            Assert.Equal("WDSettingsDaialog", result[0]);
            string json = File.ReadAllText(settingsJson);
            Assert.Contains("\"EnableBackup\":true", json);
            Assert.Contains("\"EnableAutoPurge\":true", json);
            Assert.Contains("\"AutoPurgeDays\":12", json);
            Assert.Equal("12 True", result[1]);
        }

        [Fact]
        public void AutomaticStartMenuTogglesTheRegistryFlag()
        {
            int[] flags = (int[])WirelessDownloaderHost.InOwnDomain(() =>
            {
                int[] read = new int[3];
                WithTrayMenu(item =>
                {
                    for (int i = 0; i < 2; i++)
                    {
                        item("startupToolStripMenuItem").PerformClick();
                        // Each click flips the flag, and the value is read after each of two
                        // clicks. Starting from 0, the reads are 1 and then 0, the helper then
                        // gives 0, and flags is {1, 0, 0}.
                        read[i] = (int)Registry.CurrentUser.OpenSubKey(WirelessDownloaderHost.WDKey).GetValue("AutomaticStart");
                    }
                    read[2] = CommonMethods.IsEnableAutomaticStart() ? 1 : 0;
                }, dialog => { });
                AppDomain.CurrentDomain.SetData("result", read);
            });

            // The two reads add up to 1, so each click changed the flag, and
            // IsEnableAutomaticStart agrees with the last read.
            Assert.Equal(1 - flags[1], flags[0]);
            Assert.Equal(flags[1], flags[2]);
        }

        [Fact]
        public void VersionDialogOpens()
        {
            string shown = (string)WirelessDownloaderHost.InOwnDomain(() =>
            {
                string text = null;
                WithTrayMenu(item => item("versionInfomationToolStripMenuItem").PerformClick(),
                    dialog => text = dialog.GetType().Name + ": " + Field<Label>(dialog, "versionLabel").Text);
                AppDomain.CurrentDomain.SetData("result", text);
            });

            Assert.StartsWith("VersionInformationDialog: ", shown);
            // The label must show the product version of the running program.
            Assert.Contains(Application.ProductVersion, shown);
        }
    }
}
