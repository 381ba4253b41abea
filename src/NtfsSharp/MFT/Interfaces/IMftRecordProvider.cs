/*
 * Gives the root record, or a record by file reference, each wrapped in Fallible.
 */
using Ixdavan.Vba.Infra;

namespace NtfsSharp.MFT.Interfaces
{
    internal interface IMftRecordProvider
    {
        Fallible<IMftFileRecord> GetRootRecord();

        Fallible<IMftFileRecord> GetRecord(ulong fileRef);
    }
}
