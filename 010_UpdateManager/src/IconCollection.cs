/*
 * Builds the tray icons from bitmap resources and destroys their native handles on Dispose. The
 * constructor loads three status icons and sixteen animation frames, keeping the frames in name
 * order. Each icon is made with GetHicon and wrapped by Icon.FromHandle, which does not take
 * ownership of the handle, so Dispose frees every handle with user32's DestroyIcon.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace UpdateManager {
  public class IconCollection : IDisposable {
    [DllImport("user32.dll", CharSet = CharSet.Auto)]
    private static extern bool DestroyIcon(IntPtr handle);

    private Icon _successIcon;
    private Icon _errorIcon;
    private Icon _pauseIcon;
    private List<Icon> _animIcon = new List<Icon>();

    public Icon SuccessIcon
    {
      get { return _successIcon; }
    }

    public Icon ErrorIcon
    {
      get { return _errorIcon; }
    }

    public Icon PauseIcon
    {
      get { return _pauseIcon; }
    }

    /// <summary>
    /// Returns the live list; HiddenForm cycles through it by index, so the list order is the
    /// animation order.
    /// </summary>
    public List<Icon> AnimIcon
    {
      get { return _animIcon; }
    }

    public IconCollection() {
      _successIcon = LoadIconFromResource("DownloadCompleted");
      _errorIcon = LoadIconFromResource("DownloadError");
      _pauseIcon = LoadIconFromResource("DownloadPause");

      string[] names = { "Ani_01", "Ani_02", "Ani_03", "Ani_04", "Ani_05", "Ani_06", "Ani_07", "Ani_08", "Ani_09", 
                           "Ani_10", "Ani_11", "Ani_12", "Ani_13", "Ani_14", "Ani_15", "Ani_16" };
      foreach(string name in names) {
        _animIcon.Add(LoadIconFromResource(name));
      }
    }

    public void Dispose() {
      SafeDestroyIcon(_successIcon);
      SafeDestroyIcon(_errorIcon);
      SafeDestroyIcon(_pauseIcon);

      foreach(Icon icon in _animIcon) {
        SafeDestroyIcon(icon);
      }
    }

    /// <summary>
    /// If the resource is missing, GetObject yields null and GetHicon throws, which makes the
    /// constructor fail.
    /// </summary>
    private Icon LoadIconFromResource(string name) {
      Bitmap bitmap = (Bitmap)Properties.Resources.ResourceManager.GetObject(name, Properties.Resources.Culture);

      return Icon.FromHandle(bitmap.GetHicon());
    }

    private Icon LoadIconFromResource(string name, Color clr) {
      Bitmap bitmap = (Bitmap)Properties.Resources.ResourceManager.GetObject(name, Properties.Resources.Culture);

      bitmap.MakeTransparent(clr);

      return Icon.FromHandle(bitmap.GetHicon());
    }

    /// <summary>
    /// Skips null icons and zero handles; only the native handle is destroyed here.
    /// </summary>
    private void SafeDestroyIcon(Icon icon) {
      if (null != icon && IntPtr.Zero != icon.Handle) {
        DestroyIcon(icon.Handle);
      }
    }
  }
}
