using Ixdavan.Infra.Diagnostics.Analytics;

namespace Ixdavan.Vba.VbaAnalytics
{
    /// <summary>
    /// The backup appliance's analytics, registered with the process's analytics controller.
    /// </summary>
    public class VbaAnalyticsController
    {
        public const string AnalyticsName = "Vba";

        public static VbaAnalyticsController Instance { get; } = new VbaAnalyticsController();

        public void RegisterAnalytics()
        {
            AnalyticsController.Controller.Register(AnalyticsName);
        }
    }
}
