namespace DSS.GUIResourceLib
{
    /// <summary>
    /// Text ids of the copy and move messages.
    /// </summary>
    public enum GUIDictionary
    {
        DCmRS_CopingFile = 931000,
        DCmRS_MovingFile = 931001,
        DCmRS_Error_IllegalPassword = 931002,
        MDCm_Title = 931003,
    }
}
