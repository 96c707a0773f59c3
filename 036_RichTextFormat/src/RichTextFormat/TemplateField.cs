namespace RichTextFormat
{
    /// <summary>
    /// A placeholder of a template, such as [AUTHOR_ID], and the text that replaces it.
    /// </summary>
    public class TemplateField
    {
        private string _strLabel;
        private string _strValue;

        public TemplateField(string strLabel, string strValue)
        {
            _strLabel = strLabel;
            _strValue = strValue;
        }

        public string Label
        {
            get
            {
                return _strLabel;
            }
        }

        public string Value
        {
            get
            {
                return _strValue;
            }
        }
    }
}
