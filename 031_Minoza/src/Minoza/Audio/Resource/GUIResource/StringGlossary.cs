/*
 * Names text ids in two ranges, the 180000s and the 190000s, with each value equal to the number
 * after STR_.
 */
namespace Minoza.Audio.Resource.GUIResource
{
    /// <summary>
    /// Text ids; the number is the one in the name.
    /// </summary>
    public static class StringGlossary
    {
        /// <summary>
        /// The three 180000 entries (180002, 180014, 180022) are mixed in among the 190000 ones,
        /// and 190017 is skipped in the run from 190014 to 190020.
        /// </summary>
        public const int STR_180002 = 180002;
        public const int STR_190005 = 190005;
        public const int STR_190006 = 190006;
        public const int STR_190007 = 190007;
        public const int STR_190008 = 190008;
        public const int STR_190009 = 190009;
        public const int STR_190010 = 190010;
        public const int STR_190011 = 190011;
        public const int STR_190012 = 190012;
        public const int STR_190013 = 190013;
        public const int STR_180014 = 180014;
        public const int STR_180022 = 180022;
        public const int STR_190014 = 190014;
        public const int STR_190015 = 190015;
        public const int STR_190016 = 190016;
        public const int STR_190018 = 190018;
        public const int STR_190019 = 190019;
        public const int STR_190020 = 190020;
    }
}
