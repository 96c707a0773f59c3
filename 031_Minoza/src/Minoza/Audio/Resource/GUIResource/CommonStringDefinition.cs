/*
 * Keeps text ids from 920000 to 920008, one apart in declaration order, with the four ContextMenu
 * entries together at 920004 to 920007.
 */
namespace Minoza.Audio.Resource.GUIResource
{
    /// <summary>
    /// Text ids of the wireless downloader.
    /// </summary>
    public static class CommonStringDefinition
    {
        public const int ButtonOK = 920000;
        public const int ButtonVersion = 920001;
        public const int WarningTitle = 920002;
        public const int ApplicationWarningMessage = 920003;
        public const int ContextMenuSetting = 920004;
        public const int ContextMenuStartup = 920005;
        public const int ContextMenuVersion = 920006;
        public const int ContextMenuExit = 920007;
        public const int WirelessPortNo = 920008;
    }
}
