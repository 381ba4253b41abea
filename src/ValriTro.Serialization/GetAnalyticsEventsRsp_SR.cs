/*
 * Wraps an ordered list of events and converts it to and from the same bracketed text form,
 * handing each element to AnalyticsEvent_SR. Serialize writes <[, each event's own <...> token and
 * then ]>. Deserialize reads events until the element reader meets ']' and returns false.
 * CompareTo and Equals compare the lists element by element in list order.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;

namespace ValriTro.Serialization
{
    public class GetAnalyticsEventsRsp_SR : BaseSerializable
    {

        /// <summary>
        /// List order is significant: it is kept in the text form and decides CompareTo.
        /// </summary>
        public List<AnalyticsEvent_SR> AnalyticsEvents { get; protected set; }





        public GetAnalyticsEventsRsp_SR()
        {
            AnalyticsEvents = new List<AnalyticsEvent_SR>();
        }

        /// <summary>
        /// Keeps the caller's list reference rather than a copy; a null list makes every other
        /// member throw when it reaches the list.
        /// </summary>
        public GetAnalyticsEventsRsp_SR(
            List<AnalyticsEvent_SR> analyticsEvents)
        {
            AnalyticsEvents = analyticsEvents;
        }



        /// <summary>
        /// An empty list serializes as &lt;[]&gt;, and no separators are written between events.
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            s.Write("[");

            for(int listIndex = 0; listIndex < this.AnalyticsEvents.Count; listIndex++)
            {
                this.AnalyticsEvents[listIndex].Serialize(s);
            }

            s.Write("]");
            s.Write(">");
        }




        /// <summary>
        /// Follows the same start rule as the event reader. The list must be empty beforehand or a
        /// FormatException is thrown.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {

            char[] buf = new char[2];

            s.Read(buf, 0, 1);
            if (buf[0] == containerEndChar)
            {
                return false;
            }
            if (buf[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }

            if(this.AnalyticsEvents.Count > 0)
                throw new FormatException("AnalyticsEvents is not empty");

            s.Read(buf, 0, 1);
            if(buf[0] != '[')
            {
                throw new FormatException("List serialization does not start with '['");
            }

            for(;;)
            {

                // A fresh event on each pass satisfies the empty-dictionary checks in its
                // Deserialize.
                AnalyticsEvent_SR el0 = new AnalyticsEvent_SR();
                // Passing ']' lets the event reader detect the end of the list. It reads ']' as
                // its first char and returns false, and that char is consumed, so the next read
                // finds '>'.
                bool deserSuccessful = el0.Deserialize(s, ']');

                if(deserSuccessful)
                {
                    AnalyticsEvents.Add(el0);
                } else
                {
                    break;
                }
            }

            s.Read(buf, 0, 1);
            if(buf[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }
            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            if (!this.Deserialize(s, '*'))
            {
                throw new FormatException("main class deserialization failed");
            }
        }



        /// <summary>
        /// A shorter list sorts first: 2 events against 5 returns -3. With equal counts, the first
        /// unequal pair in index order decides.
        /// </summary>
        public override int CompareTo(object o)
        {
            int comp;

            GetAnalyticsEventsRsp_SR other = (GetAnalyticsEventsRsp_SR)o;

            if(this.AnalyticsEvents.Count != other.AnalyticsEvents.Count)
            {
                return this.AnalyticsEvents.Count - other.AnalyticsEvents.Count;
            }

            for(int listIndex = 0; listIndex < this.AnalyticsEvents.Count; listIndex++)
            {
                comp = this.AnalyticsEvents[listIndex].CompareTo(other.AnalyticsEvents[listIndex]);
                if(comp != 0) return comp;
            }

            return 0;
        }

        public override bool Equals(object obj)
        {

            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            return this.CompareTo(obj) == 0;
        }

        /// <summary>
        /// Combines the hashes of the events in list order, so equal responses hash alike.
        /// </summary>
        public override int GetHashCode()
        {

            int returnHashCode = 0;

            for (int listIndex = 0; listIndex < this.AnalyticsEvents.Count; listIndex++)
            {
                returnHashCode = unchecked(returnHashCode * 31 + this.AnalyticsEvents[listIndex].GetHashCode());
            }

            return returnHashCode;
        }

        public override String ToString()
        {
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("<");
            strBuilder.Append("AnalyticsEvents=");
            strBuilder.Append("[");
            for (int listIndex = 0; listIndex < this.AnalyticsEvents.Count; listIndex++)
            {
                strBuilder.Append(this.AnalyticsEvents[listIndex] + " ");
            }
            strBuilder.Append("]");
            strBuilder.Append(" ");
            strBuilder.Append(">");
            return strBuilder.ToString();
        }

        /// <summary>
        /// Appends 0 to 999 random events without clearing the list. Each event can hold up to 999
        /// entries in each dictionary, so the result can be very large.
        /// </summary>
        public override void SetRandom(Random rand)
        {
            int ListSize0 = rand.Next(0, 1000);
            for (int i = 0; i < ListSize0; i++)
            {
                AnalyticsEvent_SR el0 = new AnalyticsEvent_SR();
                el0.SetRandom(rand);
                this.AnalyticsEvents.Add(el0);
            }
        }
    }
}
