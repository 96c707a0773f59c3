/*
 * Runs an updater (first argument) with any further arguments quoted and joined, then relaunches
 * the executable named by the second argument. It first waits for running copies of that
 * executable, and restarts it only if the updater exits with code 0.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace UpdateUtil
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // With too few arguments or a missing file, the program ends without starting
            // anything.
            if (args.Length < 2)
            {
                return;
            }

            string update = args[0];
            string updateExe = args[1];
            string verb = "";

            for (int i = 2; i < args.Length; ++i)
            {
                verb += QuoteArgument(args[i]);
                verb += " ";
            }

            if (verb.Length > 0)
            {
                // Drops the trailing space the loop leaves after the last argument.
                verb = verb.Remove(verb.Length - 1, 1);
            }

            if (!File.Exists(update) || !File.Exists(updateExe))
            {
                return;
            }

            Process[] mutUtils = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(updateExe));
            if (mutUtils.Length > 0)
            {
                // Only the first match is waited on, for up to 60 seconds; on timeout each match
                // is asked to close its main window, with no further wait.
                if (!mutUtils[0].WaitForExit(60000))
                {
                    foreach (Process mutUtil in mutUtils)
                    {
                        mutUtil.CloseMainWindow();
                    }
                }

                foreach (Process mutUtil in mutUtils)
                {
                    mutUtil.Close();
                    mutUtil.Dispose();
                }
            }

            Process p = Process.Start(update, verb);
            p.WaitForExit();
            int exitCode = p.ExitCode;
            p.Close();
            p.Dispose();

            if (exitCode == 0)
            {
                Process.Start(updateExe);
            }
        }

        private static string QuoteArgument(string arg)
        {
            if (arg.IndexOfAny(new[] { ' ', '\t' }) < 0)
            {
                return arg;
            }

            var sb = new System.Text.StringBuilder("\"");
            int backslashes = 0;
            foreach (char c in arg)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }

                // Backslashes before a quote are doubled plus one to escape the quote; elsewhere
                // they stay literal.
                sb.Append('\\', c == '"' ? backslashes * 2 + 1 : backslashes);
                sb.Append(c);
                backslashes = 0;
            }

            // Trailing backslashes are doubled so the closing quote stays unescaped: a b\ becomes
            // "a b\\".
            sb.Append('\\', backslashes * 2).Append('"');
            return sb.ToString();
        }
    }
}
