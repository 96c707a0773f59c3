namespace DNSTools
{
    /// <summary>
    /// Structured storage an edit session is serialized into.
    /// </summary>
    public interface IStorage
    {
    }
}
