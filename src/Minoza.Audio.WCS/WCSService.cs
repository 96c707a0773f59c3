using System.ServiceProcess;
using Minoza.Audio.WCS.Settings;

namespace Minoza.Audio.WCS
{
    /// <summary>
    /// The wireless communication service: runs the WCS core with the service's settings between
    /// start and stop. Pause stops the core and continue starts it again with the settings read
    /// anew; under mono-service these are the signals SIGUSR1 and SIGUSR2 that the settings tool
    /// sends around writing the settings.
    /// </summary>
    public class WCSService : ServiceBase
    {
        private WCSCore.WCSCore core;

        public WCSService()
        {
            ServiceName = "WirelessCommunicationService";
            CanPauseAndContinue = true;
        }

        protected override void OnStart(string[] args)
        {
            core = new WCSCore.WCSCore(new WCSSettings());
            core.StartService();
        }

        protected override void OnStop()
        {
            core.StopService();
            core.Dispose();
        }

        protected override void OnPause()
        {
            OnStop();
        }

        protected override void OnContinue()
        {
            OnStart(null);
        }
    }
}
