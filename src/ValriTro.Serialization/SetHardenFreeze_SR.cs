namespace ValriTro.Serialization
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Message that freezes or unfreezes a list of mirror ids for a given reason.
    /// </summary>
    public class SetHardenFreeze_SR : BaseSerializable
    {

        public List<UInt64> Mirrors { get; protected set; } 


        public HardenFreezeReason_SR HardenFreezeReason { get; protected set; } 


        public bool Freeze { get; protected set; } 

        /// <summary>
        /// Default constructor.
        /// </summary>
        public SetHardenFreeze_SR()
        {
            this.Mirrors = new List<UInt64>();
            this.HardenFreezeReason = HardenFreezeReason_SR.VRA_INTERNAL_FIRST_FLAG;
            this.Freeze = false;
        }

         /// <summary>
        /// Constructor for SetHardenFreeze_SR
        /// </summary>
        public SetHardenFreeze_SR(List<UInt64> mirrors, HardenFreezeReason_SR hardenFreezeReason, bool freeze)
        {
            // The list is stored by reference, not copied.
            this.Mirrors = mirrors;
            this.HardenFreezeReason = hardenFreezeReason;
            this.Freeze = freeze;
        }

        /// <summary>
        /// Serializes SetHardenFreeze_SR to StreamWritter
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            // The mirror ids are enclosed in square brackets, each as a hex field: [<1><A>]. An
            // empty list is written as [].
            s.Write("[");
            for (int i = 0; i < Mirrors.Count; i++)
            {
                s.Write(String.Format("<{0:X}>", Mirrors[i]));
            }
            s.Write("]");
            // The reason enum is written as its underlying int in hex.
            s.Write(String.Format("<{0:X}>", (int)this.HardenFreezeReason));
            s.Write(String.Format("<{0:X}>", this.Freeze ? 1 : 0));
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
            if (this.Mirrors.Count > 0) throw new System.FormatException("Mirrors is not empty");

            // check List start token
            s.Read(unit, 0, 1);
            if(unit[0] != '[')
            {
                throw new System.FormatException("List serialization does not start with '['");
            }

            for(;;)
            {
                UInt64 tempMirrors = 0;
                // When ']' appears in place of an id, the list ends. The bracket is consumed here,
                // and the next read starts at the reason field.
                bool res = BaseSerializable.DeserializeUlong(s, ']', out tempMirrors);
                if (res)
                {
                    // Ids are kept in the order they arrive, and duplicates are kept as well.
                    this.Mirrors.Add(tempMirrors);
                }
                else
                {
                    break; // end of list
                }
            }

            // now read the next member
            HardenFreezeReason_SR tempHardenFreezeReason = HardenFreezeReason_SR.VRA_INTERNAL_FIRST_FLAG;
            BaseSerializable.DeserializeEnum<HardenFreezeReason_SR>(s, '*', out tempHardenFreezeReason);
            this.HardenFreezeReason = tempHardenFreezeReason;


            // now read the next member
            bool tempFreeze = false;
            BaseSerializable.DeserializeBool(s, '*', out tempFreeze);
            this.Freeze = tempFreeze;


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

            SetHardenFreeze_SR otherT = (SetHardenFreeze_SR)o;

            // compare list size 
            if (this.Mirrors.Count != otherT.Mirrors.Count)
            {
                return this.Mirrors.Count - otherT.Mirrors.Count;
            }
            // compare list items
            for (int i = 0; i < this.Mirrors.Count; i++)
            {
                result = this.Mirrors[i].CompareTo(otherT.Mirrors[i]);
                if (result != 0)
                {
                    return result;
                }
            }
            result = this.HardenFreezeReason.CompareTo(otherT.HardenFreezeReason);
            if (result != 0)
                return result;

            result = this.Freeze.CompareTo(otherT.Freeze);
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
            // Only the list length goes into the hash, which stays consistent with CompareTo.
            hash += Mirrors.Count.GetHashCode();
            hash += HardenFreezeReason.GetHashCode();
            hash += Freeze.GetHashCode();


            return hash;
        }

        /// <summary>
        /// Returns a string describing this object.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("<");
            sb.Append("Mirrors=");
            sb.Append("[");
            for (int i = 0; i < this.Mirrors.Count; i++)
            {
                sb.Append(Mirrors[i] + " ");
            }
            sb.Append("]");
            sb.Append(" ");
            sb.Append("HardenFreezeReason=");
            sb.Append(this.HardenFreezeReason.ToString());
            sb.Append(" ");
            sb.Append("Freeze=");
            sb.Append(this.Freeze.ToString());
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
            // create random number of List items
            int listCount = rand.Next(0, 1000);
            for(int i = 0; i < listCount; i++)
            {
                // randomize item
                UInt64 item = 0;
                item = BaseSerializable.NextUInt64(rand);

                // add item to list
                this.Mirrors.Add(item);
            }

            // Any value 0–99 is cast, whether or not the enum defines it.
            this.HardenFreezeReason = (HardenFreezeReason_SR)rand.Next(0, 100);

            this.Freeze =  Convert.ToBoolean( rand.Next(0,2));
        }

    }
}
