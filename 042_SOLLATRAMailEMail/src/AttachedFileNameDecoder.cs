/*
 * Recovers an attachment's file name from a Content-Disposition style parameter string.
 * DecodeAttachFileName tries the RFC 2231 form (filename*=charset''percent-encoded text) first and
 * falls back to the RFC 2047 encoded-word form (filename="=?charset?B or Q?...?=") only when the
 * first gives nothing. Both paths turn the encoded text into bytes and decode them with the
 * charset named in the parameter. GetBytesFromQuotedPrintableString is also used by
 * SOLLATRAMailMimeApi.DecodeHeaderStr for Q-encoded header text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace SOLLATRA.Mail.EMail
{
    internal static class AttachedFileNameDecoder
    {
        internal static string DecodeAttachFileName(string param)
        {
            // An empty result here means the RFC 2231 pattern did not match, so the encoded-word
            // form is tried next.
            var filename = DecodeRFC2231(param);
            if (string.IsNullOrEmpty(filename))
            {
                filename = DecodeMIME(param);
            }
            return filename;
        }

        /// <summary>
        /// MIME形式の添付ファイル名をデコード
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        private static string DecodeMIME(string param)
        {
            // Putting a line break after each "?= " lets the loop handle one encoded word per
            // segment; splitting on '\n' leaves a '\r' at the end of every segment but the last.
            string orgWithLineSepExceptTail = param.Replace("?= ", "?=\r\n");
            var result = orgWithLineSepExceptTail.Split('\n');
            var sb = new StringBuilder();
            if (!result[0].StartsWith("filename="))
            {
                return string.Empty;
            }
            result[0] = result[0].Replace("filename=", "");
            for (int i = 0; i < result.Length; ++i)
            {
                var orgeachpart = result[i];
                // Only the first encoded word in a segment is decoded, and only its decoded text
                // is appended, so other text in that segment is dropped. Example: the segment
                // "=?UTF-8?B?QUJD?=" wrapped in double quotes yields ABC without the quotes.
                var match = Regex.Match(orgeachpart, @"=\?(?<charset>.*?)\?(?<encoding>[qQbB])\?(?<value>.*?)\?=");
                if (match.Success)
                {
                    var charset = match.Groups["charset"].Value;
                    var encoding = match.Groups["encoding"].Value.ToUpper();
                    var value = match.Groups["value"].Value;
                    byte[] result2;
                    if (encoding.ToLower().Equals("b"))
                    {
                        result2 = Convert.FromBase64String(value);
                    }
                    else
                    {
                        result2 = GetBytesFromQuotedPrintableString(value);
                    }
                    sb.Append(System.Text.Encoding.GetEncoding(charset).GetString(result2));
                }
                else
                {
                    sb.Append(orgeachpart);
                }
            }
            return sb.ToString().Replace("\"", "");
        }

        /// <summary>
        /// RFC2231形式の添付ファイル名をデコード
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        private static string DecodeRFC2231(string param)
        {
            // Splitting on filename* separates the sections of a continued value; when the
            // parameter starts with filename*, the first piece is the text after it, such as
            // 0*=UTF-8''abc; followed by a space.
            string[] strResultFile = param.Split(new string[] { "filename*" }, StringSplitOptions.RemoveEmptyEntries);

            if(strResultFile.Length == 0)
            {
                return string.Empty;
            }
            // The first piece needs =, a charset ended by one or more apostrophes, and a value
            // followed by an optional semicolon and one white-space character at the very end.
            // Example: =UTF-8''a%20b plus a trailing space gives charset UTF-8 and value a%20b.
            string pattern = @"([0-9]|)(\*|)=(?<charset>.*?)'*'(?<value>.*?)(;|)\s$";
            Match match = Regex.Match(strResultFile[0], pattern);
            if (!match.Success)
            {
                return string.Empty;
            }
            string charset = match.Groups["charset"].Value;
            string value = match.Groups["value"].Value;
            for (int i = 1; i < strResultFile.Length; ++i)
            {
                // Each of the first three groups takes at least one character, so for the trimmed
                // piece 1*=def; they take 1, * and =, and def is appended to the value; pieces
                // that do not match are skipped.
                string pattern1 = @"(?<number>.[1-9]?)(?<asta>.\*?)(?<eq>.=?)(?<value>.*?)(;|)$";
                match = Regex.Match(strResultFile[i].Trim(), pattern1);
                if (match.Success)
                {
                    string addvalue = match.Groups["value"].Value;
                    value += addvalue;
                }
            }
            // Text before the first % is copied as is; every later piece starts with two hex
            // digits forming one byte, and its remaining characters are stored as the low byte of
            // each char. Example: a%20b gives the bytes a, 0x20, b, decoded as "a b".
            string[] uriBin = value.Split('%');
            List<byte> buff = new List<byte>();
            for (int i = 0; i < uriBin.Length; ++i)
            {
                string valueX = uriBin[i];
                if (!string.IsNullOrEmpty(valueX))
                {
                    string charstring = i == 0 ? string.Empty : valueX.Substring(0, 2);
                    if (i > 0)
                    {
                        buff.Add(Convert.ToByte(charstring, 16));
                    }
                    string Source = string.Empty;
                    if (valueX.Length > charstring.Length)
                    {
                        Source = valueX.Substring(charstring.Length, valueX.Length - charstring.Length);
                        for (int j = 0; j < Source.Length; ++j)
                        {
                            char c = Source[j];
                            buff.Add((byte)c);
                        }
                    }
                }
            }

            return Encoding.GetEncoding(charset).GetString(buff.ToArray());
        }

        /// <summary>
        /// Quoted-Printableの文字列から byte配列 を返す
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        internal static byte[] GetBytesFromQuotedPrintableString(string param)
        {
            // Line breaks are first made a lone \r so the soft line break "=\r " (equals sign,
            // line break, space) can be removed with one replace.
            string orgAdjLineSepCode = param.Replace("\r\n", "\r").Replace("\n", "\r").Replace("=\r ", "") ;

            // Tokens are a lone =, a pair of hex digits, or any other single character; after an =
            // the next token is read as one hex byte. Example: a=3Db yields a, 0x3D, b. A hex pair
            // without a leading = is copied character by character.
            string regexPattern = @"=|[0-9A-Fa-f]{2}|.";
            var regex = new System.Text.RegularExpressions.Regex(regexPattern);
            var match = regex.Match(orgAdjLineSepCode);
            List<byte> buff = new List<byte>();
            if (match.Success)
            {
                while (match.Success)
                {
                    if (match.Value == "=")
                    {
                        match = match.NextMatch();
                        buff.Add(Convert.ToByte(match.Value, 16));
                    }
                    else
                    {
                        string aryUTF8 = match.Value;
                        for (int i = 0; i < aryUTF8.Length; ++i)
                        {
                            char c = aryUTF8[i];
                            buff.Add((byte)c);
                        }
                    }
                    match = match.NextMatch();
                }
            }
            return buff.ToArray();
        }
    }
}
