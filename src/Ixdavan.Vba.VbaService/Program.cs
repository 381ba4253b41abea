/*
 * Entry point that hands a single BackupService to the service control manager and blocks until
 * the service stops.
 */
using System.ServiceProcess;

namespace Ixdavan.Vba.VbaService
{
    internal static class Program
    {
        private static void Main()
        {
            var servicesToRun = new ServiceBase[]
            {
                new BackupService()
            };
            ServiceBase.Run(servicesToRun);
        }
    }
}
