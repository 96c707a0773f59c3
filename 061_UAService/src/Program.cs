using System.ServiceProcess;

namespace UAService
{
    static class Program
    {
        /// <summary>
        /// Runs the service; under Mono, mono-service calls this and takes the service from Run.
        /// </summary>
        static void Main()
        {
            ServiceBase.Run(new UAService());
        }
    }
}
