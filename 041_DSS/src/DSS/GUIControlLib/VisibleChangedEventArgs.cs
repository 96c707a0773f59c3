/*
 * Event data holding a single settable Visible flag for visibility-change notifications.
 */
using System;

namespace DSS.GUIControlLib {
public class VisibleChangedEventArgs : System.EventArgs {
private bool visible;
public VisibleChangedEventArgs() {
}
public bool Visible {
get {
return visible;
}
set {
visible = value;
}
}
}
}
