using System.Drawing;
using System.Net;
using DSS.GUIResourceLib;

namespace UpdateManager {
  /// <summary>
  /// Tells that the update information could not be downloaded, and why.
  /// </summary>
  public class DownloadErrorDialog : CustomNotificationDialog {
    public DownloadErrorDialog(WebExceptionStatus webExpStatus)
      : base(string.Format(Glossary.GetString(900013), webExpStatus), SystemIcons.Error, ButtonStyle.OK) {
    }
  }
}
