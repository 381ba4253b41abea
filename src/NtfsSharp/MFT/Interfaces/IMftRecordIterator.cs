/*
 * Iterator that is both its own enumerable and its own enumerator; it yields each record wrapped
 * in Fallible and exposes the file reference it has reached.
 */
using System.Collections.Generic;

namespace NtfsSharp.MFT.Interfaces
{
    internal interface IMftRecordIterator : IEnumerable<Ixdavan.Vba.Infra.Fallible<IMftFileRecord>>, IEnumerator<Ixdavan.Vba.Infra.Fallible<IMftFileRecord>>
    {
        Ntfs Partition { get; }

        ulong CurrentFileReference { get; }
    }
}
