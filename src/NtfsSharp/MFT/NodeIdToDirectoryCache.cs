using System;
using System.Collections.Generic;

namespace NtfsSharp.MFT
{
    /// <summary>
    /// Directory paths by record number. A path not yet known is computed by the given function,
    /// which may ask this cache again for the parent's path.
    /// </summary>
    internal class NodeIdToDirectoryCache : ICache<ulong, string>
    {
        private readonly Func<ulong, string> m_getDirectoryPath;
        private readonly Dictionary<ulong, string> m_paths = new Dictionary<ulong, string>();

        public NodeIdToDirectoryCache(Func<ulong, string> getDirectoryPath)
        {
            m_getDirectoryPath = getDirectoryPath;
        }

        public string GetValue(ulong key)
        {
            if (!m_paths.TryGetValue(key, out string path))
            {
                path = m_getDirectoryPath(key);
                m_paths[key] = path;
            }

            return path;
        }

        public void AddOrUpdateValue(ulong key, string value)
        {
            m_paths[key] = value;
        }
    }
}
