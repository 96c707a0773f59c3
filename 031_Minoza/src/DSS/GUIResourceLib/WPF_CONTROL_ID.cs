namespace DSS.GUIResourceLib
{
    /// <summary>
    /// Text ids of the common dialog buttons.
    /// </summary>
    public enum WPF_CONTROL_ID
    {
        COMMON_COMMON_BTN_OK_ID = 945000,
        COMMON_COMMON_BTN_CANCEL_ID = 945001,
    }
}
