/*
 * Keeps the registered tweaks (type and default per key) and the loaded text values, and converts
 * a value to the tweak's type on each read. SetValues loads a reader's map. Each TweakRef from
 * RegisterTweak reads through GetValue every time, so new values show at once. The GetDynamic
 * methods export current values by type, and InitDynamicValuesFromExistingValues writes such
 * exports back as invariant text to be parsed again. One lock guards the three maps.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Ixdavan.Infra.Log;

namespace Ixdavan.Infra.Configuration.Tweaks
{
    /// <summary>
    /// Registered tweaks with their defaults, and the values loaded for them. A tweak reads its
    /// loaded value when there is one that converts to its type, else its default.
    /// </summary>
    public interface ITweaksStore
    {
        TweakRef<T> RegisterTweak<T>(string key, T defaultValue, string description);

        T GetValue<T>(string key, T defaultValue);

        /// <summary>
        /// Current values of the registered int (and bool, as 0 or 1) tweaks, to hand to another
        /// AppDomain.
        /// </summary>
        Dictionary<string, int> GetDynamicIntValues();

        Dictionary<string, long> GetDynamicLongValues();

        Dictionary<string, double> GetDynamicDoubleValues();

        Dictionary<string, string> GetDynamicStringValues();

        /// <summary>
        /// Takes values handed over from another AppDomain; they override what was loaded.
        /// </summary>
        void InitDynamicValuesFromExistingValues(Dictionary<string, int> intValues, Dictionary<string, string> stringValues,
            Dictionary<string, long> longValues, Dictionary<string, double> doubleValues);
    }

    public class TweaksStore : ITweaksStore
    {
        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();

        private readonly object m_lock = new object();
        private readonly Dictionary<string, Type> m_registeredTypes = new Dictionary<string, Type>();
        private readonly Dictionary<string, object> m_defaults = new Dictionary<string, object>();
        /// <summary>
        /// Text by key as loaded. Keys need not be registered, and a registered key with no entry
        /// here reads its default.
        /// </summary>
        private Dictionary<string, string> m_values = new Dictionary<string, string>();

        public void SetValues(IDictionary<string, string> values)
        {
            lock (m_lock)
            {
                // Replaces every loaded value, including any taken in by
                // InitDynamicValuesFromExistingValues, and null clears them. The copy keeps later
                // changes to the caller's dictionary out.
                m_values = values == null ? new Dictionary<string, string>() : new Dictionary<string, string>(values);
            }
        }

        public TweakRef<T> RegisterTweak<T>(string key, T defaultValue, string description)
        {
            lock (m_lock)
            {
                // Registering a key again replaces its type and default, while an earlier TweakRef
                // keeps the default it was created with.
                m_registeredTypes[key] = typeof(T);
                m_defaults[key] = defaultValue;
            }
            return new TweakRef<T>(this, key, defaultValue);
        }

        public T GetValue<T>(string key, T defaultValue)
        {
            string text;
            lock (m_lock)
            {
                // Only the lookup is locked; the conversion below works on the string already
                // taken out.
                if (!m_values.TryGetValue(key, out text))
                {
                    return defaultValue;
                }
            }

            try
            {
                if (typeof(T) == typeof(bool))
                {
                    int number;
                    // A bool tweak takes a number, with nonzero meaning true, or the words true or
                    // false in any case: "0" gives false, "2" and "TRUE" give true, and "yes"
                    // throws FormatException and reads the default.
                    return (T)(object)(int.TryParse(text, out number) ? number != 0 : bool.Parse(text));
                }
                // The conversion uses the invariant culture, so "1.5" reads as 1.5 for a double on
                // any machine; "300" for a byte throws OverflowException and reads the default.
                return (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                s_logger.Warn("Tweak {0} has value '{1}', which is not a {2}; using the default {3}", key, text, typeof(T).Name, defaultValue);
                return defaultValue;
            }
        }

        public Dictionary<string, int> GetDynamicIntValues()
        {
            var values = GetCurrentValues<int>();
            foreach (var pair in GetCurrentValues<bool>())
            {
                // Bool tweaks share the int map as 1 or 0, which GetValue<bool> reads back as true
                // or false.
                values[pair.Key] = pair.Value ? 1 : 0;
            }
            return values;
        }

        public Dictionary<string, long> GetDynamicLongValues()
        {
            return GetCurrentValues<long>();
        }

        public Dictionary<string, double> GetDynamicDoubleValues()
        {
            return GetCurrentValues<double>();
        }

        public Dictionary<string, string> GetDynamicStringValues()
        {
            return GetCurrentValues<string>();
        }

        public void InitDynamicValuesFromExistingValues(Dictionary<string, int> intValues, Dictionary<string, string> stringValues,
            Dictionary<string, long> longValues, Dictionary<string, double> doubleValues)
        {
            lock (m_lock)
            {
                // Each value is stored as invariant text. If a key appears in more than one map,
                // the later call wins, in the order int, string, long, double.
                CopyIn(intValues);
                CopyIn(stringValues);
                CopyIn(longValues);
                CopyIn(doubleValues);
            }
        }

        private void CopyIn<T>(Dictionary<string, T> values)
        {
            foreach (var pair in values ?? new Dictionary<string, T>())
            {
                m_values[pair.Key] = Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
            }
        }

        private Dictionary<string, T> GetCurrentValues<T>()
        {
            List<string> keys;
            lock (m_lock)
            {
                // Keys are taken under the lock. The values are then read one by one through
                // GetValue, each with the default registered for that key, which has type T.
                keys = m_registeredTypes.Where(pair => pair.Value == typeof(T)).Select(pair => pair.Key).ToList();
            }
            return keys.ToDictionary(key => key, key => GetValue(key, (T)m_defaults[key]));
        }
    }

    /// <summary>
    /// A registered tweak; every read gives the store's current value.
    /// </summary>
    public class TweakRef<T>
    {
        private readonly ITweaksStore m_store;
        private readonly string m_key;
        private readonly T m_defaultValue;

        public TweakRef(ITweaksStore store, string key, T defaultValue)
        {
            m_store = store;
            m_key = key;
            m_defaultValue = defaultValue;
        }

        /// <summary>
        /// Read from the store on every access, never held here.
        /// </summary>
        public T Value => m_store.GetValue(m_key, m_defaultValue);

        public static implicit operator T(TweakRef<T> tweak)
        {
            return tweak.Value;
        }

        public override string ToString()
        {
            return m_key + "=" + Value;
        }
    }

    /// <summary>
    /// Base of the tweak repositories: each registers its tweaks with the store it is given.
    /// </summary>
    public abstract class TweaksRepositoryBase
    {
        protected TweaksRepositoryBase(ITweaksStore store)
        {
            Store = store;
        }

        protected ITweaksStore Store { get; }
    }
}
