namespace ValriTro.Serialization
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Message carrying a checkpoint bitmap, the last applied checkpoint id and a flag for whether
    /// more checkpoints remain. On the wire it is one angle-bracket group holding the bitmap group,
    /// then two hex fields.
    /// </summary>
    public class CheckpointStatusIteratively_SR : BaseSerializable
    {

        public CheckpointIdentifierBitmap_SR CheckpointIdentifiers { get; protected set; } 


        public UInt64 LastAppliedCheckpointIdentifier { get; protected set; } 


        public bool MoreCheckpointsAvailable { get; protected set; } 

        /// <summary>
        /// Default constructor.
        /// </summary>
        public CheckpointStatusIteratively_SR()
        {
            this.CheckpointIdentifiers = new CheckpointIdentifierBitmap_SR();
            this.LastAppliedCheckpointIdentifier = 0; 
            this.MoreCheckpointsAvailable = false;
        }                     

         /// <summary>
        /// Constructor for CheckpointStatusIteratively_SR
        /// </summary>
        public CheckpointStatusIteratively_SR(CheckpointIdentifierBitmap_SR checkpointIdentifiers, UInt64 lastAppliedCheckpointIdentifier, bool moreCheckpointsAvailable)
        {
            // The bitmap is stored by reference, not copied, so later changes through the caller's
            // instance show up here.
            this.CheckpointIdentifiers = checkpointIdentifiers;
            this.LastAppliedCheckpointIdentifier = lastAppliedCheckpointIdentifier;
            this.MoreCheckpointsAvailable = moreCheckpointsAvailable;
        }                     

        /// <summary>
        /// Serializes CheckpointStatusIteratively_SR to StreamWritter
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            this.CheckpointIdentifiers.Serialize(s);
            // The id is written as uppercase hex with no prefix, so 255 becomes "<FF>". The reader
            // must parse it as hex, not decimal.
            s.Write(String.Format("<{0:X}>", this.LastAppliedCheckpointIdentifier));
            // The flag goes out as "<1>" or "<0>", because booleans travel as hex integers like
            // every other scalar.
            s.Write(String.Format("<{0:X}>", this.MoreCheckpointsAvailable ? 1 : 0));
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


            // Only one character is read here. A nested reader relies on it to tell the
            // container's closing character apart from the '<' that opens another element.
            s.Read(unit, 0, 1);
            // A closing character where an element should start means the enclosing container has
            // no more elements. Returning false, without throwing, lets the caller's loop stop.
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
            CheckpointIdentifierBitmap_SR tempCheckpointIdentifiers = new CheckpointIdentifierBitmap_SR();
            // The bitmap is read before the two scalars because fields must come off the stream in
            // the order Serialize writes them. '*' is passed as an end character that should never
            // occur at this position.
            tempCheckpointIdentifiers.Deserialize(s, '*');
            this.CheckpointIdentifiers = tempCheckpointIdentifiers;

            // now read the next member
            UInt64 tempLastAppliedCheckpointIdentifier = 0;
            BaseSerializable.DeserializeUlong(s, '*', out tempLastAppliedCheckpointIdentifier);
            this.LastAppliedCheckpointIdentifier = tempLastAppliedCheckpointIdentifier;


            // now read the next member
            bool tempMoreCheckpointsAvailable = false;
            BaseSerializable.DeserializeBool(s, '*', out tempMoreCheckpointsAvailable);
            this.MoreCheckpointsAvailable = tempMoreCheckpointsAvailable;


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
            // At top level there is no enclosing container, so '*' is used as an end character
            // that should not appear. If it does appear, the result is treated as an error.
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

            // This cast throws InvalidCastException when o is another type, and the member access
            // that follows throws when o is null. Equals checks the type first for that reason.
            CheckpointStatusIteratively_SR otherT = (CheckpointStatusIteratively_SR)o;
            // Fields are compared in declaration order, so the bitmap decides the result before
            // the id, and the id before the flag.
            result = this.CheckpointIdentifiers.CompareTo(otherT.CheckpointIdentifiers);
            if (result != 0)
                return result;

            result = this.LastAppliedCheckpointIdentifier.CompareTo(otherT.LastAppliedCheckpointIdentifier);
            if (result != 0)
                return result;

            // Booleans order false before true.
            result = this.MoreCheckpointsAvailable.CompareTo(otherT.MoreCheckpointsAvailable);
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
            // The sum uses unchecked int arithmetic and may wrap, which is acceptable for a hash.
            // Equal objects give equal sums as long as the bitmap's hash agrees with its
            // CompareTo.
            hash += CheckpointIdentifiers.GetHashCode();
            hash += LastAppliedCheckpointIdentifier.GetHashCode();
            hash += MoreCheckpointsAvailable.GetHashCode();


            return hash;
        }

        /// <summary>
        /// Returns a string describing this object.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("<");
            sb.Append("CheckpointIdentifiers=");
            sb.Append(this.CheckpointIdentifiers.ToString());
            sb.Append(" ");
            sb.Append("LastAppliedCheckpointIdentifier=");
            sb.Append(this.LastAppliedCheckpointIdentifier.ToString());
            sb.Append(" ");
            sb.Append("MoreCheckpointsAvailable=");
            sb.Append(this.MoreCheckpointsAvailable.ToString());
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
            this.CheckpointIdentifiers.SetRandom(rand);

            this.LastAppliedCheckpointIdentifier = BaseSerializable.NextUInt64(rand);

            // rand.Next(0,2) returns 0 or 1, which Convert turns into false or true with equal
            // odds.
            this.MoreCheckpointsAvailable =  Convert.ToBoolean( rand.Next(0,2));
        }

    }
}
