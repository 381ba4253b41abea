using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace Ixdavan.Infra
{
    public static class Utils
    {
        public static string ListAsString(this IEnumerable items, string separator = ", ")
        {
            return items == null ? "null" : string.Join(separator, items.Cast<object>().Select(item => item == null ? "null" : item.ToString()));
        }

        public static string DictionaryAsString<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, string separator = ", ")
        {
            return dictionary == null ? "null" : ListAsString(dictionary.Select(pair => pair.Key + "=" + pair.Value), separator);
        }

        public static int SafeGetHashCode(this object value)
        {
            return value == null ? 0 : value.GetHashCode();
        }

        /// <summary>
        /// Order-sensitive hash of the items, matching EqualityUtil.EqualLists.
        /// </summary>
        public static int EnumerableGetHashCode(this IEnumerable items)
        {
            if (items == null)
            {
                return 0;
            }

            int hash = 17;
            foreach (object item in items)
            {
                hash = unchecked(hash * 31 + SafeGetHashCode(item));
            }
            return hash;
        }

        /// <summary>
        /// The folder the program was started from.
        /// </summary>
        public static string GetProcessExecutableDirectoryName()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }

        /// <summary>
        /// The folder that holds the product's assembly.
        /// </summary>
        public static string GetProcessAssemblyDirectoryName()
        {
            return Path.GetDirectoryName(typeof(Utils).Assembly.Location);
        }

        /// <summary>
        /// Checks the condition every retry interval until it holds; throws TimeoutException once
        /// the timeout has passed.
        /// </summary>
        public static void WaitUntil(Func<bool> condition, string description, int timeoutInMinutes, int retryIntervalInSeconds)
        {
            DateTime deadline = DateTime.UtcNow.AddMinutes(timeoutInMinutes);
            while (!condition())
            {
                if (DateTime.UtcNow >= deadline)
                {
                    throw new TimeoutException($"{description}: not done within {timeoutInMinutes} minutes");
                }
                Thread.Sleep(TimeSpan.FromSeconds(retryIntervalInSeconds));
            }
        }
    }

    public static class EqualityUtil
    {
        public static bool SafeEquals(this object first, object second)
        {
            return first == null ? second == null : first.Equals(second);
        }

        /// <summary>
        /// Same items in the same order; two nulls are equal.
        /// </summary>
        public static bool EqualLists<T>(IEnumerable<T> first, IEnumerable<T> second)
        {
            if (first == null || second == null)
            {
                return first == null && second == null;
            }
            return first.SequenceEqual(second);
        }
    }

    public static class RetryUtils
    {
        /// <summary>
        /// Runs the action up to attempts times while it throws TException, running onFailure and
        /// sleeping between attempts; the last failure is thrown.
        /// </summary>
        public static void RetryAction<TException>(Action action, Action onFailure, int attempts, int sleepBetweenAttemptsInMs)
            where TException : Exception
        {
            for (int attempt = 1; ; attempt++)
            {
                try
                {
                    action();
                    return;
                }
                catch (TException) when (attempt < attempts)
                {
                    onFailure();
                    Thread.Sleep(sleepBetweenAttemptsInMs);
                }
            }
        }
    }
}
