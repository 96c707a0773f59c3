namespace DNSTools
{
    using System.Collections;

    /// <summary>
    /// A list of strings handed out by the engine (speakers in a directory, topics of a speaker,
    /// choices); callers read Count and enumerate it.
    /// </summary>
    public interface ZalmeroStrings : IEnumerable
    {
        int Count { get; }
    }
}
