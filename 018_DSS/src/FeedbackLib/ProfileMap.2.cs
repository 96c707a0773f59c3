namespace DSS.FeedbackLib
{
    public static partial class ProfileMap
    {
        /// <summary>
        /// One map entry pairing a templated key with its XPath; type tells whether Value is a
        /// plain value or a path.
        /// </summary>
        public class AnonymizeStruct
        {
            public enum AnonymizeType
            {
                Normal = 0,
                Path = 1,
            }
            public string Key { get; set; }
            public string Value { get; set; }
            public AnonymizeType type { get; set; }
        };
    }
}
