namespace Ixdavan.Platform.PublicCloud.DTO
{
    /// <summary>
    /// A key and value put on a cloud resource (a tag, or a blob's metadata entry).
    /// </summary>
    public class PublicCloudResourceTag
    {
        public PublicCloudResourceTag(string key, string value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; }

        public string Value { get; }
    }
}
