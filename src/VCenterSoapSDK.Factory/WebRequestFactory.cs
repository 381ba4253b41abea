namespace VCenterSoapSDK.Factory
{
    /// <summary>
    /// Makes request builders bound to one server URL.
    /// </summary>
    public class WebRequestFactory
    {
        public IWebRequestBuilder GetWebRequest(string url)
        {
            return new SoapWebRequestBuilder(url);
        }
    }
}
