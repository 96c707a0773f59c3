namespace Minoza.Audio.WD
{
    /// <summary>
    /// The message code a patch query starts from.
    /// </summary>
    internal enum ResponseMessageCode
    {
        Normal = 0,
    }
}
