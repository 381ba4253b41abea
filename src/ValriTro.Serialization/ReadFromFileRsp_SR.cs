/*
 * Carries an optional byte buffer and converts it to and from bracketed text, keeping a null
 * buffer distinct from an empty one. Serialize writes a presence flag, then, only when the buffer
 * exists, '[' plus a hex length, the bytes through SerializeByteArray, and ']'. Deserialize
 * mirrors this and checks the length before allocating. CompareTo compares null state and contents
 * and GetHashCode hashes the bytes, so equality is by value rather than by array identity.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
	public class ReadFromFileRsp_SR : BaseSerializable
	{

		public byte[] Data { get; protected set; }

		public ReadFromFileRsp_SR()
		{
			Data = default(byte[]);
		}
		
		/// <summary>
		/// Keeps the caller's array reference, so changes made to that array afterwards change this
		/// response.
		/// </summary>
		public ReadFromFileRsp_SR(byte[] data)
		{
			Data = data;
		}

		public override void Serialize(StreamWriter s)
		{
			s.Write("<");
			#region Data
			// A null buffer is written as "<<0>>"; a 3-byte buffer as "<<1>[<3>" followed by the
			// bytes and then "]>".
			int exists = Data == null ? 0 : 1;
			s.Write(String.Format("<{0:X}>", exists));
			if (exists != 0)
			{
				s.Write("[");
				s.Write(String.Format("<{0:X}>", Data.Length));
				SerializeByteArray(s, Data);
				s.Write("]");
			}
			#endregion // Data
			s.Write(">");
		}

		/// returns false when nothing else in stream
		public bool Deserialize(StreamReader s, char containerEndChar)
		{
			char[] ca = new char[2];

			// check for container end
			s.Read(ca, 0, 1);
			if (ca[0] == containerEndChar)
			{
				// nothing more to read from stream
				return false;
			}
			if (ca[0] != '<')
			{
				throw new FormatException("class serialization does not start with '<'");
			}

			#region Data
			{
				Int32 exists;
				DeserializeInt(s, '*', out exists);
				if (exists != 0)
				{
					Data = new byte[0];

					// expected container start - consume it
					s.Read(ca, 0, 1);
					if (ca[0] != '[')
					{
						throw new FormatException("List serialization does not start with '['");
					}
					Int32 tempLen;
					// A false result from reading the length is treated as a malformed field.
					if (!DeserializeInt(s, ']', out tempLen)) throw new Exception("Unexpected byte array length format");
					if (tempLen < 0) throw new FormatException("Byte array length is negative");
					// Rejecting negative lengths and, on seekable streams, lengths larger than the
					// whole stream keeps a bad length field from allocating an oversized array.
					if (s.BaseStream.CanSeek && tempLen > s.BaseStream.Length) throw new FormatException("Byte array length exceeds stream length");
					Data = new byte[tempLen];
					DeserializeToByteArray(s, Data);
					// expected container end - consume it
					s.Read(ca, 0, 1);
					if (ca[0] != ']')
					{
						throw new FormatException("List serialization does not end with ']'");
					}
				}
			}
			#endregion // Data

			// expected container end - consume it
			s.Read(ca, 0, 1);
			if (ca[0] != '>')
			{
				throw new FormatException("class serialization does not end with '>'");
			}

			return true;
		}

		/// deserializes to this instance, returns when reaches the end of the stream
		public override void Deserialize(StreamReader s)
		{
			// read instance seriazliation into this instance
			bool containerEndFound = Deserialize(s, '*');

			if (!containerEndFound)
			{
				throw new FormatException("main class deserialization failed");
			}
		}

		public override int CompareTo(Object o)
		{
			int res;
			var other = (ReadFromFileRsp_SR)o;
			#region Data
			{
				bool nullCheck1 = Data == null;
				bool nullCheck2 = other.Data == null;
				// Bool comparison puts false before true, so a non-null buffer sorts before a null
				// one, and two nulls compare equal.
				res = nullCheck1.CompareTo(nullCheck2);
				if (res != 0) return res;

				if (!nullCheck1)
				{
					// Shorter buffers sort first; equal lengths are compared byte by byte as
					// unsigned values.
					if (Data.Length != other.Data.Length) return Data.Length - other.Data.Length;
					for (int i = 0; i < Data.Length; ++i)
					{
						res = Data[i].CompareTo(other.Data[i]);
						if (res != 0) return res;
					}
				}
			}
			#endregion // Data

			return 0;
		}

		public override bool Equals(Object obj)
		{
			if (obj == null || this.GetType() != obj.GetType())
			{
				return false;
			}
			return CompareTo(obj) == 0;
		}
		public override int GetHashCode()
		{
			int hc = 0;
			// This hashes the array contents, so two equal arrays held in separate buffers
			// hash the same.
			if (Data != null)
			{
				// Starting at 1 keeps an empty array apart from null, which hashes to 0; bytes {2,
				// 5} give 1*31+2 = 33, then 33*31+5 = 1028.
				hc = 1;
				foreach (byte b in Data) hc = unchecked(hc * 31 + b);
			}
			return hc;
		}
		public override String ToString()
		{
			StringBuilder mySb = new StringBuilder();
			mySb.Append("<");
			mySb.Append("Data=");
			if (Data == null)
			{
				mySb.Append("NA");
			}
			else
			{
				mySb.Append(Data.ToString());
			}
			mySb.Append(" ");
			mySb.Append(">");
			return mySb.ToString();
		}
		public override void SetRandom(Random rand)
		{
			#region Data
			// About half of random instances get a null buffer; the rest get 0 to 999 random
			// bytes.
			bool exists = rand.Next(0, Int32.MaxValue) % 2 != 0;
			if (exists)
			{
				Data = new byte[0];
				var maximumByteArrayType = rand.Next(0, 1000);
				Data = new byte[maximumByteArrayType];
				for (int i = 0; i < maximumByteArrayType; ++i)
				{
					Data[i] = (Byte)rand.Next(0, Byte.MaxValue);
				}
			}
			else
			{
				Data = null;
			}
			#endregion // Data
		}

	}
}
