using System;

namespace Ixdavan.Platform.PublicCloud.Interfaces.Azure.Model
{
    /// <summary>
    /// Points at a blob in Azure storage.
    /// </summary>
    public class BlobRef
    {
        public BlobRef(Uri uri)
        {
            Uri = uri;
        }

        public Uri Uri { get; }

        public override string ToString()
        {
            return Uri?.ToString() ?? string.Empty;
        }
    }
}
