using System.Collections;
using DSS.DeviceOperation;

namespace DSS.GUIControlLib.OptionDialog
{
    public class DeviceAdministrativeSettingsEmailDetailUC : SettingDetailUC, ILoadableFromDevice
    {
        public void SetModifyAuthorID(string oldAuthorID, string newAuthorID) { }
        public void SetAddAuthorID(string authorID) { }
        public bool IsExistMailProfileAuthorID(string authorID) { return false; }
        public void SetProfileListRemove(int selectIndex, ArrayList authorIDList) { }
        public void SetProfileListUp(string selectItem, int selectIndex, string switchItem, int switchIndex) { }
        public void SetProfileListDown(string selectItem, int selectIndex, string switchItem, int switchIndex) { }
        public void LoadDataFromDevice(Device targetDevice) { }
    }
}
