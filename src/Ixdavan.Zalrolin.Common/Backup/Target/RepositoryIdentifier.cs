using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Backup.Target
{
    [DataContract, Serializable]
    public class RepositoryIdentifier : StringIdentifier
    {
        /// <summary>
        /// Stands for no repository where one is optional.
        /// </summary>
        public static readonly RepositoryIdentifier None = new RepositoryIdentifier(string.Empty);

        public RepositoryIdentifier(string id) : base(id)
        {
        }
    }
}
