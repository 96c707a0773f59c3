namespace Minoza.Audio.WCSCore.Plugin
{
    /// <summary>
    /// Marks a data contract that is sent or received as the JSON of a request or response.
    /// </summary>
    public interface IJSONContract
    {
    }
}
