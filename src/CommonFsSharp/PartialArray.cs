using System;
using System.Text;

namespace CommonFsSharp
{
    /// <summary>
    /// A little-endian view over part of a byte array. Index 0 of the view is <see cref="Offset"/> in the
    /// array; the offset may move, and may be negative when the view starts before the array.
    /// </summary>
    public class PartialArray
    {
        private readonly byte[] m_data;
        private readonly int m_end;

        public PartialArray(byte[] data) : this(data, 0, data.Length)
        {
        }

        public PartialArray(byte[] data, int offset) : this(data, offset, data.Length - offset)
        {
        }

        public PartialArray(byte[] data, int offset, int length)
        {
            m_data = data;
            Offset = offset;
            m_end = offset + length;
        }

        /// <summary>
        /// A view at the same place as the other one, which later moves of either do not affect.
        /// </summary>
        public PartialArray(PartialArray other) : this(other.m_data, other.Offset, other.Length)
        {
        }

        public PartialArray(PartialArray other, int offset) : this(other.m_data, other.Offset + offset, other.Length - offset)
        {
        }

        public PartialArray(PartialArray other, int offset, int length) : this(other.m_data, other.Offset + offset, length)
        {
        }

        /// <summary>
        /// Where the view starts in the underlying array.
        /// </summary>
        public int Offset { get; set; }

        /// <summary>
        /// Bytes from the current offset to the end of the view.
        /// </summary>
        public int Length => m_end - Offset;

        public byte ToByte(int offset) => m_data[Offset + offset];

        public ushort ToUInt16(int offset) => (ushort)To(offset, 2);

        public uint ToUInt32(int offset) => (uint)To(offset, 4);

        public uint ToUInt32LittleEndian(int offset) => ToUInt32(offset);

        public ulong ToUInt64(int offset) => To(offset, 8);

        public long ToInt64(int offset) => (long)To(offset, 8);

        public long ToInt64LittleEndian(int offset) => ToInt64(offset);

        /// <summary>
        /// Reads an unsigned little-endian number of the given byte count (0 to 8).
        /// </summary>
        public ulong To(int offset, int bytes)
        {
            ulong result = 0;
            for (int i = bytes - 1; i >= 0; i--)
            {
                result = (result << 8) | m_data[Offset + offset + i];
            }

            return result;
        }

        public Guid ToGuid(int offset) => new Guid(ToArray(offset, 16));

        public string ToAsciiString(int offset, int length) => Encoding.ASCII.GetString(m_data, Offset + offset, length);

        public string ToUnicodeString(int offset, int length) => Encoding.Unicode.GetString(m_data, Offset + offset, length);

        public byte[] ToArray() => ToArray(0, Length);

        public byte[] ToArray(int offset, int length)
        {
            var result = new byte[length];
            Array.Copy(m_data, Offset + offset, result, 0, length);
            return result;
        }

        public void FromByte(int offset, byte value) => m_data[Offset + offset] = value;

        public void FromByte(int offset, int value) => FromByte(offset, (byte)value);

        public void FromUInt16(int offset, ushort value) => From(offset, value, 2);

        public void FromUInt32(int offset, uint value) => From(offset, value, 4);

        public void FromUInt64(int offset, ulong value) => From(offset, value, 8);

        public void FromInt64(int offset, long value) => From(offset, (ulong)value, 8);

        private void From(int offset, ulong value, int bytes)
        {
            for (int i = 0; i < bytes; i++)
            {
                m_data[Offset + offset + i] = (byte)(value >> (8 * i));
            }
        }

        /// <summary>
        /// Copies into this view; source and destination may overlap.
        /// </summary>
        public void CopyFrom(int offset, byte[] source, int sourceOffset, int length) => Array.Copy(source, sourceOffset, m_data, Offset + offset, length);

        public void CopyFrom(int offset, PartialArray source, int sourceOffset, int length) => CopyFrom(offset, source.m_data, source.Offset + sourceOffset, length);

        public void CopyTo(int offset, byte[] target, int targetOffset, int length) => Array.Copy(m_data, Offset + offset, target, targetOffset, length);

        public void CopyTo(int offset, PartialArray target, int targetOffset, int length) => target.CopyFrom(targetOffset, this, offset, length);

        /// <summary>
        /// Compares bytes of this view with bytes of an array: 0 when equal, else the sign of the
        /// first difference.
        /// </summary>
        public int CompareTo(int offset, byte[] other, int otherOffset, int length)
        {
            for (int i = 0; i < length; i++)
            {
                int diff = m_data[Offset + offset + i] - other[otherOffset + i];
                if (diff != 0)
                {
                    return diff;
                }
            }

            return 0;
        }

        public void SetTo(int offset, byte value, int length)
        {
            for (int i = 0; i < length; i++)
            {
                m_data[Offset + offset + i] = value;
            }
        }
    }
}
