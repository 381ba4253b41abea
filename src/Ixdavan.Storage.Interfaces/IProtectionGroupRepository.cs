using System.Collections.Generic;
using Ixdavan.Zalrolin.Common.Protection;

namespace Ixdavan.Storage.Interfaces
{
    /// <summary>
    /// The stored settings of the site's VPGs.
    /// </summary>
    public interface IProtectionGroupRepository
    {
        List<ProtectionGroupSettings> GetAll();

        /// <summary>
        /// Adds the settings or replaces those stored for the same VPG.
        /// </summary>
        void Save(ProtectionGroupSettings settings);

        void Delete(ProtectionGroupIdentifier identifier);
    }
}
