/*
 * Read-only contract for one parsed MFT file record: its own reference, checks for validity and
 * kind, a reference to a base record, and lookups of its attributes by type and optional name.
 */
using System.Collections.Generic;

namespace NtfsSharp
{
    internal interface IMftFileRecord
    {
        FileReference SelfFileReference { get; }
        bool IsValid { get; }
        bool IsFile { get; }
        bool IsDirectory { get; }
        bool IsMetaFile { get; }
        bool HasViewIndex { get; }
        ulong FileReferenceToBase { get; }

        List<MftRecordAttribute> GetAttributes(MftRecordAttribute.AttibuteType type, string name = null);
        MftRecordAttribute GetSingleAttribute(MftRecordAttribute.AttibuteType type);
        MftRecordAttribute GetSingleAttribute(MftRecordAttribute.AttibuteType type, string name);
        MftRecordAttribute GetData(string name = "");
    }
}
