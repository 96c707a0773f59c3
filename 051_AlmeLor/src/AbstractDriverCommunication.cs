/*
 * Base class that lets driver channels print a byte array to the console as hex, sixteen bytes per
 * row, each row led by its four-digit hex offset.
 */
namespace AlmeLor
{
    public abstract class AbstractDriverCommunication
    {
        protected static void Hexdump(byte[] hex)
        {
            for (var i = 0; i < hex.Length; i+=16)
            {
                System.Console.Write($"{i:x4}: ");
                for (var j = i; j < i+16 && j < hex.Length; j++)
                {
                    System.Console.Write($"{hex[j]:x2} ");
                }
                System.Console.WriteLine();
            }
        }
    }
}
