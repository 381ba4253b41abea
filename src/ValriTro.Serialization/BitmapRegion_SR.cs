/*
 * Describes a bitmap region as a block offset, a declared size in bytes and an optional byte array
 * of dirty bits, and turns them into and out of the bracketed hex text format. When present, the
 * byte array is framed as "[<length>", then SerializeByteArray's output, then "]", all behind a
 * 0/1 presence flag. Deserialize(s, containerEndChar) lets DriverBm_SR read a list of regions by
 * returning false on its closing ']'. CompareTo, Equals and GetHashCode all use the array
 * contents, not its reference.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    public class BitmapRegion_SR : BaseSerializable
    {
        public UInt64 OffsetBlocks { get; protected set; }
        /// <summary>
        /// Stored and compared on its own; nothing in this class keeps it equal to
        /// DirtyBits.Length.
        /// </summary>
        public Int32 DirtyBitsSizeBytes { get; protected set; }
        public Byte[] DirtyBits { get; protected set; }
        public BitmapRegion_SR()
        {
            OffsetBlocks = 0;
            DirtyBitsSizeBytes = 0;
            DirtyBits = null;
        }
        public BitmapRegion_SR(UInt64 offsetBlocks,Int32 dirtyBitsSizeBytes,Byte[] dirtyBits)
        {
            OffsetBlocks = offsetBlocks;
            DirtyBitsSizeBytes = dirtyBitsSizeBytes;
            DirtyBits = dirtyBits;
        }
        /// <summary>
        /// Example: offset 16, size 2 and bytes {1,2} give
        /// "&lt;&lt;10&gt;&lt;2&gt;&lt;1&gt;[&lt;2&gt;", then the array text from
        /// SerializeByteArray, then "]&gt;". With DirtyBits null the output is
        /// "&lt;&lt;10&gt;&lt;2&gt;&lt;0&gt;&gt;".
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            s.Write(String.Format("<{0:X}>", OffsetBlocks));            s.Write(String.Format("<{0:X}>", DirtyBitsSizeBytes));            Int32 streamVar4 = (DirtyBits == null) ? 0 : 1;
            s.Write(String.Format("<{0:X}>", streamVar4));
            if (streamVar4 != 0)
            {
                s.Write("[");
                s.Write(String.Format("<{0:X}>", DirtyBits.Length));
                SerializeByteArray(s, DirtyBits);
                s.Write("]");
            }
            s.Write(">");
        }
        /// <summary>
        /// Returns false when the first character is containerEndChar, which is how a list of
        /// regions ends. Every other format break throws.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] buffer = new char[2];
            s.Read(buffer, 0, 1);

            if (buffer[0] == containerEndChar)
            {
                return false;
            }
            
            if (buffer[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }

            UInt64 field_OffsetBlocks = 0;
            DeserializeUlong(s, '*', out field_OffsetBlocks);
            OffsetBlocks = field_OffsetBlocks;            Int32 field_DirtyBitsSizeBytes = 0;
            DeserializeInt(s, '*', out field_DirtyBitsSizeBytes);
            DirtyBitsSizeBytes = field_DirtyBitsSizeBytes;            Int32 streamVar13;
            DeserializeInt(s, '*', out streamVar13);
            // A zero flag skips the array and leaves DirtyBits unchanged.
            if (streamVar13 != 0) 
            {
                DirtyBits = new Byte[0];
                s.Read(buffer, 0, 1);
                if (buffer[0] != '[')
                {
                    throw new FormatException("List serialization does not start with '['");
                }
                Int32 byteArrayLength;
                // If DeserializeInt reports failure, this throws a plain Exception rather than a
                // FormatException, so callers catching only FormatException will not catch it.
                if (!DeserializeInt(s, ']', out byteArrayLength)) throw new Exception("Unexpected byte array length format"); 
                // Rejects a negative length before allocating. For a seekable stream it also
                // rejects a length larger than the stream's total length, so such a corrupt length
                // never reaches the allocation.
                if (byteArrayLength < 0 || (s.BaseStream.CanSeek && byteArrayLength > s.BaseStream.Length))
                {
                    throw new FormatException("Byte array length out of range");
                }
                DirtyBits = new Byte[byteArrayLength];
                DeserializeToByteArray(s, DirtyBits) ;
                // The array text must be followed directly by ']'.
                s.Read(buffer, 0, 1);
                if (buffer[0] != ']')
                {
                    throw new FormatException("List serialization does not end with ']'");
                }
            }

            s.Read(buffer, 0, 1);
            if (buffer[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }

            return true;
        }
        public override void Deserialize(StreamReader s)
        {
            bool success = Deserialize(s, '*');
            if (!success)
            {
                throw new FormatException("main class deserialization failed");
            }
        }
        /// <summary>
        /// Orders by offset, then declared size, then presence of DirtyBits (null sorts after
        /// non-null), then array length, then the first differing byte. A length gap returns the
        /// raw difference, e.g. 3 bytes against 5 gives -2.
        /// </summary>
        public override int CompareTo(object o)
        {
            BitmapRegion_SR obj = (BitmapRegion_SR)o;
            int result;
            
            result = OffsetBlocks.CompareTo(obj.OffsetBlocks);            if (result != 0) return result;            result = DirtyBitsSizeBytes.CompareTo(obj.DirtyBitsSizeBytes);            if (result != 0) return result;            Int32 streamVar27 = DirtyBits == null ? 1 : 0;
            Int32 streamVar29 = obj.DirtyBits == null ? 1 : 0;
            result = streamVar27.CompareTo(streamVar29);
            if (result != 0) return result;
            if (DirtyBits != null) 
            {
                if (DirtyBits.Length != obj.DirtyBits.Length)
                {
                    return DirtyBits.Length - obj.DirtyBits.Length;
                }
                for (int i = 0; i < DirtyBits.Length; i++)
                {
                    result = DirtyBits[i].CompareTo(obj.DirtyBits[i]);
                    if (result != 0) return result;
                }
            }
            return 0;
        }
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            return (CompareTo(obj) == 0);
        }
        /// <summary>
        /// Adds the offset and size hashes, then folds each byte in as hash*31 + byte with overflow
        /// wrapping. For bytes {1,2}, a running value h becomes h*961 + 33. Equal arrays therefore
        /// give equal hashes whatever their references.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = 0;
            
            hashCode += OffsetBlocks.GetHashCode();            hashCode += DirtyBitsSizeBytes.GetHashCode();
            if (DirtyBits != null)
            {
                unchecked
                {
                    foreach (Byte b in DirtyBits)
                    {
                        hashCode = hashCode * 31 + b;
                    }
                }
            }
            return hashCode;
        }
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("<");
            builder.Append("OffsetBlocks=");
            builder.Append(OffsetBlocks.ToString());
            builder.Append(" ");
            builder.Append("DirtyBitsSizeBytes=");
            builder.Append(DirtyBitsSizeBytes.ToString());
            builder.Append(" ");
            builder.Append("DirtyBits=");
            if (DirtyBits == null) 
            {
                builder.Append("NA");
            } 
            else 
            {
                // Array.ToString prints the type name, not the bytes, so any non-null array shows
                // as "System.Byte[]".
                builder.Append(DirtyBits.ToString());
            }
            builder.Append(" ");
            builder.Append(">");
            return builder.ToString();
        }
        /// <summary>
        /// DirtyBitsSizeBytes is drawn independently of the array. When present, the array gets 0
        /// to 999 entries, each from rand.Next(0, 255), so each byte is 0 to 254.
        /// </summary>
        public override void SetRandom(Random rand)
        {
            OffsetBlocks = NextUInt64(rand);
            DirtyBitsSizeBytes = rand.Next(0, Int32.MaxValue);
            bool somethingField18 = rand.Next(0, Int32.MaxValue) % 2 != 0;
            if (somethingField18) 
            {
                DirtyBits = new Byte[0];
                Int32 number2 = rand.Next(0, 1000);
                DirtyBits = new Byte[number2];
                for (Int32 tempVar9 = 0; tempVar9 < number2; ++tempVar9)
                {
                    DirtyBits[tempVar9] = (Byte)rand.Next(0, 255);
                }
            } 
            else 
            {
                DirtyBits = null;
            }
        }

    }
}
