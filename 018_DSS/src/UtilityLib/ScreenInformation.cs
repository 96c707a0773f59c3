using System;
using System.Drawing;
using System.Windows.Forms;

namespace DSS.UtilityLib
{
    /// <summary>
    /// The part of the screens a window may be shown in: the working areas of all screens (without
    /// task bars). Window positions are kept as offsets from its top-left corner.
    /// </summary>
    public static class ScreenInformation
    {
        /// <summary>
        /// The bounds of the working areas of all screens together.
        /// </summary>
        public static void GetVisibleShowRectangle(ref Rectangle visibleRectangle)
        {
            Rectangle bounds = Rectangle.Empty;
            foreach (Screen screen in Screen.AllScreens)
            {
                bounds = bounds.IsEmpty ? screen.WorkingArea : Rectangle.Union(bounds, screen.WorkingArea);
            }
            visibleRectangle = bounds;
        }

        /// <summary>
        /// Moves (and if needed shrinks) a window so that it lies wholly inside the working area of
        /// the screen nearest to the requested position.
        /// </summary>
        public static void AjustVisibleShowPosition(Point requestLocation, Size requestSize, ref Point showLocation, ref Size showSize)
        {
            Rectangle area = Screen.FromPoint(requestLocation).WorkingArea;
            showSize = new Size(Math.Min(requestSize.Width, area.Width), Math.Min(requestSize.Height, area.Height));
            showLocation = new Point(
                Math.Max(area.Left, Math.Min(requestLocation.X, area.Right - showSize.Width)),
                Math.Max(area.Top, Math.Min(requestLocation.Y, area.Bottom - showSize.Height)));
        }
    }
}
