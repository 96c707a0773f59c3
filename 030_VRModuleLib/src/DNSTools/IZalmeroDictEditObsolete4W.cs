namespace DNSTools
{
    /// <summary>
    /// The edit interface between IZalmeroDictEditObsoleteW and IZalmeroDictEditW.
    /// </summary>
    public interface IZalmeroDictEditObsolete4W : IZalmeroDictEditObsoleteW
    {
    }
}
