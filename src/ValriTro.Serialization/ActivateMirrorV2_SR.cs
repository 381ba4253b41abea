/*
 * Holds a mirror identifier plus an optional owning identifier and converts them to and from a
 * bracketed hexadecimal text form. It also gives ordering, equality, hashing, a readable dump and
 * random filling for the same two values. Serialize writes an outer '<', each value as '<hex>',
 * then the closing '>'. The nullable value is preceded by a 0/1 presence flag so Deserialize knows
 * whether to read it. Deserialize(s, containerEndChar) reads the fields back in exactly that
 * order, and the parameterless override wraps it for a standalone object.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    public class ActivateMirrorV2_SR : BaseSerializable
    {
        public UInt64 MirrorIdentifier { get; protected set; }
        /// <summary>
        /// Null means absent; the value is then left out of the serialized text entirely rather
        /// than written as zero.
        /// </summary>
        public UInt64? OwningVraIdentifierOnBitmapHandover { get; protected set; }
        public ActivateMirrorV2_SR()
        {
            MirrorIdentifier = 0;
            OwningVraIdentifierOnBitmapHandover = null;
        }
        public ActivateMirrorV2_SR(UInt64 mirrorIdentifier, UInt64? owningVraIdentifierOnBitmapHandover)
        {
            MirrorIdentifier = mirrorIdentifier;
            OwningVraIdentifierOnBitmapHandover = owningVraIdentifierOnBitmapHandover;
        }
        /// <summary>
        /// Example: MirrorIdentifier 255 with owning value 16 gives
        /// "&lt;&lt;FF&gt;&lt;1&gt;&lt;10&gt;&gt;", and with the owning value null it gives
        /// "&lt;&lt;FF&gt;&lt;0&gt;&gt;". Hex digits are uppercase with no prefix or padding.
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            s.Write(String.Format("<{0:X}>", MirrorIdentifier));
            Int32 streamVar1 = (OwningVraIdentifierOnBitmapHandover == null) ? 0 : 1;
            s.Write(String.Format("<{0:X}>", streamVar1));
            if (streamVar1 != 0)
            {
                s.Write(String.Format("<{0:X}>", OwningVraIdentifierOnBitmapHandover));
            }
            s.Write(">");
        }
        /// <summary>
        /// Returns false after reading one character when that character equals containerEndChar,
        /// so a list reader can use its closing bracket as the stop signal. Any first character
        /// other than '&lt;' is a FormatException. On success the properties hold the values read.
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

            UInt64 field_MirrorIdentifier = 0;
            DeserializeUlong(s, '*', out field_MirrorIdentifier);
            MirrorIdentifier = field_MirrorIdentifier;
            Int32 streamVar2;
            DeserializeInt(s, '*', out streamVar2);
            // The owning value is read only when the flag is non-zero. A zero flag leaves the
            // property as it was before the call, which is null for a new instance.
            if (streamVar2 != 0) 
            {
                OwningVraIdentifierOnBitmapHandover = 0;
                UInt64 field_OwningVraIdentifierOnBitmapHandover = 0;
                DeserializeUlong(s, '*', out field_OwningVraIdentifierOnBitmapHandover);
                OwningVraIdentifierOnBitmapHandover = field_OwningVraIdentifierOnBitmapHandover;
            }

            // The closing '>' must directly follow the last field; anything else means the fields
            // and flags were out of step.
            s.Read(buffer, 0, 1);
            if (buffer[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }

            return true;
        }
        public override void Deserialize(StreamReader s)
        {
            // A standalone read reports end-of-container only if the first character is '*', and
            // that case becomes a FormatException here.
            bool success = Deserialize(s, '*');
            if (!success)
            {
                throw new FormatException("main class deserialization failed");
            }
        }
        /// <summary>
        /// Orders by MirrorIdentifier first, then by presence of the owning value, then by its
        /// value. A null owning value counts as 1 and a present one as 0, so null sorts after any
        /// number: this null against other 7 gives 1.CompareTo(0) = 1. The cast throws
        /// InvalidCastException when o is another type.
        /// </summary>
        public override int CompareTo(object o)
        {
            ActivateMirrorV2_SR obj = (ActivateMirrorV2_SR)o;
            int result;

            result = MirrorIdentifier.CompareTo(obj.MirrorIdentifier);
            if (result != 0) return result;

            Int32 streamVar21 = OwningVraIdentifierOnBitmapHandover == null ? 1 : 0;
            Int32 streamVar22 = obj.OwningVraIdentifierOnBitmapHandover == null ? 1 : 0;
            result = streamVar21.CompareTo(streamVar22);
            if (result != 0) return result;
            // Both sides agree on presence at this point, so reading .Value on obj cannot hit a
            // null.
            if (OwningVraIdentifierOnBitmapHandover != null) 
            {
                result = OwningVraIdentifierOnBitmapHandover.Value.CompareTo(obj.OwningVraIdentifierOnBitmapHandover.Value);
                if (result != 0) return result;
            }
            return 0;
        }
        public override bool Equals(object obj)
        {
            // An exact runtime type match is required, so the cast in CompareTo cannot fail when
            // called from here.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            return (CompareTo(obj) == 0);
        }
        /// <summary>
        /// Sums the field hashes. A null owning value contributes 0, because
        /// Nullable&lt;T&gt;.GetHashCode returns 0 when there is no value.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = 0;

            hashCode += MirrorIdentifier.GetHashCode();
            hashCode += OwningVraIdentifierOnBitmapHandover.GetHashCode();
            return hashCode;
        }
        /// <summary>
        /// Prints decimal values, not the hex of Serialize, e.g. "&lt;MirrorIdentifier=255
        /// OwningVraIdentifierOnBitmapHandover=NA &gt;", with a trailing space before '&gt;'.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("<");
            builder.Append("MirrorIdentifier=");
            builder.Append(MirrorIdentifier.ToString());
            builder.Append(" ");
            builder.Append("OwningVraIdentifierOnBitmapHandover=");
            if (OwningVraIdentifierOnBitmapHandover == null) 
            {
                builder.Append("NA");
            } 
            else 
            {
                builder.Append(OwningVraIdentifierOnBitmapHandover.ToString());
            }
            builder.Append(" ");
            builder.Append(">");
            return builder.ToString();
        }
        /// <summary>
        /// The owning value is present or null with roughly even odds, chosen by the parity of a
        /// random non-negative integer.
        /// </summary>
        public override void SetRandom(Random rand)
        {
            MirrorIdentifier = NextUInt64(rand);
            bool somethingField2 = rand.Next(0, Int32.MaxValue) % 2 != 0;
            if (somethingField2) 
            {
                OwningVraIdentifierOnBitmapHandover = 0;
                OwningVraIdentifierOnBitmapHandover = NextUInt64(rand);
            } 
            else 
            {
                OwningVraIdentifierOnBitmapHandover = null;
            }
        }

    }
}
