using System;

namespace VCenterSoapSDK.Factory
{
    /// <summary>
    /// Entry point of the raw SOAP client: only the "soap" protocol with XML answers exists.
    /// </summary>
    public class SDKCommandFactory
    {
        public WebRequestFactory Create(string protocol, FormatterType formatterType)
        {
            if (!string.Equals(protocol, "soap", StringComparison.OrdinalIgnoreCase) || formatterType != FormatterType.XmlFormatter)
            {
                throw new NotSupportedException("Unsupported request kind " + protocol + "/" + formatterType);
            }

            return new WebRequestFactory();
        }
    }
}
