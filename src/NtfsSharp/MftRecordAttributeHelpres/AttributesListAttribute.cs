/*
 * Walks the entries of an attribute-list attribute and collects the distinct file references they
 * point to. Each entry header is read as 24 bytes: a 32-bit attribute type at 0, a 16-bit entry
 * length at 4 and a 64-bit file reference at 16. The walk stops at an end marker, a zero length,
 * or when the next offset passes the content length.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonFsSharp.Interfaces;

namespace NtfsSharp.MftRecordAttributeHelpres
{
	internal class AttributesListAttribute
	{
		public List<FileReference> FileReferences { get; }

		public AttributesListAttribute(MftRecordAttribute attribute)
		{
			FileReferences = new List<FileReference>();

			ulong offset = 0;
			while (true)
			{
				byte[] buffer = attribute.ReadFully(offset, bytesToRead: 24);

				var type = (MftRecordAttribute.AttibuteType)BitConverter.ToUInt32(buffer, 0);
				var length = BitConverter.ToUInt16(buffer, 4);
				var frn = BitConverter.ToUInt64(buffer, 16);

				var reference = new FileReference(frn);
				if (type == MftRecordAttribute.AttibuteType.EndOfAttributes)
				{
					break;
				}

				FileReferences.Add(reference);

				// A zero length would re-read the same entry forever, so it ends the walk instead.
				if (length == 0)
				{
					break;
				}

				offset += length;

				if (offset >= attribute.GetContentLength())
				{
					break;
				}
			}

			// Several entries can name the same record, so repeats are dropped using
			// FileReference's own equality.
			FileReferences = FileReferences.Distinct().ToList();
		}
	}
}
