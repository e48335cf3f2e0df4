/*
 * Contract that matches DataStructure's public reading and writing members: positioned and
 * sequential reads, blocks and strings with a length prefix, and fixed-size writes. DataStructure
 * implements it, and the ReadStructure and WriteStructure members name that class directly.
 */
namespace Belrinia.Capi.Structures
{
	public interface IDataStructure
	{
		byte[] ToArray(int index);

		/// <summary>
		/// In DataStructure this reads one byte, or 0xFF followed by a 16-bit value.
		/// </summary>
		int ReadLength();

		void Seek(int index);

		DataStructure ReadStructure();

		DataStructure ReadStructure(System.Type type);

		string ReadString();

		string ReadString(int length);

		int ReadByte();

		byte ReadByte(int pos);

		bool ReadBoolean();

		bool ReadBoolean(int pos);

		int ReadUInt16();

		int ReadUInt16(int pos);

		int ReadInt32();

		int ReadInt32(int pos);

		long ReadInt64();

		long ReadInt64(int pos);

		byte[] ReadBytes(int count);

		byte[] ReadBytes(int count, int position);

		void WriteBoolean(bool value);

		void WriteInt64(long value);

		void WriteUInt16(ushort val);

		void WriteInt(int val);

		void WriteLength(int length);

		void WriteString(string content, int length);

		void WriteString(string content);

		void WriteStructure(DataStructure dataStructure);

		void WriteBytes(byte[] buffer);

		string GetAdditionalInformations();
	}
}
