namespace Minoza.Audio.WCSCore.Plugin
{
    /// <summary>
    /// A command plug-in, exported with MEF and chosen by its "MethodName" metadata; it creates a
    /// new command for each request.
    /// </summary>
    public interface IWCSCommandPlugin
    {
        IWCSCommand CreateCommand();
    }
}
