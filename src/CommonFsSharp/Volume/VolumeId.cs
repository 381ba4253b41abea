/*
 * Identifies a volume by kind: MBR by disk signature plus start offset, GPT by volume GUID, and
 * other kinds by a generic string compared case-insensitively. Instances come only from the static
 * factories, which set Type and then the fields that kind uses. Equals, GetHashCode and ToString
 * each switch on Type and look only at that kind's identifying fields, so extra fields such as a
 * GPT disk GUID do not affect equality.
 */
using System;
using Ixdavan.Infra.DataStructures;
using CommonFsSharp.Util;

namespace CommonFsSharp.Volume
{
	[Serializable]
	public sealed class VolumeId : IEquatable<VolumeId>, ICopyable<VolumeId>
	{
		public VolumeIdType Type { get; }
		public uint DiskSignature { get; private set; }
		public ulong StartOffset { get; private set; }

		public Guid DiskGuid { get; private set; }
		public Guid VolumeGuid { get; private set; }

		public string GenericId { get; private set; }

		public static VolumeId ForUnknown(string genericId = null)
		{
			return new VolumeId(VolumeIdType.Unknown, genericId);
		}

		public static VolumeId ForMbr(uint diskSignature, ulong startOffset, string genericId = null)
		{
			return new VolumeId(VolumeIdType.Mbr, genericId) { DiskSignature = diskSignature, StartOffset = startOffset };
		}

		public static VolumeId ForGpt(Guid volumeGuid, string genericId = null)
		{
			// Leaves the disk GUID empty, which equality ignores for GPT.
			return ForGpt(Guid.Empty, volumeGuid, genericId);
		}

		public static VolumeId ForGpt(Guid diskGuid, Guid volumeGuid, string genericId = null)
		{
			return ForGpt(diskGuid, volumeGuid, 0, 0, genericId);
		}

		public static VolumeId ForGpt(Guid diskGuid, Guid volumeGuid, uint diskSignature, ulong startOffset, string genericId = null)
		{
			return new VolumeId(VolumeIdType.Gpt, genericId) { DiskGuid = diskGuid, VolumeGuid = volumeGuid, DiskSignature = diskSignature, StartOffset = startOffset };
		}

		public static VolumeId ForRaw(string genericId)
		{
			return new VolumeId(VolumeIdType.Raw, genericId);
		}

		public static VolumeId ForLogical(string genericId)
		{
			return new VolumeId(VolumeIdType.Logical, genericId);
		}

		private VolumeId(VolumeIdType type, string genericId = null)
		{
			this.Type = type;
			this.GenericId = genericId;
		}

		public override string ToString()
		{
			switch (Type)
			{
				case VolumeIdType.Mbr:
					return $"MBR {DiskSignature:X8}:{StartOffset}";
				case VolumeIdType.Gpt:
					return $"GPT {VolumeGuid:B}";
				default:
					// Other kinds print the enum name upper-cased with the generic id in brackets,
					// for example "RAW [abc]".
					return Type.ToString("G").ToUpperInvariant() + " [" + GenericId + "]";
			}			
		}

		public bool Equals(VolumeId other)
		{
			// The class overloads no operator, so this null test is a reference comparison.
			if (other == null)
				return false;
			if (ReferenceEquals(this, other))
				return true;
			if (Type != other.Type)
				return false;

			switch (Type)
			{
				case VolumeIdType.Mbr:
					return DiskSignature == other.DiskSignature && StartOffset == other.StartOffset;
				case VolumeIdType.Gpt:
					return VolumeGuid.Equals(other.VolumeGuid);
				default:
					return string.Equals(GenericId, other.GenericId, StringComparison.OrdinalIgnoreCase);
			}
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;
			if (ReferenceEquals(this, obj))
				return true;

			var other = obj as VolumeId;
			return Equals(other);
		}

		public override int GetHashCode()
		{
			// Hashes the same fields Equals compares, using the case-insensitive comparer so ids
			// differing only in case hash equally.
			var hash = (int)Type;
			switch (Type)
			{
				case VolumeIdType.Mbr:
					hash = (hash * 397) ^ (int)DiskSignature;
					hash = (hash * 397) ^ StartOffset.GetHashCode();
					break;
				case VolumeIdType.Gpt:
					hash = (hash * 397) ^ VolumeGuid.GetHashCode();
					break;
				default:
					hash = (hash * 397) ^ (GenericId != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(GenericId) : 0);
					break;
			}

			return hash;
		}

		public VolumeId Copy()
		{
			// The copy carries every field, including ones Equals ignores.
			return new VolumeId(this.Type, this.GenericId) { DiskSignature = this.DiskSignature, StartOffset = this.StartOffset, DiskGuid = this.DiskGuid, VolumeGuid = this.VolumeGuid };
		}
	}
}
