namespace VCenterSoapSDK.Factory
{
    /// <summary>
    /// How request answers are read.
    /// </summary>
    public enum FormatterType
    {
        XmlFormatter
    }
}
