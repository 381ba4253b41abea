/*
 * Runs inside a newly created AppDomain to align its tweak configuration with the creating domain.
 * The constructor makes sure a tweaks.txt file exists in the working folder. If tweaks are not yet
 * loaded there, it loads that file and then overlays the int, long, double and string values
 * passed in from the creating domain.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.ServiceModel;
using Ixdavan.Infra;
using Ixdavan.Infra.Configuration.Tweaks.TweaksStores;
using Ixdavan.Infra.Extensions;
using Ixdavan.Infra.Log;
using Ixdavan.Zalrolin.HypervisorServices.ScvmmBasics.Helpers;

namespace Ixdavan.Zalrolin.MultiScvmmProxyInfrastracture
{
    public class ScvmmAppDomainInitializer : MarshalByRefObject
    {
        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();

        public ScvmmAppDomainInitializer(
            Dictionary<string, int> intTestTweaks,
            Dictionary<string, long> longTestTweaks,
            Dictionary<string, double> doubleTestTweaks,
            Dictionary<string, string> stringTestTweaks)
        {
            LoadTweaks(intTestTweaks, longTestTweaks, doubleTestTweaks, stringTestTweaks);
        }

        /// <summary>
        /// Returning null gives the remoting lease an unlimited lifetime, so the cross-domain
        /// reference does not expire while the domain lives.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        private static void LoadTweaks(
            Dictionary<string, int> intTestTweaks,
            Dictionary<string, long> longTestTweaks,
            Dictionary<string, double> doubleTestTweaks,
            Dictionary<string, string> stringTestTweaks)
        {
            // The relative path resolves against the current directory. An empty file is created
            // so that Load always has a file to read.
            if (!File.Exists(@"tweaks.txt"))
            {
                s_logger.Info("Tweaks.txt file not found in the local folder. Creating new");
                // ReSharper disable once AssignNullToNotNullAttribute
                File.Create(@"tweaks.txt").Close();
            }

            // set tweaks in remote appdomains of hyper-v
            if (!Tweaks.IsLoaded())
            {
                // Inside the IsLoaded guard, so a domain that already has tweaks loaded keeps them
                // and ignores the passed values. The call takes int, string, long, double, which
                // differs from the constructor's parameter order.
                Tweaks.Load(@"tweaks.txt");
                Tweaks.GetTweaksStore().InitDynamicValuesFromExistingValues(intTestTweaks, stringTestTweaks,
                    longTestTweaks, doubleTestTweaks);
            }
        }
    }
}
