/*
 * Supplies image names as string constants in the nested ID class, so callers ask for an image by
 * a fixed member rather than a typed literal.
 */
namespace DSS.GUIResourceLib
{
    /// <summary>
    /// Names of the images of the GUI resources (Accessor.GetImage) that the folder panes ask for.
    /// </summary>
    public static class Resource
    {
        public static class ID
        {
            /// <summary>
            /// Each value spells its own member name exactly; the string value is what gets passed,
            /// so editing a value changes which image is asked for, while renaming a member does
            /// not.
            /// </summary>
            public const string DM_TM_Icon_DownArrow1_22 = "DM_TM_Icon_DownArrow1_22";
            public const string DM_TM_Icon_TB_AddFolder_22 = "DM_TM_Icon_TB_AddFolder_22";
            public const string DM_TM_Icon_TB_AutoHide_22 = "DM_TM_Icon_TB_AutoHide_22";
            public const string DM_TM_Icon_TB_FolderSettings_22 = "DM_TM_Icon_TB_FolderSettings_22";
            public const string DM_TM_Icon_TB_KeepVisible_22 = "DM_TM_Icon_TB_KeepVisible_22";
            public const string DM_TM_Icon_TB_NewFolder_22 = "DM_TM_Icon_TB_NewFolder_22";
            public const string DM_TM_Icon_TB_RemoveFolder_22 = "DM_TM_Icon_TB_RemoveFolder_22";
            public const string DM_TM_Icon_TB_RenameFolder_22 = "DM_TM_Icon_TB_RenameFolder_22";
            public const string DM_TM_Icon_UpArrow1_22 = "DM_TM_Icon_UpArrow1_22";
            /// <summary>
            /// Keep has neither the DM_TM_ prefix nor the _22 suffix of the others, but its value
            /// still equals its name.
            /// </summary>
            public const string Keep = "Keep";
        }
    }
}
