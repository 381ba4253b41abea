namespace ValriTro.Serialization
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Message that allows or forbids sync for a single mirror id.
    /// </summary>
    public class SetSyncAllowed_SR : BaseSerializable
    {

        public UInt64 MirrorIdentifier { get; protected set; } 


        public bool IsAllowed { get; protected set; } 

        /// <summary>
        /// Default constructor.
        /// </summary>
        public SetSyncAllowed_SR()
        {
            this.MirrorIdentifier = 0; 
            this.IsAllowed = false;
        }                     

         /// <summary>
        /// Constructor for SetSyncAllowed_SR
        /// </summary>
        public SetSyncAllowed_SR(UInt64 mirrorIdentifier, bool isAllowed)
        {
            this.MirrorIdentifier = mirrorIdentifier;
            this.IsAllowed = isAllowed;
        }                     

        /// <summary>
        /// Serializes SetSyncAllowed_SR to StreamWritter
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            // The id is written as bare uppercase hex: mirror 4096 becomes "<1000>".
            s.Write(String.Format("<{0:X}>", this.MirrorIdentifier));
            // The flag travels as a hex integer, 1 or 0.
            s.Write(String.Format("<{0:X}>", this.IsAllowed ? 1 : 0));
            s.Write(">");
        }

        /// <summary>
        /// Deserializes a C# object from a StreamReader.
        /// <param name="s">The source stream.</param>
        /// <param name="containerEndChar">containerEndChar the character which terminates the container.</param>
        /// @return true if data deserialized. Otherwise false.
        /// @exception FormatException if the string is not well-formed.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] unit = new char[2];


            s.Read(unit, 0, 1);
            if (unit[0] == containerEndChar)
            {
                // container end character
                return false;
            }

            if (unit[0] != '<')
            {
                throw new System.FormatException("class serialization does not start with '<'");
            }

            // now read the first member
            UInt64 tempMirrorIdentifier = 0;
            // The two fields must be read in the same order Serialize writes them: id first, then
            // flag.
            BaseSerializable.DeserializeUlong(s, '*', out tempMirrorIdentifier);
            this.MirrorIdentifier = tempMirrorIdentifier;


            // now read the next member
            bool tempIsAllowed = false;
            BaseSerializable.DeserializeBool(s, '*', out tempIsAllowed);
            this.IsAllowed = tempIsAllowed;


            // now read termination character;
            s.Read(unit, 0, 1);
            if (unit[0] != '>')
            {
                throw new System.FormatException("class serialization does not end with '>'");
            }

            return true;
        }

        /// <summary>
        /// Deserializes a C# object from a StreamReader.
        /// <param name="s">The source stream.</param>
        /// @exception FormatException if the string is not well-formed.
        /// </summary>
        public override void Deserialize(StreamReader s)
        {
            if (this.Deserialize(s, '*') == false) {
                throw new System.FormatException("main class deserialization failed");
            }
        }

        /// <summary>
        /// Provides an ordering between 2 objects of this type.
        /// </summary>
        public override int CompareTo(object o)
        {
            int result;

            SetSyncAllowed_SR otherT = (SetSyncAllowed_SR)o;
            // The id is compared first, so the flag only decides the order between messages for
            // the same mirror.
            result = this.MirrorIdentifier.CompareTo(otherT.MirrorIdentifier);
            if (result != 0)
                return result;

            result = this.IsAllowed.CompareTo(otherT.IsAllowed);
            if (result != 0)
                return result;


            return 0;
        }
        /// <summary>
        /// Determines whether the given object has the same type and member values as this instance.
        /// </summary>
        public override bool Equals(object obj)
        {
            if ((obj == null) || (this.GetType() != obj.GetType()))
            {
                return false;
            }
            else
            {
                    return (this.CompareTo(obj) == 0);
            }
        }

        /// <summary>
        /// Serves as a hash function for a particular type
        /// </summary>
        public override int GetHashCode()
        {
            Int32 hash = 0;
            // Summing the two hashes is commutative, but the operands have distinct types, so the
            // ordering does not blur them.
            hash += MirrorIdentifier.GetHashCode();
            hash += IsAllowed.GetHashCode();


            return hash;
        }

        /// <summary>
        /// Returns a string describing this object.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("<");
            sb.Append("MirrorIdentifier=");
            sb.Append(this.MirrorIdentifier.ToString());
            sb.Append(" ");
            sb.Append("IsAllowed=");
            sb.Append(this.IsAllowed.ToString());
            sb.Append(" ");
            sb.Append(">");


            return sb.ToString();
        }

        /// <summary>
        /// Sets the fields in this object to new random values.
        /// </summary>
        /// <param name="rand">
        /// Generator of random values
        /// </param>
        public override void SetRandom(Random rand)
        {
            this.MirrorIdentifier = BaseSerializable.NextUInt64(rand);

            this.IsAllowed =  Convert.ToBoolean( rand.Next(0,2));
        }

    }
}
