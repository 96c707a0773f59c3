namespace SOLLATRA.GUIResourceLib
{
    /// <summary>
    /// The glossary under the library's other name; DSS.GUIResourceLib.Glossary is the one
    /// implementation, its static members and id tables are reached through this name too.
    /// </summary>
    public class Glossary : DSS.GUIResourceLib.Glossary
    {
    }
}
