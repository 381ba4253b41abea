/*
 * A byte count held as ulong, built through FromBytes, and compared, equated and hashed by that
 * count.
 */
using System;

namespace Ixdavan.Infra.DataStructures
{
    /// <summary>
    /// A size in bytes.
    /// </summary>
    [Serializable]
    public struct Size : IEquatable<Size>, IComparable<Size>
    {
        private Size(ulong bytes)
        {
            Bytes = bytes;
        }

        public ulong Bytes { get; }

        public static Size FromBytes(int bytes)
        {
            // Widened to long so the negative check below applies: FromBytes(-1) throws
            // ArgumentOutOfRangeException.
            return FromBytes((long)bytes);
        }

        public static Size FromBytes(long bytes)
        {
            if (bytes < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(bytes), bytes, "A size can't be negative");
            }
            return new Size((ulong)bytes);
        }

        public static Size FromBytes(ulong bytes)
        {
            // A ulong can't be negative, so no check is needed.
            return new Size(bytes);
        }

        public bool Equals(Size other) => Bytes == other.Bytes;

        /// <summary>
        /// False for null or for any boxed value that isn't a Size.
        /// </summary>
        public override bool Equals(object obj) => obj is Size && Equals((Size)obj);

        public override int GetHashCode() => Bytes.GetHashCode();

        public int CompareTo(Size other) => Bytes.CompareTo(other.Bytes);

        public static bool operator ==(Size left, Size right) => left.Equals(right);

        public static bool operator !=(Size left, Size right) => !left.Equals(right);

        public override string ToString() => Bytes + " bytes";
    }

    /// <summary>
    /// Implemented by types that can copy themselves; SafeCopy in EnumerableExtensions calls Copy.
    /// </summary>
    public interface ICopyable<T>
    {
        T Copy();
    }
}
