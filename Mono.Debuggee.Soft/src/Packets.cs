/*
 * Encodes and decodes packets in big-endian byte order. PacketReader parses the header in its
 * constructor and then reads forward from one shared offset, so callers must read fields in
 * exactly the order the sender wrote them. PacketWriter collects data bytes in a list, and
 * GetPacket puts the header in front of them. Connection uses a header's length to collect a whole
 * packet before building a PacketReader, and it sends the array GetPacket returns.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Mono.Debuggee.Soft
{
	/// <summary>
	/// Reads one packet: the 11-byte big-endian header (length, id, flags, then command set and
	/// command, or an error code on a reply), then the data, value by value.
	/// </summary>
	public class PacketReader
	{
		/// <summary>
		/// 4 bytes of length, 4 of id, 1 of flags and 2 more: 4 + 4 + 1 + 2 = 11.
		/// </summary>
		public const int HeaderLength = 11;
		/// <summary>
		/// Only the top bit of the flags byte marks a reply; GetPacket called with flags 0 builds a
		/// command.
		/// </summary>
		public const byte ReplyFlag = 0x80;

		readonly byte[] packet;
		int offset;

		public PacketReader (byte[] packet)
		{
			this.packet = packet;
			// Skips the length field, which Connection has already used to size this array.
			offset = 4;
			Id = ReadInt ();
			IsReply = (ReadByte () & ReplyFlag) != 0;
			// Either branch reads two bytes, so the data always starts at offset 11.
			if (IsReply) {
				ErrorCode = (ErrorCode)ReadShort ();
			} else {
				CommandSet = (CommandSet)ReadByte ();
				Command = ReadByte ();
			}
		}

		public int Id { get; }
		public bool IsReply { get; }
		public CommandSet CommandSet { get; }
		public int Command { get; }
		public ErrorCode ErrorCode { get; }

		public byte ReadByte ()
		{
			// No bounds check of its own: reading past the end of the packet throws
			// IndexOutOfRangeException from the array access.
			return packet [offset++];
		}

		public bool ReadBool ()
		{
			return ReadByte () != 0;
		}

		public short ReadShort ()
		{
			// C# evaluates operands left to right, so the first byte read becomes the high byte:
			// 0x00 then 0x64 gives 100.
			return (short)((ReadByte () << 8) | ReadByte ());
		}

		public int ReadInt ()
		{
			return (ReadByte () << 24) | (ReadByte () << 16) | (ReadByte () << 8) | ReadByte ();
		}

		public long ReadLong ()
		{
			// Each half is cast to uint first, so a negative low int doesn't sign-extend over the
			// high half: halves 1 and 0xFFFFFFFF give 0x1FFFFFFFF, not -1.
			return ((long)(uint)ReadInt () << 32) | (uint)ReadInt ();
		}

		public long ReadId ()
		{
			// Ids travel as 4 bytes and are sign-extended into a long, the form WriteId produces.
			return ReadInt ();
		}

		/// <summary>
		/// Reads no count prefix, unlike WriteIds, which writes the length first; pairing the two
		/// means reading that int and passing it in as count.
		/// </summary>
		public long[] ReadIds (int count)
		{
			var ids = new long [count];
			for (int i = 0; i < count; i++)
				ids [i] = ReadId ();
			return ids;
		}

		public byte[] ReadBytes (int count)
		{
			var bytes = new byte [count];
			Buffer.BlockCopy (packet, offset, bytes, 0, count);
			offset += count;
			return bytes;
		}

		public string ReadString ()
		{
			// The length counts UTF-8 bytes, not characters: "é" takes 2.
			var length = ReadInt ();
			var s = Encoding.UTF8.GetString (packet, offset, length);
			offset += length;
			return s;
		}

		public ValueImpl ReadValue ()
		{
			var type = ReadByte ();
			// Integer types up to 32 bits and Char all take four bytes and are narrowed after
			// reading; I8, U8 and R8 take eight, and R4 and R8 are rebuilt from their bit
			// patterns.
			switch ((ElementType)type) {
			case ElementType.Boolean:
				return new ValueImpl { Type = ElementType.Boolean, Value = ReadBool () };
			case ElementType.Char:
				return new ValueImpl { Type = ElementType.Char, Value = (char)ReadInt () };
			case ElementType.I1:
				return new ValueImpl { Type = ElementType.I1, Value = (sbyte)ReadInt () };
			case ElementType.U1:
				return new ValueImpl { Type = ElementType.U1, Value = (byte)ReadInt () };
			case ElementType.I2:
				return new ValueImpl { Type = ElementType.I2, Value = (short)ReadInt () };
			case ElementType.U2:
				return new ValueImpl { Type = ElementType.U2, Value = (ushort)ReadInt () };
			case ElementType.I4:
				return new ValueImpl { Type = ElementType.I4, Value = ReadInt () };
			case ElementType.U4:
				return new ValueImpl { Type = ElementType.U4, Value = (uint)ReadInt () };
			case ElementType.I8:
				return new ValueImpl { Type = ElementType.I8, Value = ReadLong () };
			case ElementType.U8:
				return new ValueImpl { Type = ElementType.U8, Value = (ulong)ReadLong () };
			case ElementType.R4:
				return new ValueImpl { Type = ElementType.R4, Value = BitConverter.Int32BitsToSingle (ReadInt ()) };
			case ElementType.R8:
				return new ValueImpl { Type = ElementType.R8, Value = BitConverter.Int64BitsToDouble (ReadLong ()) };
			case ElementType.String:
			case ElementType.Class:
			case ElementType.Object:
				return new ValueImpl { Type = (ElementType)type, Objid = ReadId () };
			// The null tag is not an ElementType member, so it is matched through a cast and
			// yields default(ValueImpl). Any other unknown byte throws.
			case (ElementType)ValueTypeId.VALUE_TYPE_ID_NULL:
				return new ValueImpl ();
			default:
				throw new NotImplementedException ("Value of element type " + type);
			}
		}
	}

	/// <summary>
	/// Builds one packet's data; GetPacket puts the header in front of it.
	/// </summary>
	public class PacketWriter
	{
		readonly List<byte> data = new List<byte> ();

		public void WriteByte (byte value)
		{
			data.Add (value);
		}

		public void WriteBool (bool value)
		{
			WriteByte (value ? (byte)1 : (byte)0);
		}

		public void WriteShort (short value)
		{
			WriteByte ((byte)(value >> 8));
			WriteByte ((byte)value);
		}

		public void WriteInt (int value)
		{
			WriteByte ((byte)(value >> 24));
			WriteByte ((byte)(value >> 16));
			WriteByte ((byte)(value >> 8));
			WriteByte ((byte)value);
		}

		public void WriteLong (long value)
		{
			WriteInt ((int)(value >> 32));
			WriteInt ((int)value);
		}

		public void WriteId (long id)
		{
			// Writes only the low 32 bits, the 4-byte form that ReadId reads back.
			WriteInt ((int)id);
		}

		public void WriteIds (long[] ids)
		{
			WriteInt (ids.Length);
			foreach (var id in ids)
				WriteId (id);
		}

		public void WriteBytes (byte[] bytes)
		{
			data.AddRange (bytes);
		}

		public void WriteString (string s)
		{
			// A null string goes out with length 0, so it reads back as "".
			var bytes = Encoding.UTF8.GetBytes (s ?? "");
			WriteInt (bytes.Length);
			WriteBytes (bytes);
		}

		public void WriteStrings (string[] strings)
		{
			WriteInt (strings.Length);
			foreach (var s in strings)
				WriteString (s);
		}

		public void WriteValue (ValueImpl value)
		{
			// This check comes before Type is looked at, so any value with no Value and a zero
			// Objid is sent as the null tag alone.
			if (value.Value == null && value.Objid == 0) {
				WriteByte ((byte)ValueTypeId.VALUE_TYPE_ID_NULL);
				return;
			}
			WriteByte ((byte)value.Type);
			switch (value.Type) {
			case ElementType.I8:
				WriteLong ((long)value.Value);
				break;
			case ElementType.U8:
				// unchecked keeps the bits of a ulong above long.MaxValue, and ReadValue's cast
				// back to ulong restores the value.
				WriteLong (unchecked ((long)(ulong)value.Value));
				break;
			case ElementType.R4:
				WriteInt (BitConverter.SingleToInt32Bits ((float)value.Value));
				break;
			case ElementType.R8:
				WriteLong (BitConverter.DoubleToInt64Bits ((double)value.Value));
				break;
			case ElementType.String:
			case ElementType.Class:
			case ElementType.Object:
				WriteId (value.Objid);
				break;
			case ElementType.Boolean:
				WriteBool ((bool)value.Value);
				break;
			case ElementType.Char:
				WriteInt ((char)value.Value);
				break;
			default:
				// I1 to U4 land here, are widened through Convert.ToInt64 and then cut to the 32
				// bits ReadValue expects. For example, uint 0xFFFFFFFF becomes 4294967295, is cut
				// to -1 and is written as FF FF FF FF; ReadValue's (uint) cast turns that back
				// into 4294967295.
				WriteInt (unchecked ((int)Convert.ToInt64 (value.Value)));
				break;
			}
		}

		/// <summary>
		/// The whole packet: header, then the data written so far.
		/// </summary>
		public byte[] GetPacket (int id, byte flags, byte b1, byte b2)
		{
			var header = new PacketWriter ();
			// The length counts the 11 header bytes too: 5 bytes of data give 16.
			header.WriteInt (PacketReader.HeaderLength + data.Count);
			header.WriteInt (id);
			header.WriteByte (flags);
			header.WriteByte (b1);
			header.WriteByte (b2);
			// Copies into a separate writer and leaves this writer's data untouched, so calling
			// GetPacket again puts the same data under a new header.
			header.data.AddRange (data);
			return header.data.ToArray ();
		}
	}
}
