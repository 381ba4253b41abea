using System;
using System.Collections.Generic;
using Ixdavan.Infra.Configuration.Tweaks;
using Ixdavan.Infra.Configuration.Tweaks.Interfaces;
using Ixdavan.Infra.Configuration.Tweaks.TweaksStores;
using Ixdavan.Infra.Log;

namespace Ixdavan.Infra
{
    /// <summary>
    /// The process-wide tweaks: one store, and one instance of each tweak repository. Until
    /// something is loaded, and for keys nothing names, every tweak has its registered default.
    /// </summary>
    public static class Tweaks
    {
        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();
        private static readonly TweaksStore s_store = new TweaksStore();
        private static readonly Dictionary<Type, TweaksRepositoryBase> s_repositories = new Dictionary<Type, TweaksRepositoryBase>();
        private static bool s_isLoaded;

        /// <summary>
        /// Loads the tweaks file at path; a missing file leaves the defaults.
        /// </summary>
        public static void Load(string path)
        {
            Load(FileTweaksReaderWriter.Create(path, null, null));
        }

        public static void Load(ITweaksReader reader)
        {
            IDictionary<string, string> values = reader.ReadTweaks();
            s_store.SetValues(values);
            s_isLoaded = true;
            s_logger.Info("Loaded {0} tweaks", values.Count);
        }

        public static void Unload()
        {
            s_store.SetValues(null);
            s_isLoaded = false;
        }

        public static bool IsLoaded()
        {
            return s_isLoaded;
        }

        public static ITweaksStore GetTweaksStore()
        {
            return s_store;
        }

        public static T Get<T>() where T : TweaksRepositoryBase
        {
            lock (s_repositories)
            {
                TweaksRepositoryBase repository;
                if (!s_repositories.TryGetValue(typeof(T), out repository))
                {
                    repository = (T)Activator.CreateInstance(typeof(T), s_store);
                    s_repositories[typeof(T)] = repository;
                }
                return (T)repository;
            }
        }
    }
}
