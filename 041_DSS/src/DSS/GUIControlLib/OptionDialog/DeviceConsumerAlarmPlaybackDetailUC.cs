using System.Drawing.Imaging;
using System.Windows.Forms;

using DSS.GUIResourceLib;
using DSS.DeviceOperation;
using OptionManagement;


namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// Consumerのアラーム再生設定画面
    /// </summary>
    public partial class DeviceConsumerAlarmPlaybackDetailUC : SettingDetailUC
    {

    }
}
