/*
 * Keeps an in-memory map from VPG identifier to settings, which LoadFromDisk fills from the
 * repository's full list, and every query reads it under one lock. Until LoadFromDisk runs the map
 * is empty, so existence checks return false and the settings reads throw. The name, owner and
 * recovery-site reads all go through GetProtectionGroupSettings.
 */
using System.Collections.Generic;
using System.Linq;
using Ixdavan.Infra.Log;
using Ixdavan.Storage.Interfaces;
using Ixdavan.Zalrolin.Common.Protection;
using Ixdavan.Zalrolin.Common.SiteControl;

namespace Ixdavan.Zalrolin.Accessors.Vpg
{
    /// <summary>
    /// Holds the VPG settings stored on this site; LoadFromDisk reads them from the repository,
    /// and the reads answer from what it read. An unknown VPG throws KeyNotFoundException.
    /// </summary>
    public class FileStorage : IProtectionGroupStorage
    {
        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();
        private readonly IProtectionGroupRepository m_repository;
        private readonly object m_lock = new object();
        /// <summary>
        /// Each load replaces the map as a whole instead of changing it in place, so a reader sees
        /// either the old map or the new one.
        /// </summary>
        private Dictionary<ProtectionGroupIdentifier, ProtectionGroupSettings> m_settings = new Dictionary<ProtectionGroupIdentifier, ProtectionGroupSettings>();

        public FileStorage(IProtectionGroupRepository repository)
        {
            m_repository = repository;
        }

        public void LoadFromDisk()
        {
            // The new map is built outside the lock, so readers are not held up during the
            // repository read. ToDictionary throws on two items with the same identifier, which
            // leaves the old map in place.
            var settings = m_repository.GetAll().ToDictionary(item => item.Identifier);
            lock (m_lock)
            {
                m_settings = settings;
            }

            s_logger.Info("loaded {0} protection groups", settings.Count);
        }

        public bool IsProtectionGroupExists(ProtectionGroupIdentifier identifier)
        {
            lock (m_lock)
            {
                return m_settings.ContainsKey(identifier);
            }
        }

        public IEnumerable<ProtectionGroupIdentifier> GetAllProtectionGroupIdentifiers()
        {
            lock (m_lock)
            {
                return m_settings.Keys.ToList();
            }
        }

        public bool IsRecoveryProtectionGroup(ProtectionGroupIdentifier identifier)
        {
            return GetProtectionGroupSettings(identifier).IsRecoverySite;
        }

        public ProtectionGroupSettings GetProtectionGroupSettings(ProtectionGroupIdentifier identifier)
        {
            lock (m_lock)
            {
                return m_settings[identifier];
            }
        }

        public string GetProtectionGroupName(ProtectionGroupIdentifier identifier)
        {
            return GetProtectionGroupSettings(identifier).Name;
        }

        public OwnersIdentifier GetProtectionGroupOwnersIdentifier(ProtectionGroupIdentifier identifier)
        {
            return GetProtectionGroupSettings(identifier).OwnersIdentifier;
        }
    }
}
