using System.Text.RegularExpressions;

namespace Minoza.Audio.WCSCore.Common
{
    /// <summary>
    /// A recorder's firmware version as a request carries it: letters, digits and dots, such as
    /// "1.20"; empty when the recorder has none.
    /// </summary>
    public class FirmwareVersion : CheckedValue<string>
    {
        public override bool IsValid(string value)
        {
            return value != null && Regex.IsMatch(value, @"^[0-9A-Za-z.]*$");
        }
    }
}
