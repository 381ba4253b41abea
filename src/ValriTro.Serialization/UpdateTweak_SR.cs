namespace ValriTro.Serialization
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Message that sets one named tweak to a string value.
    /// </summary>
    public class UpdateTweak_SR : BaseSerializable
    {

        public string TweakName { get; protected set; } 


        public string TweakVal { get; protected set; } 

        /// <summary>
        /// Default constructor.
        /// </summary>
        public UpdateTweak_SR()
        {
            this.TweakName = "";
            this.TweakVal = "";
        }                     

         /// <summary>
        /// Constructor for UpdateTweak_SR
        /// </summary>
        public UpdateTweak_SR(string tweakName, string tweakVal)
        {
            this.TweakName = tweakName;
            this.TweakVal = tweakVal;
        }                     

        /// <summary>
        /// Serializes UpdateTweak_SR to StreamWritter
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            // Strings are written between double quotes with no escaping. A value that contains a
            // quote would end the field too early, so it is rejected before anything else is
            // written.
            if (this.TweakName.Contains("\"")) throw new System.Exception("serializer cannot serialize strings with double quotes (\") member name=TweakName val=" + this.TweakName);
            // The opening '<' has already been written at this point. A throw on the second field
            // therefore leaves a partial group on the stream.
            s.Write("<\"" + this.TweakName + "\">");
            if (this.TweakVal.Contains("\"")) throw new System.Exception("serializer cannot serialize strings with double quotes (\") member name=TweakVal val=" + this.TweakVal);
            s.Write("<\"" + this.TweakVal + "\">");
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
            string tempTweakName = "";
            // Each string field comes back from between its quotes. The name is read first,
            // matching the order it was written.
            BaseSerializable.DeserializeString(s, '*', out tempTweakName);
            this.TweakName = tempTweakName;


            // now read the next member
            string tempTweakVal = "";
            BaseSerializable.DeserializeString(s, '*', out tempTweakVal);
            this.TweakVal = tempTweakVal;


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

            UpdateTweak_SR otherT = (UpdateTweak_SR)o;
            // This ordering uses culture-sensitive string comparison, so the result can depend on
            // the current culture.
            result = this.TweakName.CompareTo(otherT.TweakName);
            if (result != 0)
                return result;

            result = this.TweakVal.CompareTo(otherT.TweakVal);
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
            // string.GetHashCode can differ between processes, so this hash must not be persisted
            // or sent to another process.
            hash += TweakName.GetHashCode();
            hash += TweakVal.GetHashCode();


            return hash;
        }

        /// <summary>
        /// Returns a string describing this object.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("<");
            sb.Append("TweakName=");
            sb.Append(this.TweakName.ToString());
            sb.Append(" ");
            sb.Append("TweakVal=");
            sb.Append(this.TweakVal.ToString());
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
            this.TweakName = RandomString(rand);

            this.TweakVal = RandomString(rand);
        }

    }
}
