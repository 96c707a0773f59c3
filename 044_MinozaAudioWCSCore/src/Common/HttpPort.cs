namespace Minoza.Audio.WCSCore.Common
{
    /// <summary>
    /// The HTTPS port the core listens on: a TCP port number, 1 to 65535.
    /// </summary>
    public class HttpPort : CheckedValue<int>
    {
        public override bool IsValid(int value)
        {
            return value >= 1 && value <= 65535;
        }
    }
}
