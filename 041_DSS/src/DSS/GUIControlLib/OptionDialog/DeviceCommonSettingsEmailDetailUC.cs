using System.Collections;
using System.Collections.Generic;
using DSS.DeviceOperation;

namespace DSS.GUIControlLib.OptionDialog
{
    public class DeviceCommonSettingsEmailDetailUC : SettingDetailUC, ILoadableFromDevice
    {
        public void SetModifyAuthorID(string oldAuthorID, string newAuthorID) { }
        public void SetAddAuthorID(string authorID) { }
        public void SetProfileListRemove(int selectIndex, ArrayList authorIDList) { }
        public void SetProfileListUpDown(string selectItem, int selectIndex, string switchItem, int switchIndex) { }
        public void SetMailProfileRemove(int removeProfileNo) { }
        public void SetMailProfileAuthorModify(int mailProfileNo, int oldAuthorNo, int newAuthorNo) { }
        public void SetMailProfileDefaultProfile(List<ProfileList> mailProfileList) { }
        public void LoadDataFromDevice(Device targetDevice) { }
    }
}
