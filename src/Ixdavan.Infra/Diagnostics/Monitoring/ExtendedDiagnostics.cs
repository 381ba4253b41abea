/*
 * Argument checks that throw when a value is null, or when a string is null or empty.
 */
using System;

namespace Ixdavan.Infra.Diagnostics.Monitoring
{
    public static class ExtendedDiagnostics
    {
        /// <summary>
        /// Throws ArgumentNullException naming the argument when value is null; message, when
        /// given, is added to it.
        /// </summary>
        public static void AssertNotNull(object value, string name, bool shouldThrow = true, string message = "")
        {
            // With shouldThrow false nothing happens, even for null.
            if (value == null && shouldThrow)
            {
                throw new ArgumentNullException(name, string.IsNullOrEmpty(message) ? name + " must not be null" : message);
            }
        }

        public static void AssertNotNull(this object value, string name)
        {
            // Same as the static form with throwing on and the default message "<name> must not be
            // null".
            AssertNotNull(value, name, true, "");
        }

        public static void AssertStringNotNullOrEmpty(this string value, string name)
        {
            if (string.IsNullOrEmpty(value))
            {
                // Null also gives ArgumentException here, not ArgumentNullException.
                throw new ArgumentException(name + " must not be null or empty", name);
            }
        }
    }
}
