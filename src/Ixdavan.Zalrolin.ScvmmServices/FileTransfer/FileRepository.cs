using System;
using System.Collections.Concurrent;

namespace Ixdavan.Zalrolin.ScvmmServices.FileTransfer
{
    /// <summary>
    /// The site's file repository; a MarshalByRefObject, so the proxies in other AppDomains add to
    /// the one the file transfer service serves.
    /// </summary>
    public class FileRepository : MarshalByRefObject, IFileRepository
    {
        private readonly ConcurrentDictionary<string, string> m_files = new ConcurrentDictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public override object InitializeLifetimeService()
        {
            return null;
        }

        public void AddFile(string fileName, string localPath)
        {
            m_files[fileName] = localPath;
        }

        public string GetFilePath(string fileName)
        {
            string path;
            return m_files.TryGetValue(fileName, out path) ? path : null;
        }
    }
}
