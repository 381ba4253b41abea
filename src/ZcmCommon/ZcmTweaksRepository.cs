/*
 * Declares the ZCM tweak settings and registers each one with a tweak store, keeping the returned
 * TweakRef handles as get-only properties. The constructor passes the store to
 * TweaksRepositoryBase and then registers sixteen tweaks, each with a key, a default value and a
 * label. Fifteen are integers; the proxy address is the only string.
 */
namespace ZcmCommon
{
    using Ixdavan.Infra;
    using Ixdavan.Infra.Configuration.Tweaks;

    public sealed class ZcmTweaksRepository : TweaksRepositoryBase
    {
        public TweakRef<int> ZcmCommitNumberPrintoutIntervalInMs { get; }

        public TweakRef<int> ZalrolinWatchdogIntervalInSeconds { get; }

        public TweakRef<int> ZcmSessionTimeoutMinutes { get; }

        public TweakRef<int> ZcmStaleSessionRemovalIntervalMinutes { get; }

        public TweakRef<int> ZcmDisableZalrolinAlertMonitor { get; }

        public TweakRef<int> ZcmDisableZcmZalrolinConnectionMonitor { get; }

        public TweakRef<int> ZcmDisableZcmInvalidLicenseMonitor { get; }

        public TweakRef<int> ZcmAnalyticsTimerIntervalMs { get; }

        public TweakRef<int> ZcmCallHomeSleepIntervalInSeconds { get; }

        public TweakRef<int> ZcmCallHomeEnabled { get; }

        public TweakRef<int> ZalrolinDispatchParallelismLevel { get; }
        
        public TweakRef<int> ZcmNumberOfLatestAlerts { get; }

        public TweakRef<int> ZalrolinCacheRefetchIntervalSeconds { get; }

        public TweakRef<int> ZalrolinUpdateParallelismLevel { get; }

        public TweakRef<int> MinutesToWaitForZalrolinToBeReady { get; }
        
        public TweakRef<string> ZcmWebApiClientProxyAddress { get; }

        public ZcmTweaksRepository(ITweaksStore store) : base(store)
        {
            // The default of 600000 ms equals ten minutes. The third argument repeats the property
            // name for every tweak except the proxy address, which carries a sentence instead.
            this.ZcmCommitNumberPrintoutIntervalInMs = store.RegisterTweak("t_ZcmCommitNumberPrintoutIntervalInMs", 600000, "ZcmCommitNumberPrintoutIntervalInMs");
            this.ZalrolinWatchdogIntervalInSeconds = store.RegisterTweak("t_ZalrolinWatchdogIntervalInSeconds", 10, "ZalrolinWatchdogIntervalInSeconds");
            // By their names, sessions time out after 30 minutes by default, and the stale-session
            // sweep runs every minute by default.
            this.ZcmSessionTimeoutMinutes = store.RegisterTweak("t_ZcmSessionTimeoutMinutes", 30, "ZcmSessionTimeoutMinutes");
            this.ZcmStaleSessionRemovalIntervalMinutes = store.RegisterTweak("t_ZcmStaleSessionRemovalIntervalMinutes", 1, "ZcmStaleSessionRemovalIntervalMinutes");
            // The three Disable tweaks are int-typed and default to 0, while ZcmCallHomeEnabled
            // defaults to 1.
            this.ZcmDisableZalrolinAlertMonitor = store.RegisterTweak("t_ZcmDisableZalrolinAlertMonitor", 0, "ZcmDisableZalrolinAlertMonitor");
            this.ZcmDisableZcmZalrolinConnectionMonitor = store.RegisterTweak("t_ZcmDisableZcmZalrolinConnectionMonitor", 0, "ZcmDisableZcmZalrolinConnectionMonitor");
            this.ZcmDisableZcmInvalidLicenseMonitor = store.RegisterTweak("t_ZcmDisableZcmInvalidLicenseMonitor", 0, "ZcmDisableZcmInvalidLicenseMonitor");
            // 86400000 ms here and 86400 s on the next line are both 24 hours, expressed in
            // different units.
            this.ZcmAnalyticsTimerIntervalMs = store.RegisterTweak("t_ZcmAnalyticsTimerIntervalMs", 86400000, "ZcmAnalyticsTimerIntervalMs");
            // From this line on, the keys start with a lowercase letter after t_, unlike the keys
            // above. Keys are strings, so the case written here is part of each key.
            this.ZcmCallHomeSleepIntervalInSeconds = store.RegisterTweak("t_zcmCallHomeSleepIntervalInSeconds", 86400, "ZcmCallHomeSleepIntervalInSeconds");
            this.ZcmCallHomeEnabled = store.RegisterTweak("t_zcmCallHomeEnabled", 1, "ZcmCallHomeEnabled");
            this.ZalrolinDispatchParallelismLevel = store.RegisterTweak("t_zalrolinDispatchParallelismLevel", 10, "ZalrolinDispatchParallelismLevel");
            this.ZcmNumberOfLatestAlerts = store.RegisterTweak("t_zcmNumberOfLatestAlerts", 3, "ZcmNumberOfLatestAlerts");
            this.ZalrolinCacheRefetchIntervalSeconds = store.RegisterTweak("t_zalrolinCacheRefetchIntervalSeconds", 10, "ZalrolinCacheRefetchIntervalSeconds");
            this.ZalrolinUpdateParallelismLevel = store.RegisterTweak("t_zalrolinUpdateParallelismLevel", 10, "ZalrolinUpdateParallelismLevel");
            this.MinutesToWaitForZalrolinToBeReady = store.RegisterTweak("t_minutesToWaitForZalrolinToBeReady", 20, "MinutesToWaitForZalrolinToBeReady");
            // The only string-typed tweak, with string.Empty as its default.
            this.ZcmWebApiClientProxyAddress = store.RegisterTweak("t_zcmWebApiClientProxyAddress", string.Empty, "Proxy address to be used for HTTP requests sent from the ZCM to the ZALROLIN");
        }
    }
}
