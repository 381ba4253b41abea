namespace ZcmCommon.VisualObject
{
    using Ixdavan.Zalrolin.Common.Zcm;

    /// <summary>
    /// Pairs a site's ZALROLIN info with its cloud resource descriptor; both are set only here and are
    /// not copied.
    /// </summary>
    public class CloudSiteInfoCache
    {
        public CloudSiteInfoCache(ZalrolinInfo zalrolinInfo, CloudResourcesDescriptor cloudResourcesDescriptor)
        {
            this.ZalrolinInfo = zalrolinInfo;
            this.CloudResourcesDescriptor = cloudResourcesDescriptor;
        }

        public ZalrolinInfo ZalrolinInfo { get; private set; }

        public CloudResourcesDescriptor CloudResourcesDescriptor { get; private set; }
    }
}
