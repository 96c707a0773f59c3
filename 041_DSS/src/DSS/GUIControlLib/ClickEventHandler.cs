using System;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// Handler of a menu's click notification
    /// </summary>
    public delegate void ClickEventHandler(object sender, EventArgs e);
}
