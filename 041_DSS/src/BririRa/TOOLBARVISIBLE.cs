namespace BririRa
{
    /// <summary>
    /// The shown flag of a toolbar button in the window settings.
    /// </summary>
    public enum TOOLBARVISIBLE : uint
    {
        Visible = 1,
    }
}
