/*
 * Two serializable exceptions on top of IxdavanException; the second derives from the first, so
 * catching the base type also catches it.
 */
using System;
using System.Runtime.Serialization;
using Ixdavan.Infra;

namespace Ixdavan.Zalrolin.Accessors.LTR.Repository.Jobs
{
	[Serializable]
	public class BackupJobControllerException : IxdavanException
	{
		public BackupJobControllerException(string text) : base(text)
		{
		}

		public BackupJobControllerException(string text, Exception nestedException) :
			base(text, nestedException)
		{
		}

		/// <summary>
		/// Rebuilds an instance from serialized data by passing it unchanged to the base.
		/// </summary>
		public BackupJobControllerException(SerializationInfo info, StreamingContext context) :
			base(info, context)
		{
		}
	}

	[Serializable]
	public class BackupJobExistsException : BackupJobControllerException
	{
		/// <summary>
		/// A subtype lets callers handle this case apart from other controller errors.
		/// </summary>
		public BackupJobExistsException(string text) : base(text)
		{
		}

		public BackupJobExistsException(string text, Exception nestedException) :
			base(text, nestedException)
		{
		}

		public BackupJobExistsException(SerializationInfo info, StreamingContext context) :
			base(info, context)
		{
		}
	}
}
