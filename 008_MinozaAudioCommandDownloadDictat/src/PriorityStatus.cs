/*
 * Declares a three-level priority enumeration.
 */
namespace Minoza.Audio.Command.DownloadDictation {
    /// <summary>
    /// Unknown is 0, so it is the default value.
    /// </summary>
    public enum PriorityStatus { Unknown, Normal, High }
}
