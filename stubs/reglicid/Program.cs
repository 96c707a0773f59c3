// Stand-in for reglicid.exe, the outside program that registers the codec licence
// (HKLM SOFTWARE\Minoza\DSSPlayerPro\Codec, value LIC100). A licence can't be granted here, so the
// stand-in always refuses: it writes nothing and exits non-zero, whatever its arguments.
namespace RegLicId
{
    static class Program
    {
        static int Main(string[] args)
        {
            System.Console.Error.WriteLine("reglicid: codec licence registration refused");
            return 1;
        }
    }
}
