namespace Minoza.Audio.WCSCore.Plugin
{
    /// <summary>
    /// The metadata view of a command plug-in: MEF fills it from [ExportMetadata("MethodName", ...)].
    /// </summary>
    public interface IWCSPluginMetadata
    {
        string MethodName { get; }
    }
}
