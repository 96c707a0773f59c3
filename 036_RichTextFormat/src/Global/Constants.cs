/*
 * Shared string and character constants: placeholders, RTF control words and delimiters, IDX tag
 * and attribute names, and sentinel values.
 */
namespace Global
{
    public class Constants
    {
        //  DSS Component PlaceHolder Tags
        public const string BookmarkPlaceHolder_AudioStartPosition = "{start}";
        public const string BookmarkPlaceHolder_AudioDuration = "{duration}";

        //  RTF related Tokens
        public const string RTFToken_BookmarkStart = @"\bkmkstart";
        public const string RTFToken_BookmarkEnd = @"\bkmkend"; 
        public const string RTFToken_GroupStart = @"{";
        public const string RTFToken_GroupEnd = @"}";
        public const string RTFToken_ControlWordStart = @"\*";
        public const string RTFToken_CarriageReturn = @"\par";
        public const string RTFToken_Line = @"\line";
        public const string RTFToken_Tab = @"\tab";
            
        public const string RTFToken_FontTable = @"\fonttbl";
        public const string RTFToken_ColorTable = @"\colortbl";
        public const string RTFToken_StyleSheet = @"\stylesheet";
        public const string RTFToken_Info = @"\info";

            
        public const string RTFToken_ColorRed = @"\red";
        public const string RTFToken_ColorGreen = @"\green";
        public const string RTFToken_ColorBlue = @"\blue";


        public const char RTFChar_GroupStart = '{';
        public const char RTFChar_GroupEnd = '}';
        public const char RTFChar_Escape = '\\';


        //  IDX -DNS8- related Tokens
        public const string DNSIDX_Nospeech_Tag = "NOSPEECH";
        public const string DNSIDX_RenderSection_WordId = "WRD_Id";
        /// <summary>
        /// Vertical tab, which ApplyCharFilter replaces with DNSIDX_XmlPlaceHolderChar before the
        /// file is parsed as XML.
        /// </summary>
        public const char DNSIDX_XmlVerticalTabChar = '\x000b';
        public const char DNSIDX_XmlPlaceHolderChar = '?';
                    

        public const int EOF = -1;
        /// <summary>
        /// Returned by LocateToken when no token covers a time.
        /// </summary>
        public const int InvalidIndex = -1;
    }
}
