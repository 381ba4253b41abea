using System;
using System.Collections.Generic;
using System.IO;
using System.Text; // for StringBuilder

namespace ValriTro.Serialization
{
    /// <summary> Automatically generated serialization class, do not modify by hand! </summary>
    public class RestoreInfo_SR : BaseSerializable
    {
        #region Attributes
        /// <summary>
        /// Backup ID
        /// </summary>
        public UInt64 RestoreVolumeIdentifier { get; protected set; }
        /// <summary>
        /// VMDK restore path
        /// </summary>
        public DiskLocationParams_SR Dlp { get; protected set; }
        /// <summary>
        /// Backup status: 0=RC__SUCCESS
        /// </summary>
        public ReturnCode_SR VolumeMonitorStatus { get; protected set; }
        #endregion
        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public RestoreInfo_SR()
        {
            // init date members to default values
            RestoreVolumeIdentifier = 0;
            Dlp = new DiskLocationParams_SR();
            // Success is the default status, so a new object reports a healthy volume until told
            // otherwise.
            VolumeMonitorStatus = ReturnCode_SR.RC__SUCCESS;
        }

        /// <summary>
        /// c'tor to initialize all datamembers
        /// </summary>
        public RestoreInfo_SR(UInt64 restoreVolumeIdentifier, DiskLocationParams_SR dlp, ReturnCode_SR volumeMonitorStatus)
        {
            RestoreVolumeIdentifier = restoreVolumeIdentifier;
            Dlp = dlp;
            VolumeMonitorStatus = volumeMonitorStatus;
        }
        #endregion
        #region Serialization methods
        /// <summary>
        /// Serialization method
        /// </summary>
        /// <param name="s">output StreamWriter where the object will be written</param>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            // serialize RestoreVolumeIdentifier
            s.Write(string.Format("<{0:X}>", RestoreVolumeIdentifier));
            // serialize Dlp
            Dlp.Serialize(s);
            // serialize VolumeMonitorStatus
            s.Write(string.Format("<{0:X}>", (int)VolumeMonitorStatus));
            s.Write(">");
        }
        /// <summary>
        /// Deserialization method
        /// </summary>
        /// <param name="s">input StreamReader from where the object will be read</param>
        /// <param name="containerEndChar">termination char of the object</param>
        /// <returns>true if read object, false if end char was seen</returns>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] buf = new char[2];
            // read class begin char, or the end of the list
            s.Read(buf, 0, 1);
            if (buf[0] == containerEndChar) // empty object
                return false;
            if (buf[0] != ('<')) // must be class indicator
                throw new FormatException("class serialization does not start with '<'");
            //
            // read RestoreVolumeIdentifier
            //
            UInt64 tmpRestoreVolumeIdentifier = 0;
            DeserializeUlong(s, '*', out tmpRestoreVolumeIdentifier);
            RestoreVolumeIdentifier = tmpRestoreVolumeIdentifier;
            //
            // read Dlp
            //
            DiskLocationParams_SR tmpDlp = new DiskLocationParams_SR();
            // The location is read between the identifier and the status, matching the write
            // order.
            tmpDlp.Deserialize(s, '*');
            Dlp = tmpDlp;
            //
            // read VolumeMonitorStatus
            //
            ReturnCode_SR tmpVolumeMonitorStatus = ReturnCode_SR.RC__SUCCESS;
            // Reading the status last means any field added later must be placed consistently in
            // both methods.
            DeserializeEnum<ReturnCode_SR>(s, '*', out tmpVolumeMonitorStatus);
            VolumeMonitorStatus = tmpVolumeMonitorStatus;
            // read class end char
            s.Read(buf, 0, 1);
            if (buf[0] != '>') // must be class terminator
                throw new FormatException("class serialization does not end with '>'");
            return true; // methods' success indicator
        }
        /// <summary>
        /// Deserialization method
        /// </summary>
        /// <param name="s">input StreamReader from where the object will be read</param>
        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*'))
                throw new FormatException("main class deserialization failed");
        }
        #endregion
        #region Operators
        /// <summary>
        /// CompareTo (operator < reverse engineered)
        /// </summary>
        /// <param name="o">the object to compare to</param>
        /// <returns>-1 if this is smaller, 0 if equal, 1 if this is bigger</returns>
        public override int CompareTo(object o)
        {
            int res;
            // convert the object to be compared to 'this' type
            RestoreInfo_SR oAsThisType = (RestoreInfo_SR)o;

            //
            // compare RestoreVolumeIdentifier
            //
            res = RestoreVolumeIdentifier.CompareTo(oAsThisType.RestoreVolumeIdentifier);
            if (res != 0)
                return res;
            //
            // compare Dlp
            //
            res = Dlp.CompareTo(oAsThisType.Dlp);
            if (res != 0)
                return res;
            //
            // compare VolumeMonitorStatus
            //
            res = VolumeMonitorStatus.CompareTo(oAsThisType.VolumeMonitorStatus);
            if (res != 0)
                return res;
            return 0;
        }
        /// <summary>
        /// Object equality operator
        /// </summary>
        /// <param name="obj">the object to compare to</param>
        /// <returns>true if equal, false if not</returns>
        public override bool Equals(object obj)
        {
            // if null or not same type, exit returning false
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            else
                return (CompareTo(obj) == 0);
        }
        /// <summary>
        /// GetHashCode for automatic Dictionary (used by ObjectSet) 
        /// inclusion based on the values of the fields
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            int hash = 0;
            // sum of all field hash codes
            hash += RestoreVolumeIdentifier.GetHashCode();
            hash += Dlp.GetHashCode();
            hash += VolumeMonitorStatus.GetHashCode();
            return hash;
        }
        #endregion
        #region Misc
        /// <summary>
        /// ToString method handles all data types
        /// </summary>
        /// <returns>String representation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // start with '<'
            sb.Append("<");

            // add RestoreVolumeIdentifier last
            sb.Append("RestoreVolumeIdentifier="); sb.Append(RestoreVolumeIdentifier.ToString()); sb.Append(" ");
            // add Dlp last
            sb.Append("Dlp="); sb.Append(Dlp.ToString()); sb.Append(" ");
            // add VolumeMonitorStatus last
            sb.Append("VolumeMonitorStatus="); sb.Append(VolumeMonitorStatus.ToString()); sb.Append(" ");

            // finish with '>'
            sb.Append(">");
            return sb.ToString();
        }
        /// <summary>
        /// Init all data fields from a given System.Random, primarily for unit testing
        /// </summary>
        /// <param name="rand"></param>
        public override void SetRandom(Random rand)
        {
            // RestoreVolumeIdentifier
            RestoreVolumeIdentifier = NextUInt64(rand);
            //
            // Dlp
            //
            Dlp.SetRandom(rand);
            // VolumeMonitorStatus
            VolumeMonitorStatus = (ReturnCode_SR)rand.Next(0, 100);
        }
        #endregion
    } //c_RestoreInfo_SR
} //ns_Ixdavan
