namespace TorlaNo
{
    using System.Collections;

    /// <summary>
    /// A list of words, as the vocabulary builder and the text analyzer hand them in and out.
    /// </summary>
    public interface IZalmeroWords : IEnumerable
    {
        int Count { get; }

        IZalmeroWord this[int Index] { get; }
    }
}
