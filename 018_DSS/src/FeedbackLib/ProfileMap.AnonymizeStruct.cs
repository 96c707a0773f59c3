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

            /// <summary>The names the map tables give the key and its XPath; KeywordNode names the
            /// child element whose text is the key.</summary>
            public string XPath { get { return this.Value; } set { this.Value = value; } }
            public string Keyword { get { return this.Key; } set { this.Key = value; } }
            public string KeywordNode { get; set; }
        };
    }
}
