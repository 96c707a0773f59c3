/*
 * Conversion states backed by uint; the first, Unprocessing, is zero.
 */
namespace DSS.PlayerLib
{
    internal enum ApConvertState : uint
    {
        Unprocessing,
        Processing,
        Complete,
        Interruption
    }
}
