/*
 * Holds the mail profile list read from the device and keeps each profile's author link in step
 * with edits made to the author list. Every edit goes through ForEachProfile, which applies a
 * per-profile change, ORs whether anything changed into the changed flag and redraws the list.
 * LoadDataFromDevice must succeed first; until then advancedMail is null and every edit is
 * ignored. UpdateDataToDevice writes only after a change, and WriteToDevice clears the flag only
 * when the device returns SUCCESS.
 */
using System.Collections;
using System.Windows.Forms;

using DSS.DeviceOperation;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.OptionDialog
{
    using ResultCode = DSS.DeviceOperation.ResultCode;
    using UpdateOption = DSS.DeviceOperation.UpdateOption;

    /// <summary>
    /// 管理者設定の E-mail の詳細UC（DS-9500）：デバイスのメールプロファイルの一覧（プロファイル名と、
    /// それを使う作成者）を表示し、作成者リストの変更（ID の変更、削除、並べ替え、有効/無効）を
    /// プロファイルの作成者に反映して、デバイスに書き込む。
    /// </summary>
    public class DeviceAdministrativeSettingsEmailDetailUC : SettingDetailUC, ILoadableFromDevice
    {
        /// <summary>作成者のないプロファイルの作成者番号</summary>
        private const ushort NoAuthor = 0xFFFF;

        /// <summary>
        /// Two columns: profile name, then the author ID, left blank for a profile whose number is
        /// NoAuthor.
        /// </summary>
        private ListView lvwProfile;
        /// <summary>デバイスから読んだメールの設定（読む前は null）</summary>
        private AdvancedMail advancedMail;
        /// <summary>読んだ後に変更したか</summary>
        private bool changed;

        public DeviceAdministrativeSettingsEmailDetailUC()
        {
            lvwProfile = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            lvwProfile.Columns.Add(Glossary.GetString(2666), 200);
            lvwProfile.Columns.Add(Glossary.GetString(1613), 200);
            Controls.Add(lvwProfile);
        }

        /// <summary>作成者 ID が変わった</summary>
        public void SetModifyAuthorID(string oldAuthorID, string newAuthorID)
        {
            // Profiles are matched by the author ID string, not by number, so every profile
            // holding the old ID takes the new one.
            ForEachProfile(profile =>
            {
                if (profile.authorId == oldAuthorID)
                {
                    profile.authorId = newAuthorID;
                    return true;
                }
                return false;
            });
        }

        /// <summary>作成者が加わった（まだどのプロファイルも使わないので、変わるプロファイルはない）</summary>
        public void SetAddAuthorID(string authorID)
        {
            // Only redraws the list; nothing is marked as changed.
            ShowProfiles();
        }

        /// <summary>作成者がプロファイルを使っているか</summary>
        public bool IsExistMailProfileAuthorID(string authorID)
        {
            // Returns false when nothing is loaded. A profile whose number is NoAuthor does not
            // count even if its authorId string still matches. The callback always returns false,
            // so this check never sets changed, though the list is still redrawn.
            bool exist = false;
            ForEachProfile(profile =>
            {
                exist |= profile.authorId == authorID && profile.profileListAuthorId != NoAuthor;
                return false;
            });
            return exist;
        }

        /// <summary>一覧の selectIndex の作成者が削除された：そのプロファイルは作成者なしに、後ろの作成者の番号は一つ前に</summary>
        public void SetProfileListRemove(int selectIndex, ArrayList authorIDList)
        {
            ForEachProfile(profile =>
            {
                // NoAuthor is tested first because 0xFFFF is above any index and would otherwise
                // be decremented. Example with selectIndex 1: author 0 stays, author 1 becomes
                // NoAuthor with its ID cleared, author 3 becomes 2.
                if (profile.profileListAuthorId == NoAuthor || profile.profileListAuthorId < selectIndex)
                {
                    return false;
                }
                if (profile.profileListAuthorId == selectIndex)
                {
                    profile.profileListAuthorId = NoAuthor;
                    profile.authorId = "";
                }
                else
                {
                    profile.profileListAuthorId--;
                }
                return true;
            });
        }

        /// <summary>作成者が一つ上に移った</summary>
        public void SetProfileListUp(string selectItem, int selectIndex, string switchItem, int switchIndex)
        {
            // Only the two indexes are used; moving up reduces to swapping the two authors'
            // numbers.
            SwapAuthors(selectIndex, switchIndex);
        }

        /// <summary>作成者が一つ下に移った</summary>
        public void SetProfileListDown(string selectItem, int selectIndex, string switchItem, int switchIndex)
        {
            // Same swap as moving up, with the indexes in the other order.
            SwapAuthors(selectIndex, switchIndex);
        }

        /// <summary>
        /// 作成者の有効/無効が変わった：無効にした作成者のプロファイルは作成者なしに、有効にした作成者の
        /// プロファイルは有効な作成者の中の番号（num）に。
        /// </summary>
        public void SetCheckProfileData(ushort num, string authorID, bool isChecked)
        {
            // Matched by ID string; checking sets the profile's number to num, unchecking sets
            // NoAuthor. Both count as a change even if the value was already the same.
            ForEachProfile(profile =>
            {
                if (profile.authorId != authorID)
                {
                    return false;
                }
                profile.profileListAuthorId = isChecked ? num : NoAuthor;
                return true;
            });
        }

        /// <summary>作成者のないプロファイルだけを、選択中の作成者のものにする</summary>
        public void SetProfileAuthorOnlyNotExistAuthor(ushort activeAuthorNo)
        {
            // Profiles that already have an author keep it; only NoAuthor profiles take
            // activeAuthorNo.
            ForEachProfile(profile =>
            {
                if (profile.profileListAuthorId != NoAuthor)
                {
                    return false;
                }
                profile.profileListAuthorId = activeAuthorNo;
                return true;
            });
        }

        /// <summary>デバイスのメールの設定を読み込んで表示する</summary>
        public void LoadDataFromDevice(Device targetDevice)
        {
            // The storage lock is held only for the read. If it is not obtained or the read fails,
            // the previous setting, changed flag and list all stay as they were.
            using (AutoCriticalSection cs = new AutoCriticalSection(targetDevice, DeviceObjectKind.Storage))
            {
                AdvancedMail setting;
                if (cs.IsEnable() && targetDevice.storageDev.odiDev.systemInfo.system3Info.GetAdvancedMail(out setting) == ResultCode.SUCCESS)
                {
                    advancedMail = setting;
                    changed = false;
                    ShowProfiles();
                }
            }
        }

        /// <summary>変更したメールの設定をデバイスに書き込む（変更がなければ NoUpdate）</summary>
        public DeviceSettingResult.DeviceUpdateResult[] UpdateDataToDevice(Device targetDevice, UpdateOption option)
        {
            // Nothing loaded or nothing changed gives no write and a NoUpdate result.
            if (advancedMail == null || !changed)
            {
                return DeviceDirectrecCustomizeDetailUC.NoUpdate();
            }
            return WriteToDevice(targetDevice, option);
        }

        /// <summary>メールプロファイルをなくしてデバイスに書き込む</summary>
        public DeviceSettingResult.DeviceUpdateResult[] ResetData(Device targetDevice, UpdateOption option)
        {
            // The new empty setting replaces the loaded one and is shown even when targetDevice is
            // null; in that case nothing is written.
            advancedMail = new AdvancedMail();
            ShowProfiles();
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
                    result = targetDevice.storageDev.odiDev.systemInfo.system3Info.SetAdvancedMail(advancedMail, option);
                }
            }
            // A failed write keeps changed true, so the next UpdateDataToDevice tries again.
            changed = result != ResultCode.SUCCESS;
            return new[] { new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(2666),
                result == ResultCode.SUCCESS ? DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success : DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail) };
        }

        /// <summary>
        /// Each profile takes at most one branch and returns, so a number moved from index1 to
        /// index2 is not moved back. Example: swapping 2 and 3 turns author 2's profiles into 3 and
        /// author 3's into 2.
        /// </summary>
        private void SwapAuthors(int index1, int index2)
        {
            ForEachProfile(profile =>
            {
                if (profile.profileListAuthorId == index1)
                {
                    profile.profileListAuthorId = (ushort)index2;
                    return true;
                }
                if (profile.profileListAuthorId == index2)
                {
                    profile.profileListAuthorId = (ushort)index1;
                    return true;
                }
                return false;
            });
        }

        /// <summary>各プロファイルに変更を加え（変えたら true）、一覧を表示し直す</summary>
        private void ForEachProfile(System.Func<ProfileList, bool> change)
        {
            // Without loaded data no callback runs and the list is not redrawn.
            if (advancedMail == null)
            {
                return;
            }
            foreach (ProfileList profile in advancedMail.profileList)
            {
                // The OR keeps changed true once any edit has reported a change.
                changed |= change(profile);
            }
            ShowProfiles();
        }

        private void ShowProfiles()
        {
            // Clearing first lets every edit redraw the whole list without duplicate rows.
            lvwProfile.Items.Clear();
            if (advancedMail == null)
            {
                return;
            }
            foreach (ProfileList profile in advancedMail.profileList)
            {
                lvwProfile.Items.Add(profile.profileName).SubItems.Add(profile.profileListAuthorId == NoAuthor ? "" : profile.authorId);
            }
        }
    }
}
