using System;
using DSS.App.DORVETROExpress;
using Microsoft.Win32;
using Tests.Helpers;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 058 DORVETRO Express (bin/DORVETROExpress.exe): its result is its exit code. From its start it
    /// checks its licence through the trial licence library, whose stand-in refuses every key.
    /// </summary>
    [Collection("Registry")]
    public class ExpressTests
    {
        static readonly Type Program = typeof(MainWindow).Assembly.GetType("DSS.App.DORVETROExpress.Program");

        [Fact]
        public void StartEndsNotLicensedWithItsMessage()
        {
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Minoza\ODMSR7", false);
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Minoza\DORVETROExpress2", false);
            try
            {
                var shown = MessageBoxes.Run(() => MessageBoxes.RunMain(Program));

                Assert.Equal((int)EXITCODE.EXITCODE_NOT_LICENSED, Environment.ExitCode);
                Assert.Equal("DORVETRO Express: DORVETRO Express is not licensed on this computer.", Assert.Single(shown));
            }
            finally
            {
                Environment.ExitCode = 0;
            }
        }
    }
}
