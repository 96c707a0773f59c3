// Stand-in for regsvr32.exe, the Windows program that loads a DLL and calls its
// DllRegisterServer. There is no COM under Mono, so nothing is registered: as regsvr32 does, it
// fails (exit code 3, "LoadLibrary failed") when the DLL can't be found or is not a loadable
// image (no PE "MZ" header), fails with 1 when no DLL is named, and succeeds (0) for one that is there.
using System;
using System.IO;
using System.Text.RegularExpressions;

namespace RegSvr32
{
    static class Program
    {
        const int ExitInvalidArgument = 1;
        const int ExitLoadLibraryFailed = 3;

        static int Main(string[] args)
        {
            string dll = null;
            foreach (string arg in args)
            {
                // Switches such as /s, /u, /n, /i:cmdline; anything else names the DLL.
                if (!Regex.IsMatch(arg, @"^[/-][A-Za-z](:.*)?$"))
                {
                    dll = arg;
                }
            }
            if (dll == null)
            {
                return ExitInvalidArgument;
            }
            try
            {
                byte[] header = new byte[2];
                using (FileStream stream = File.OpenRead(dll))
                {
                    if (stream.Read(header, 0, 2) == 2 && header[0] == 'M' && header[1] == 'Z')
                    {
                        return 0;
                    }
                }
            }
            catch (Exception)
            {
            }
            Console.Error.WriteLine("regsvr32: LoadLibrary(\"{0}\") failed", dll);
            return ExitLoadLibraryFailed;
        }
    }
}
