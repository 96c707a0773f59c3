namespace DSS.GUIResourceLib
{
    /// <summary>
    /// Text ids; the number is the one in the name.
    /// </summary>
    public enum ResourceTextID
    {
        STR_ID_OM_DIALOG_750 = 750,
        STR_ID_OM_DIALOG_1514 = 1514,
        STR_ID_OM_DIALOG_1219 = 1219,
        STR_ID_OM_DIALOG_637 = 637,
        STR_ID_OM_DIALOG_574 = 574,
    }
}
