using System.Drawing;
using DSS.GUIResourceLib;

namespace UpdateManager {
  /// <summary>
  /// Tells that no newer software (or firmware) was found.
  /// </summary>
  public class DownloadNothingDialog : CustomNotificationDialog {
    public DownloadNothingDialog(bool isSoftware)
      : base(Glossary.GetString(isSoftware ? 900011 : 900012), SystemIcons.Information, ButtonStyle.OK) {
    }
  }
}
