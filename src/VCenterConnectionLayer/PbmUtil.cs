/*
 * Wraps a PBM connection and reads storage profiles through it. ClientConnect opens the connection
 * to the stored URL with a cookie. IsConnected and ClientDisconnect check and close it.
 * GetStorageProfiles queries profile ids, retrieves their contents and drops null entries. It
 * keeps the first profile of each name and skips names already in the given list. For every
 * profile that remains, it asks the placement solver for matching hubs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using PbmApi;
using Ixdavan.Infra.Extensions;
using Ixdavan.Infra.Log;

namespace VCenterConnectionLayer
{
    /// <summary>
    /// Pairs a profile name with the placement hubs that match it. RelatedDataStore is whatever the
    /// hub query returned and can be null.
    /// </summary>
    public class PbmProfileWitHDataStoreInfo
    {
        public PbmPlacementHub[] RelatedDataStore { get; set; }
        public string Name { get; set; }
    }

    public class ServicePbmUtil
    {
        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();
        private readonly PbmConnection m_connection;
        private readonly string m_url;

        public ServicePbmUtil(string url, PbmConnection svcConnection)
        {
            m_url = url;
            m_connection = svcConnection;
        }

        /// <summary>
        /// Only a null URL is rejected. An empty string is passed on to Connect as is.
        /// </summary>
        public void ClientConnect(Cookie cookie)
        {
            if (m_url != null)
            {
                m_connection.Connect(m_url, cookie);
            }
            else
            {
                throw new ArgumentException("Missing argument: url");
            }
        }

        public bool IsConnected()
        {
            return m_connection.State == PbmConnection.ConnectionState.Connected;
        }

        public void ClientDisconnect()
        {
            m_connection.Disconnect();
        }

        /// <summary>
        /// Returns an empty list when the id query returns null. Names are compared with plain
        /// string equality, so a profile listed in vcdSpNames is left out.
        /// </summary>
        public IEnumerable<PbmProfileWitHDataStoreInfo> GetStorageProfiles(ExtendedAppUtil appUtil, IEnumerable<string> vcdSpNames)
        {
            var pbmProfilesData = new List<PbmProfileWitHDataStoreInfo>();

            var profileIds = m_connection.Service.PbmQueryProfile(m_connection.ProfileManager, m_connection.StorageResourceType, null);
            if (profileIds == null)
            {
                return pbmProfilesData;
            }
            
            var pbmProfiles = m_connection.Service.PbmRetrieveContent(m_connection.ProfileManager, profileIds).WhereNotNull();
            pbmProfiles = RemovePbmProfileDuplicatesByName(pbmProfiles);

            s_logger.Info("Pbm: retrieve SPs identifiers: " + pbmProfiles.Count());
            // If every profile is already known, the result is an empty list.
            var nonExistingPbmProfiles = pbmProfiles.Where(pbmProfile => (!vcdSpNames.Contains(pbmProfile.name)));
            if (nonExistingPbmProfiles.Any())
            {
                foreach (var pbmProfile in nonExistingPbmProfiles)
                {
                    pbmProfilesData.Add(GetRelatedDatastores(pbmProfile));                    
                }
            }
            return pbmProfilesData;
        }

        /// <summary>
        /// The first profile met for each name is kept and a warning lists the ids of each repeated
        /// name. For example, A(1), A(2), B(3) logs "A" with "1, 2" and returns A(1) and B(3).
        /// </summary>
        private static IEnumerable<PbmProfile> RemovePbmProfileDuplicatesByName(IEnumerable<PbmProfile> pbmProfiles)
        {
            var profilesGroupedByName = pbmProfiles.GroupBy(pbmProfile => pbmProfile.name);
            foreach (var group in profilesGroupedByName.Where(group => group.Count() > 1))
            {
                s_logger.Warn("Ignoring duplication of PBM profile name {0} with ids: {1}", group.Key, String.Join(", ", group.Select(profile => profile.profileId)));
            }

            var profilesWithoutDuplicates = profilesGroupedByName.Select(sp => sp.First());
            return profilesWithoutDuplicates;
        }

        private PbmProfileWitHDataStoreInfo GetRelatedDatastores(PbmProfile pbmProfile)
        {
            s_logger.Info("Pbm: try retrieve SP ds: " + pbmProfile.name);
            var pi = new PbmProfileWitHDataStoreInfo();
            var ds = m_connection.Service.PbmQueryMatchingHub(m_connection.PlacementSolver, null, pbmProfile.profileId);
            pi.Name = pbmProfile.name;
            pi.RelatedDataStore = ds;
            // A count of -1 in the log means the hub query returned null rather than an empty
            // array.
            s_logger.Info("Pbm: succeeded to retrieve SP ds: {0}. number of ds: {1}", pbmProfile.name, ds == null ? -1 : ds.Count());
            return pi;
        }
    }
}
