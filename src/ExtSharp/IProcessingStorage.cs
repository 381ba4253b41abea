/*
 * Interface for a store of file system entries: callers add batches and take entries one at a time
 * while HasWork is true.
 */
using System.Collections.Generic;
using Ixdavan.Infra;

using CommonFsSharp.Interfaces;


namespace ExtSharp;

interface IProcessingStorage
{
    bool HasWork { get; }
    void AddMultiple(IEnumerable<IFileSystemEntry> fsEntries);
    IFileSystemEntry MoveNext();   
    void Reset();
}
