namespace DSS.GUIResourceLib.ResourcesGUICtrlLib
{
    /// <summary>
    /// The glossary under the name the control library's resources use; DSS.GUIResourceLib.Glossary
    /// is the one implementation.
    /// </summary>
    public class Glossary : DSS.GUIResourceLib.Glossary
    {
    }
}
