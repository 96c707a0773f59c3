namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// The option dialog form under the name the DSS dialogs give it; the SOLLATRA option dialog
    /// form is the one implementation.
    /// </summary>
    public class DialogForm : SOLLATRA.GUIControlLib.OptionDialog.DialogForm
    {
    }
}
