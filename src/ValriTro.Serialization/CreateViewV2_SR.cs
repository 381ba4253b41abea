/*
 * Describes a view request made of required scalar fields and four optional parts: two nested
 * records that may be null and two nullable numbers. Serialize writes each optional part as a
 * presence flag "<0>" or "<1>", followed by its content only when the flag is 1. Deserialize reads
 * the flag and then the content in the same sequence, so the writer and reader must list fields in
 * identical order. CompareTo, GetHashCode and ToString walk the fields in declaration order and
 * treat an absent part as distinct from any set value.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    public class CreateViewV2_SR : BaseSerializable
    {
        public ulong MirrorIdentifier                    { get; protected set; }

        public ViewType_SR ViewType                      { get; protected set; }

        public ulong Checkpoint                          { get; protected set; }

        public DiskLocationParams_SR HypervisorDlp       { get; protected set; }		// optional, for volume/hypervisor disks

        public AwsDiskParams_SR CloudTargetDiskLocation  { get; protected set; }		// optional, for cloud disks

        public bool IsNew                                { get; protected set; }		// new view

        public ulong? GrainPoolId                        { get; protected set; }

        public uint? ProcessingOrder                     { get; protected set; }

        public ulong SizeInLBs                           { get; protected set; }

        /// <summary>
        /// The default instance has both nested records null and both nullables empty. Deserialize
        /// relies on this, because it leaves a part untouched when that part's flag is 0.
        /// </summary>
        public CreateViewV2_SR()
        {
            MirrorIdentifier = 0;
            ViewType = ViewType_SR.VIEW_TYPE__NONE;
            Checkpoint = 0;
            HypervisorDlp = null;
            CloudTargetDiskLocation = null;
            IsNew = false;
            GrainPoolId = null;
            ProcessingOrder = null;
            SizeInLBs = 0;
        }


        public CreateViewV2_SR(ulong mirrorIdentifier, ViewType_SR viewType, ulong checkpoint, DiskLocationParams_SR hypervisorDlp, AwsDiskParams_SR cloudTargetDiskLocation, bool isNew, ulong? grainPoolId, uint? processingOrder, ulong sizeInLBs)
        {
            MirrorIdentifier = mirrorIdentifier;
            ViewType = viewType;
            Checkpoint = checkpoint;
            HypervisorDlp = hypervisorDlp;
            CloudTargetDiskLocation = cloudTargetDiskLocation;
            IsNew = isNew;
            GrainPoolId = grainPoolId;
            ProcessingOrder = processingOrder;
            SizeInLBs = sizeInLBs;
        }

        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            s.Write("<{0:X}>", MirrorIdentifier);

            // ViewType is written as its integer value in hex and read back with DeserializeEnum.
            s.Write("<{0:X}>", (int)ViewType);

            s.Write("<{0:X}>", Checkpoint);
            // The presence flag comes before the nested record. A null HypervisorDlp writes only
            // "<0>", and a set one writes "<1>" followed by its own serialized record.
            int hypervisorDlpSet = (HypervisorDlp == null) ? 0 : 1;
            s.Write("<{0:X}>", hypervisorDlpSet);
            if (hypervisorDlpSet != 0)
            {
                HypervisorDlp.Serialize(s);
            }

            int cloudTargetDiskLocationSet = (CloudTargetDiskLocation == null) ? 0 : 1;
            s.Write("<{0:X}>", cloudTargetDiskLocationSet);
            if (cloudTargetDiskLocationSet != 0)
            {
                CloudTargetDiskLocation.Serialize(s);
            }

            // The bool becomes the digit 1 or 0 inside brackets, and Deserialize reads it with
            // DeserializeBool.
            s.Write("<{0:X}>", (IsNew) ? 1 : 0);

            int grainPoolIdHasValue = GrainPoolId.HasValue ? 1 : 0;
            s.Write("<{0:X}>", grainPoolIdHasValue);
            if (grainPoolIdHasValue != 0)
            {
                // Boxing a ulong? that has a value boxes the plain ulong, so the X format applies
                // to the number: GrainPoolId 26 writes "<1><1A>".
                s.Write("<{0:X}>", GrainPoolId);
            }

            int processingOrderHasValue = ProcessingOrder.HasValue ? 1 : 0;
            s.Write("<{0:X}>", processingOrderHasValue);
            if (processingOrderHasValue != 0)
            {
                // ProcessingOrder follows the same scheme: 300 gives "<1><12C>", and an empty
                // value gives just "<0>".
                s.Write("<{0:X}>", ProcessingOrder);
            }

            // SizeInLBs is written last, after all optional parts, whatever their flags are.
            s.Write("<{0:X}>", SizeInLBs);

            s.Write(">");
        }

        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] c = new char[2];
            s.Read(c, 0, 1);

            if (c[0] == containerEndChar)
            {
                return (false);
            }
            else if (c[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }

            ulong mirrorIdentifier = 0;
            DeserializeUlong(s, '*', out mirrorIdentifier);
            MirrorIdentifier = mirrorIdentifier;

            ViewType_SR viewType = ViewType_SR.VIEW_TYPE__NONE;
            DeserializeEnum<ViewType_SR>(s, '*', out viewType);
            ViewType = viewType;

            ulong checkpoint = 0;
            DeserializeUlong(s, '*', out checkpoint);
            Checkpoint = checkpoint;

            int hypervisorDlpSet;
            // Any nonzero flag counts as present, not only 1.
            DeserializeInt(s, '*', out hypervisorDlpSet);
            // When the flag is 0 the property is not assigned. Reading into an instance that
            // already held a record therefore keeps the old value, so use a freshly constructed
            // instance to get null.
            if (hypervisorDlpSet != 0)
            {
                HypervisorDlp = new DiskLocationParams_SR();

                DiskLocationParams_SR __variableHypervisorDlp = new DiskLocationParams_SR();
                __variableHypervisorDlp.Deserialize(s, '*');
                HypervisorDlp = __variableHypervisorDlp;
            }

            int cloudTargetDiskLocationSet;
            DeserializeInt(s, '*', out cloudTargetDiskLocationSet);
            if (cloudTargetDiskLocationSet != 0)
            {
                CloudTargetDiskLocation = new AwsDiskParams_SR();

                AwsDiskParams_SR __variableCloudTargetDiskLocation = new AwsDiskParams_SR();
                __variableCloudTargetDiskLocation.Deserialize(s, '*');
                CloudTargetDiskLocation = __variableCloudTargetDiskLocation;
            }

            bool isNew = false;
            DeserializeBool(s, '*', out isNew);
            IsNew = isNew;

            int grainPoolIdHasValue;
            DeserializeInt(s, '*', out grainPoolIdHasValue);
            // As with the nested records, an absent GrainPoolId leaves the current value in place
            // rather than setting it to null.
            if (grainPoolIdHasValue != 0)
            {
                GrainPoolId = 0;
                ulong __variableGrainPoolId = 0;
                DeserializeUlong(s, '*', out __variableGrainPoolId);
                GrainPoolId = __variableGrainPoolId;
            }

            int processingOrderHasValue;
            DeserializeInt(s, '*', out processingOrderHasValue);
            if (processingOrderHasValue != 0)
            {
                ProcessingOrder = 0;
                uint __variableProcessingOrder = 0;
                DeserializeUint(s, '*', out __variableProcessingOrder);
                ProcessingOrder = __variableProcessingOrder;
            }

            ulong sizeInLBs = 0;
            DeserializeUlong(s, '*', out sizeInLBs);
            SizeInLBs = sizeInLBs;

            // Reaching this check means every flag and field was read in serialization order. A
            // leftover field shows up here as '<' and throws.
            s.Read(c, 0, 1);

            if (c[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }
            return (true);
        }

        public override void Deserialize(StreamReader s)
        {
            // This passes '*' as the container end, so a leading '*' is reported as a failed
            // main-record read.
            bool ret = Deserialize(s, '*');
            if (ret == false)
            {
                throw new FormatException("main class deserialization failed");
            }
        }

        public override int CompareTo(object o)
        {
            int rc;

            CreateViewV2_SR so = (CreateViewV2_SR)o;

            rc = MirrorIdentifier.CompareTo(so.MirrorIdentifier);
            if (rc != 0) return rc;

            rc = ViewType.CompareTo(so.ViewType);
            if (rc != 0) return rc;

            rc = Checkpoint.CompareTo(so.Checkpoint);
            if (rc != 0) return rc;

            // The null state is compared before any content. bool.CompareTo puts false before
            // true, so a set HypervisorDlp sorts before a null one.
            bool hypervisorDlpIsNull = (HypervisorDlp == null);
            bool so_hypervisorDlpIsNull = (so.HypervisorDlp == null);
            rc = hypervisorDlpIsNull.CompareTo(so_hypervisorDlpIsNull);
            if (rc != 0) return rc;
            // Both flags are equal at this point, so true means both sides are null, and the next
            // field decides the order.
            if (hypervisorDlpIsNull == true)
            {
                // both are null
            }
            else
            {
                // Both sides are non-null here, so the comparison can delegate to the nested
                // record's own CompareTo.
                rc = HypervisorDlp.CompareTo(so.HypervisorDlp);
                if (rc != 0) return rc;
            }

            bool cloudTargetDiskLocationIsNull = (CloudTargetDiskLocation == null);
            bool so_cloudTargetDiskLocationIsNull = (so.CloudTargetDiskLocation == null);
            rc = cloudTargetDiskLocationIsNull.CompareTo(so_cloudTargetDiskLocationIsNull);
            if (rc != 0) return rc;
            if (cloudTargetDiskLocationIsNull == true)
            {
                // both are null
            }
            else
            {
                rc = CloudTargetDiskLocation.CompareTo(so.CloudTargetDiskLocation);
                if (rc != 0) return rc;
            }

            rc = IsNew.CompareTo(so.IsNew);
            if (rc != 0) return rc;

            // This runs in the opposite sense from the reference checks: HasValue false sorts
            // first, so a missing GrainPoolId orders before any value, even 0.
            bool grainPoolIdHasValue = GrainPoolId.HasValue;
            bool so_grainPoolIdHasValue = so.GrainPoolId.HasValue;
            rc = grainPoolIdHasValue.CompareTo(so_grainPoolIdHasValue);
            if (rc != 0) return rc;
            if (grainPoolIdHasValue == true)
            {
                // Values are compared only when both sides have one, so .Value cannot throw here.
                rc = GrainPoolId.Value.CompareTo(so.GrainPoolId.Value);
                if (rc != 0) return rc;
            }

            bool processingOrderHasValue = ProcessingOrder.HasValue;
            bool so_processingOrderHasValue = so.ProcessingOrder.HasValue;
            rc = processingOrderHasValue.CompareTo(so_processingOrderHasValue);
            if (rc != 0) return rc;
            if (processingOrderHasValue == true)
            {
                rc = ProcessingOrder.Value.CompareTo(so.ProcessingOrder.Value);
                if (rc != 0) return rc;
            }

            // SizeInLBs is the final tiebreaker, after every optional part has compared equal.
            rc = SizeInLBs.CompareTo(so.SizeInLBs);
            if (rc != 0) return rc;

            return 0;
        }

        public override Boolean Equals(Object obj)
        {
            if ((obj == null) || (GetType() != obj.GetType()))
            {
                return false;
            }

            return CompareTo(obj) == 0;
        }

        public override int GetHashCode()
        {
            int h = 0;
            h += MirrorIdentifier.GetHashCode();
            h += ViewType.GetHashCode();
            h += Checkpoint.GetHashCode();
            // Null nested records add 0, and Nullable GetHashCode also returns 0 when empty. A
            // missing GrainPoolId therefore hashes the same as GrainPoolId 0, and only Equals
            // separates them.
            h += (HypervisorDlp == null) ? 0 : HypervisorDlp.GetHashCode();
            h += (CloudTargetDiskLocation == null) ? 0 : CloudTargetDiskLocation.GetHashCode();
            h += IsNew.GetHashCode();
            h += GrainPoolId.GetHashCode();
            h += ProcessingOrder.GetHashCode();
            h += SizeInLBs.GetHashCode();
            return h;
        }

        public override String ToString()
        {
            StringBuilder s = new StringBuilder();
            s.Append("<");
            s.Append("MirrorIdentifier=");
            s.Append(MirrorIdentifier.ToString());
            s.Append(" ");
            s.Append("ViewType=");
            s.Append(ViewType.ToString());
            s.Append(" ");
            s.Append("Checkpoint=");
            s.Append(Checkpoint.ToString());
            s.Append(" ");
            s.Append("HypervisorDlp=");
            // Absent parts print as NA, so the text shows which optional fields were set.
            if (HypervisorDlp == null)
            {
                s.Append("NA");
            }
            else
            {
                s.Append(HypervisorDlp.ToString());
            }
            s.Append(" ");
            s.Append("CloudTargetDiskLocation=");
            if (CloudTargetDiskLocation == null)
            {
                s.Append("NA");
            }
            else
            {
                s.Append(CloudTargetDiskLocation.ToString());
            }
            s.Append(" ");
            s.Append("IsNew=");
            s.Append(IsNew.ToString());
            s.Append(" ");
            s.Append("GrainPoolId=");
            if (GrainPoolId == null)
            {
                s.Append("NA");
            }
            else
            {
                // A set nullable prints its decimal number, for example 26, not the hex 1A that
                // Serialize writes.
                s.Append(GrainPoolId.ToString());
            }
            s.Append(" ");
            s.Append("ProcessingOrder=");
            if (ProcessingOrder == null)
            {
                s.Append("NA");
            }
            else
            {
                s.Append(ProcessingOrder.ToString());
            }
            s.Append(" ");
            s.Append("SizeInLBs=");
            s.Append(SizeInLBs.ToString());
            s.Append(" ");
            s.Append(">");
            return s.ToString();
        }

        public override void SetRandom(Random rand)
        {
            MirrorIdentifier = NextUInt64(rand);

            // ViewType receives any value from 0 to 99, whether or not that value names a member.
            ViewType = (ViewType_SR)rand.Next(0, 100);

            Checkpoint = NextUInt64(rand);

            // Next(0, Int32.MaxValue) % 2 gives a roughly even chance of each optional part being
            // set or empty, so random instances reach both branches of Serialize and Deserialize.
            bool hypervisorDlpSet = (rand.Next(0, Int32.MaxValue) % 2 != 0);
            if (hypervisorDlpSet == true)
            {
                HypervisorDlp = new DiskLocationParams_SR();
                HypervisorDlp.SetRandom(rand);
            }
            else
            {
                HypervisorDlp = null;
            }

            bool cloudTargetDiskLocationSet = (rand.Next(0, Int32.MaxValue) % 2 != 0);
            if (cloudTargetDiskLocationSet == true)
            {
                CloudTargetDiskLocation = new AwsDiskParams_SR();
                CloudTargetDiskLocation.SetRandom(rand);
            }
            else
            {
                CloudTargetDiskLocation = null;
            }

            IsNew = (rand.Next(0, 1) != 0);

            bool grainPoolIdHasValue = (rand.Next(0, Int32.MaxValue) % 2 != 0);
            if (grainPoolIdHasValue == true)
            {
                GrainPoolId = 0;
                GrainPoolId = NextUInt64(rand);
            }
            else
            {
                GrainPoolId = null;
            }

            bool processingOrderHasValue = (rand.Next(0, Int32.MaxValue) % 2 != 0);
            if (processingOrderHasValue == true)
            {
                ProcessingOrder = 0;
                ProcessingOrder = NextUInt32(rand);
            }
            else
            {
                ProcessingOrder = null;
            }

            // SizeInLBs is drawn last, matching its position in the serialized form.
            SizeInLBs = NextUInt64(rand);
        }
    }
}
