namespace DNSTools
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The engine control object; new ZalmeroEngineControl() creates the class named by CoClass.
    /// </summary>
    [ComImport, Guid("E366EA73-A952-44C3-A448-72553BDA9EAE"), CoClass(typeof(ZalmeroEngineControlClass))]
    public interface ZalmeroEngineControl : IZalmeroEngine
    {
    }
}
