/*
 * Wraps one INDX record read from the index allocation. It checks that the VCN stored at 0x10
 * equals the VCN it was requested for, then parses the node header that starts at 0x18.
 */
using System;
using CommonFsSharp;

namespace NtfsSharp.Index
{
    class IndexRecord : MftRecord
    {
        public const int NODE_START_OFFSET = 0x18;

        public IndexNode Node { get; }

        public IndexRecord(ulong subnodeVcn, byte[] data, IndexRoot indexRoot, uint sectorSizeBytes)
            : base(data, "INDX", (ushort)sectorSizeBytes)
        {
            var recordVcn = BitConverter.ToUInt64(data, 0x10);
            if (recordVcn != subnodeVcn)
                throw new Exception(string.Format("VCNs do not match my={0} expected={1}", recordVcn, subnodeVcn) );

            Node = new IndexNode(new PartialArray(data, NODE_START_OFFSET), indexRoot);
        }
    }
}
