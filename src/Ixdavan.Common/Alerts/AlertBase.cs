using Ixdavan.Infra;

namespace Ixdavan.Common.Alerts
{
    /// <summary>
    /// Base of an alert named by a key of type TKey. Alerts of one key hash alike; subclasses
    /// define equality.
    /// </summary>
    public abstract class AlertBase<TKey>
    {
        public abstract TKey AlertKey { get; }

        public abstract SystemStateAlertLevel AlertLevel { get; }

        public virtual string Description { get; protected set; }

        public override int GetHashCode()
        {
            return Utils.SafeGetHashCode(AlertKey);
        }
    }
}
