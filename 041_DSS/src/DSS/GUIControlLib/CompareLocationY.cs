using System.Collections.Generic;
using System.Windows.Forms;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// Orders the editor windows' toolbars top-down as they were placed (by Y, then by X), so they
    /// are put back into their panel row by row.
    /// </summary>
    public class CompareLocationY : IComparer<Control>
    {
        public int Compare(Control x, Control y)
        {
            int result = x.Location.Y.CompareTo(y.Location.Y);
            return (result != 0) ? result : x.Location.X.CompareTo(y.Location.X);
        }
    }
}
