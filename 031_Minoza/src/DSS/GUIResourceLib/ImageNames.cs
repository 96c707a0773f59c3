namespace DSS.GUIResourceLib
{
    /// <summary>
    /// Names of the images that Accessor.GetImage gives.
    /// </summary>
    public static class ImageNames
    {
        public const string EXPRESS_APPICON_REC_32 = "Express_AppIcon_Rec_32";
    }
}
