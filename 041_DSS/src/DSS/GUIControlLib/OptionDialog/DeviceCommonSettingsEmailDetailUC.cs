/*
 * Holds the per-author mail settings read from the device, keyed by author number, and keeps those
 * numbers and each author's active profile number in step with edits to the author and mail
 * profile lists. Renumbering goes through ChangeAuthorNumbers, which rebuilds the dictionary;
 * profile changes go through ForEachAuthorMail, which edits entries in place. Both record whether
 * anything changed and redraw the list, and both do nothing until LoadDataFromDevice has read the
 * setting. Writing happens only after a change, and a failed write leaves the change pending.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DSS.DeviceOperation;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.OptionDialog
{
    using ResultCode = DSS.DeviceOperation.ResultCode;
    using UpdateOption = DSS.DeviceOperation.UpdateOption;

    /// <summary>
    /// 共通設定の E-mail の詳細UC（DS-9500）：デバイスの作成者ごとのメールの設定（宛先と使う
    /// プロファイル）を表示し、作成者リストとメールプロファイルの変更を反映して、デバイスに書き込む。
    /// </summary>
    public class DeviceCommonSettingsEmailDetailUC : SettingDetailUC, ILoadableFromDevice
    {
        /// <summary>
        /// Three columns: author number, active profile number or blank for Def, and the mail
        /// addresses joined with "; ".
        /// </summary>
        private ListView lvwAuthorMail;
        /// <summary>デバイスから読んだメールの設定（読む前は null）</summary>
        private BasicEmail basicEmail;
        /// <summary>読んだ後に変更したか</summary>
        private bool changed;

        public DeviceCommonSettingsEmailDetailUC()
        {
            lvwAuthorMail = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            lvwAuthorMail.Columns.Add(Glossary.GetString(1613), 120);
            lvwAuthorMail.Columns.Add(Glossary.GetString(2666), 120);
            lvwAuthorMail.Columns.Add(Glossary.GetString(2679), 240);
            Controls.Add(lvwAuthorMail);
        }

        /// <summary>作成者 ID が変わった（作成者は番号で持つので、変わる設定はない）</summary>
        public void SetModifyAuthorID(string oldAuthorID, string newAuthorID)
        {
            // Only redraws the list; nothing is marked as changed.
            ShowAuthorMails();
        }

        /// <summary>作成者が加わった：一覧の最後の作成者として、宛先もプロファイルもない設定を持つ</summary>
        public void SetAddAuthorID(string authorID)
        {
            if (basicEmail == null)
            {
                return;
            }
            // The new author gets one past the highest key, not the count, so gaps are kept: keys
            // 0, 1 and 3 give 4, and an empty dictionary gives 0.
            ushort next = basicEmail.authorMailList.Count == 0 ? (ushort)0 : (ushort)(basicEmail.authorMailList.Keys.Max() + 1);
            basicEmail.authorMailList[next] = new AuthorMailList();
            changed = true;
            ShowAuthorMails();
        }

        /// <summary>一覧の selectIndex の作成者が削除された：その設定をなくし、後ろの作成者を一つ前に</summary>
        public void SetProfileListRemove(int selectIndex, ArrayList authorIDList)
        {
            // A result of -1 drops the removed author. Example with selectIndex 1 and keys 0, 1,
            // 2: 0 stays, 1 is dropped, 2 becomes 1.
            ChangeAuthorNumbers(no => no == selectIndex ? -1 : no > selectIndex ? no - 1 : no);
        }

        /// <summary>作成者が一つ上か下に移った：二人の設定を入れ替える</summary>
        public void SetProfileListUpDown(string selectItem, int selectIndex, string switchItem, int switchIndex)
        {
            // Only the two indexes matter; their entries trade keys and all others keep theirs.
            ChangeAuthorNumbers(no => no == selectIndex ? switchIndex : no == switchIndex ? selectIndex : no);
        }

        /// <summary>メールプロファイルが削除された：使っていた作成者はプロファイルなしに、後ろのプロファイルの番号は一つ前に</summary>
        public void SetMailProfileRemove(int removeProfileNo)
        {
            ForEachAuthorMail((no, mail) =>
            {
                // Def is tested first so an author without a profile is never matched or shifted.
                // Example with removeProfileNo 2: profile 1 stays, 2 becomes Def, 3 becomes 2.
                if (mail.activeMailProfileNo == (ushort)BasicEmail.AuthorProfile.Def || mail.activeMailProfileNo < removeProfileNo)
                {
                    return false;
                }
                mail.activeMailProfileNo = mail.activeMailProfileNo == removeProfileNo ? (ushort)BasicEmail.AuthorProfile.Def : (ushort)(mail.activeMailProfileNo - 1);
                return true;
            });
        }

        /// <summary>メールプロファイルの作成者が変わった：前の作成者はそのプロファイルを使わなくなる</summary>
        public void SetMailProfileAuthorModify(int mailProfileNo, int oldAuthorNo, int newAuthorNo)
        {
            ForEachAuthorMail((no, mail) =>
            {
                // Each author takes at most one branch. The old author loses the profile only if
                // it was its active one; the new author gets it only if it had no profile.
                if (no == oldAuthorNo && mail.activeMailProfileNo == mailProfileNo)
                {
                    mail.activeMailProfileNo = (ushort)BasicEmail.AuthorProfile.Def;
                    return true;
                }
                if (no == newAuthorNo && mail.activeMailProfileNo == (ushort)BasicEmail.AuthorProfile.Def)
                {
                    mail.activeMailProfileNo = (ushort)mailProfileNo;
                    return true;
                }
                return false;
            });
        }

        /// <summary>プロファイルを使っていない作成者に、その作成者の最初のメールプロファイルを使わせる</summary>
        public void SetMailProfileDefaultProfile(List<ProfileList> mailProfileList)
        {
            ForEachAuthorMail((no, mail) =>
            {
                if (mail.activeMailProfileNo != (ushort)BasicEmail.AuthorProfile.Def)
                {
                    return false;
                }
                // The profile's position in mailProfileList is used as its number, taking the
                // first one owned by this author; -1 when it owns none leaves the author at Def.
                int profileNo = mailProfileList.FindIndex(profile => profile.profileListAuthorId == no);
                if (profileNo < 0)
                {
                    return false;
                }
                mail.activeMailProfileNo = (ushort)profileNo;
                return true;
            });
        }

        /// <summary>作成者を無効にした：有効な作成者の中の num 番目の作成者はプロファイルを使わない</summary>
        public void SetCheckProfileData(ushort num, string authorID, bool isChecked)
        {
            ForEachAuthorMail((no, mail) =>
            {
                // Checking changes nothing here; only unchecking clears author num's profile, and
                // an author already at Def is not counted as a change.
                if (isChecked || no != num || mail.activeMailProfileNo == (ushort)BasicEmail.AuthorProfile.Def)
                {
                    return false;
                }
                mail.activeMailProfileNo = (ushort)BasicEmail.AuthorProfile.Def;
                return true;
            });
        }

        /// <summary>デバイスのメールの設定を読み込んで表示する</summary>
        public void LoadDataFromDevice(Device targetDevice)
        {
            // The storage lock is held only for the read. If it is not obtained or the read fails,
            // the previous setting, changed flag and list stay as they were.
            using (AutoCriticalSection cs = new AutoCriticalSection(targetDevice, DeviceObjectKind.Storage))
            {
                BasicEmail setting;
                if (cs.IsEnable() && targetDevice.storageDev.odiDev.systemInfo.system3Info.GetBasicEmailSetting(out setting) == ResultCode.SUCCESS)
                {
                    basicEmail = setting;
                    changed = false;
                    ShowAuthorMails();
                }
            }
        }

        /// <summary>変更したメールの設定をデバイスに書き込む（変更がなければ NoUpdate）</summary>
        public DeviceSettingResult.DeviceUpdateResult[] UpdateDataToDevice(Device targetDevice, UpdateOption option)
        {
            // Nothing loaded or nothing changed gives no write and a NoUpdate result.
            if (basicEmail == null || !changed)
            {
                return DeviceDirectrecCustomizeDetailUC.NoUpdate();
            }
            return WriteToDevice(targetDevice, option);
        }

        /// <summary>作成者ごとの設定をなくしてデバイスに書き込む</summary>
        public DeviceSettingResult.DeviceUpdateResult[] ResetData(Device targetDevice, UpdateOption option)
        {
            // The new empty setting replaces the loaded one and is shown even when targetDevice is
            // null; in that case nothing is written.
            basicEmail = new BasicEmail();
            ShowAuthorMails();
            return targetDevice == null ? DeviceDirectrecCustomizeDetailUC.NoUpdate() : WriteToDevice(targetDevice, option);
        }

        private DeviceSettingResult.DeviceUpdateResult[] WriteToDevice(Device targetDevice, UpdateOption option)
        {
            // ERROR_NOINIT remains when the lock is not obtained; any result other than SUCCESS is
            // reported as LockFail.
            ResultCode result = ResultCode.ERROR_NOINIT;
            using (AutoCriticalSection cs = new AutoCriticalSection(targetDevice, DeviceObjectKind.Storage))
            {
                if (cs.IsEnable())
                {
                    result = targetDevice.storageDev.odiDev.systemInfo.system3Info.SetBasicEmailSetting(basicEmail, option);
                }
            }
            // A failed write keeps changed true, so the next UpdateDataToDevice tries again.
            changed = result != ResultCode.SUCCESS;
            return new[] { new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(2679),
                result == ResultCode.SUCCESS ? DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success : DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail) };
        }

        /// <summary>作成者の番号を付け替える（-1 はその作成者の設定をなくす）</summary>
        private void ChangeAuthorNumbers(System.Func<int, int> newNumber)
        {
            if (basicEmail == null)
            {
                return;
            }
            // Entries go into a new dictionary so that swapping two numbers cannot overwrite an
            // entry still to be read. changed is set whenever any key moves or is dropped.
            Dictionary<ushort, AuthorMailList> renumbered = new Dictionary<ushort, AuthorMailList>();
            foreach (KeyValuePair<ushort, AuthorMailList> entry in basicEmail.authorMailList)
            {
                int no = newNumber(entry.Key);
                changed |= no != entry.Key;
                if (no >= 0)
                {
                    renumbered[(ushort)no] = entry.Value;
                }
            }
            basicEmail.authorMailList = renumbered;
            ShowAuthorMails();
        }

        /// <summary>各作成者の設定に変更を加え（変えたら true）、一覧を表示し直す</summary>
        private void ForEachAuthorMail(System.Func<ushort, AuthorMailList, bool> change)
        {
            if (basicEmail == null)
            {
                return;
            }
            // Callbacks change only fields of the values, never keys, so the dictionary is not
            // modified while it is enumerated.
            foreach (KeyValuePair<ushort, AuthorMailList> entry in basicEmail.authorMailList)
            {
                changed |= change(entry.Key, entry.Value);
            }
            ShowAuthorMails();
        }

        private void ShowAuthorMails()
        {
            lvwAuthorMail.Items.Clear();
            if (basicEmail == null)
            {
                return;
            }
            // Dictionary enumeration order is not defined, so rows are sorted by author number.
            foreach (KeyValuePair<ushort, AuthorMailList> entry in basicEmail.authorMailList.OrderBy(e => e.Key))
            {
                ListViewItem item = lvwAuthorMail.Items.Add(entry.Key.ToString());
                item.SubItems.Add(entry.Value.activeMailProfileNo == (ushort)BasicEmail.AuthorProfile.Def ? "" : entry.Value.activeMailProfileNo.ToString());
                item.SubItems.Add(string.Join("; ", entry.Value.MailAddress.ToArray()));
            }
        }
    }
}
