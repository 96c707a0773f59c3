namespace SOLLATRA.GUIResourceLib
{
    /// <summary>
    /// The resource accessor under the library's other name; DSS.GUIResourceLib.Accessor is the one
    /// implementation.
    /// </summary>
    public class Accessor : DSS.GUIResourceLib.Accessor
    {
        private Accessor()
        {
        }
    }
}
