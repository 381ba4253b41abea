/*
 * Describes a log collection run as an immutable selection of counts per log source, and defines
 * enums for where a collection starts and which phase it has reached. Outside code can set the
 * selection only through the constructor. Two selections compare equal when all five fields match.
 */
using System;
using System.Runtime.Serialization;

namespace CallHomeServerAPI
{
    [DataContract, Serializable]
    public class LogSelectionsDescription : IEquatable<LogSelectionsDescription>
    {
        [DataMember]
        public uint NumSites { get; private set; }
        [DataMember]
        public uint NumVras { get; private set; }
        [DataMember]
        public uint NumEsxLogs { get; private set; }
        [DataMember]
        public bool IncludeVcenterLogs { get; private set; }
        [DataMember]
        public uint NumVcd { get; private set; }

        public LogSelectionsDescription(uint numSites, uint numVras, uint numEsxLogs, bool includeVcenterLogs, uint numVcd)
        {
            NumSites = numSites;
            NumVras = numVras;
            NumEsxLogs = numEsxLogs;
            IncludeVcenterLogs = includeVcenterLogs;
            NumVcd = numVcd;
        }

        public override string ToString()
        {
            return $"NumSites={NumSites} NumVras={NumVras} NumEsxLogs={NumEsxLogs} IncludeVcenterLogs={IncludeVcenterLogs} NumVcd={NumVcd}";
        }

        public bool Equals(LogSelectionsDescription other)
        {
            return other != null && NumSites.Equals(other.NumSites) && NumVras.Equals(other.NumVras) && NumEsxLogs.Equals(other.NumEsxLogs)
                   && IncludeVcenterLogs.Equals(other.IncludeVcenterLogs) && NumVcd.Equals(other.NumVcd);
        }

        public override bool Equals(object obj)
        {
            // Any object that is not a LogSelectionsDescription, including null, gives false
            // before the typed overload runs.
            return !(obj is LogSelectionsDescription) ? false : Equals(obj as LogSelectionsDescription);
        }

        public override int GetHashCode()
        {
            // Each uint hashes to its own value, so swapped fields collide: NumSites=1, NumVras=2
            // gives 1^2=3, and NumSites=2, NumVras=1 also gives 3.
            return NumSites.GetHashCode()
                   ^ NumVras.GetHashCode()
                   ^ NumEsxLogs.GetHashCode()
                   ^ IncludeVcenterLogs.GetHashCode()
                   ^ NumVcd.GetHashCode();
        }
    }

    public enum LogCollectionOrigin
    {
        DiagnosticTool, RemoteLogCollectionTool
    }

    /// <summary>
    /// With no explicit values, members are numbered from 0 in declaration order, so reordering
    /// them changes the serialized integers.
    /// </summary>
    public enum LogCollectionPhase
    {
        CollectionStarted, 
        UploadStarted,
        UploadDone,
        CollectionEnded, 
        LogCollectionFailed, 
        CollectionAbortedByUser, 
        DownloadAbortedByUser, 
        UploadAbortedByUser, 
        ProcessAbortedByUser
    }
}
