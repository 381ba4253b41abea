/*
 * Holds an ordered list of CreateProtectedVolumeParametersV1_SR items and converts it to and from
 * bracketed text, writing '<', '[', each item's own serialization, ']' and '>'. Deserialize keeps
 * creating items and asking each to read itself with ']' as its end marker. It adds each item that
 * reads and stops when an item reports the list's closing bracket. CompareTo and GetHashCode both
 * depend on item order, so equal lists must hold equal items at the same positions.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace ValriTro.Serialization
{
    public class CreateProtectedVolumesV1_SR : BaseSerializable
    {
        #region Members

        public List<CreateProtectedVolumeParametersV1_SR> ParamsList { get; protected set; }

        #endregion

        #region C'tors

        public CreateProtectedVolumesV1_SR()
        {
            ParamsList = new List<CreateProtectedVolumeParametersV1_SR>();
        }

        public CreateProtectedVolumesV1_SR(List<CreateProtectedVolumeParametersV1_SR> paramsList)
        {
            ParamsList = paramsList;
        }

        #endregion

        #region Serialize member functions

        /// <summary>
        /// An empty list writes "&lt;[]&gt;". ParamsList must not be null here or in the other
        /// members, since each of them reads Count.
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            s.Write("[");
            {
                for (int i = 0; i < ParamsList.Count; i++)
                {
                    ParamsList[i].Serialize(s);
                }
            }
            s.Write("]");
            s.Write(">");
        }

        /// <summary>
        /// Fills the existing ParamsList, so it throws if the instance already holds items. The
        /// default constructor's empty list satisfies this.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] cc = new char[2];
            s.Read(cc, 0, 1);
            if (cc[0] == containerEndChar)
                return false;

            if (cc[0] != '<')
                throw new FormatException("class serialization does not start with '<'");

            if (ParamsList.Count > 0)
                throw new FormatException("ParamsList is not empty");
            s.Read(cc, 0, 1);
            if (cc[0] != '[') throw new FormatException("List serialization does not start with '['");
            while (true)
            {
                CreateProtectedVolumeParametersV1_SR item = new CreateProtectedVolumeParametersV1_SR();
                // The item's own Deserialize returns false on reading ']', which is how the loop
                // knows the list has ended. That ']' has been consumed, so the next read finds
                // '>'.
                bool res = item.Deserialize(s, ']');
                if (res)
                {
                    ParamsList.Add(item);
                    continue;
                }
                break;
            }

            s.Read(cc, 0, 1);
            if (cc[0] != '>')
                throw new FormatException("class serialization does not end with '>'");
            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*'))
                throw new FormatException("main class deserialization failed");
        }

        #endregion

        #region Equals & Compare

        public override int CompareTo(object o)
        {
            int res;

            CreateProtectedVolumesV1_SR obj = (CreateProtectedVolumesV1_SR)o;
            // Shorter lists sort first; for example, 2 items against 4 returns -2. Lists of equal
            // length compare position by position, and the first unequal item decides.
            if (ParamsList.Count != obj.ParamsList.Count)
                return ParamsList.Count - obj.ParamsList.Count;
            for (int i = 0; i < ParamsList.Count; i++)
            {
                res = ParamsList[i].CompareTo(obj.ParamsList[i]);
                if (res != 0)
                    return res;
            }
            return 0;
        }

        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            return CompareTo(obj) == 0;
        }

        /// <summary>
        /// Combines the hashes of the elements, so two Equal instances holding different lists
        /// hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            int hc = 0;
            // Multiplying by 31 before each add makes the result depend on position; for example,
            // hashes a then b give 31a + b.
            for (int i = 0; i < ParamsList.Count; i++)
                hc = unchecked(hc * 31 + ParamsList[i].GetHashCode());
            return hc;
        }

        #endregion

        public override string ToString()
        {
            var objsb = new System.Text.StringBuilder();
            objsb.Append("<");
            objsb.Append("ParamsList=");
            objsb.Append("[");
            {
                for (int i = 0; i < ParamsList.Count; i++)
                {
                    objsb.Append(ParamsList[i] + " ");
                }
            }
            objsb.Append("]");
            objsb.Append(" ");
            objsb.Append(">");
            return objsb.ToString();
        }

        /// <summary>
        /// Appends to the current list; on a fresh instance this yields 0 to 999 random items.
        /// </summary>
        public override void SetRandom(Random rand)
        {
            int sizeParamsList = rand.Next(0, 1000);
            for (int i = 0; i < sizeParamsList; i++)
            {
                CreateProtectedVolumeParametersV1_SR elemParamsList = new CreateProtectedVolumeParametersV1_SR();
                elemParamsList.SetRandom(rand);
                ParamsList.Add(elemParamsList);
            }
        }
    }
}
