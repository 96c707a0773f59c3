namespace DNSTools
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The custom dictation object a background recognition run registers and unregisters;
    /// new ZalmeroDictCustom() creates the class named by CoClass.
    /// </summary>
    [ComImport, Guid("C7FD4142-4A89-45B7-B032-BAC457BED7A1"), CoClass(typeof(ZalmeroDictCustomClass))]
    public interface ZalmeroDictCustom : IZalmeroCustomDictation
    {
    }
}
