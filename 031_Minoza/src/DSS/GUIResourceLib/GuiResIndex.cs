/*
 * Gives names to scattered text ids between 1028 and 4962, where each value is the digits of its
 * name without the leading zero, so GID02894 is 2894.
 */
namespace DSS.GUIResourceLib
{
    /// <summary>
    /// Text ids; the number is the one in the name.
    /// </summary>
    public static class GuiResIndex
    {
        /// <summary>
        /// Entries are neither in numeric order nor consecutive, so a constant's position says
        /// nothing about its value; only GID04303 to GID04305 run one after another.
        /// </summary>
        public const int GID02894 = 2894;
        public const int GID03891 = 3891;
        public const int GID02804 = 2804;
        public const int GID03347 = 3347;
        public const int GID03930 = 3930;
        public const int GID01028 = 1028;
        public const int GID02994 = 2994;
        public const int GID01038 = 1038;
        public const int GID03931 = 3931;
        public const int GID02995 = 2995;
        public const int GID03112 = 3112;
        public const int GID02784 = 2784;
        public const int GID04962 = 4962;
        public const int GID04064 = 4064;
        public const int GID04758 = 4758;
        public const int GID04303 = 4303;
        public const int GID04304 = 4304;
        public const int GID04305 = 4305;
    }
}
