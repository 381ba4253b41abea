/*
 * A named list type for tags that adds no members of its own.
 */
using System.Collections.Generic;

namespace Ixdavan.Platform.PublicCloud.DTO
{
    public class PublicCloudResourceTagsCollection : List<PublicCloudResourceTag>
    {
    }
}
