/*
 * A growable byte buffer, built on MemoryStream, for reading and writing CAPI-style structs:
 * integers in BitConverter byte order, ASCII strings, and blocks with a length prefix. That prefix
 * is one byte, or 0xFF followed by a 16-bit value when the length is 255 or more. Subclasses parse
 * in ReadMessageData, which the buffer constructor calls after loading the bytes, and encode in
 * WriteMessageData, which WriteStructure calls before copying a child into its parent. Reads and
 * writes share the stream Position; overloads that take a position seek there first.
 */
using System;
using System.IO;
using System.Text;
using Belrinia.Capi.Logging;

namespace Belrinia.Capi.Structures {
  public class DataStructure: MemoryStream, IDataStructure {
    public DataStructure() {
    }

    public DataStructure(byte[] buffer) {
      this.Write(buffer, 0, buffer.Length);
      this.Position = 0;
      // Called from this base constructor, so a subclass override runs before that subclass's own
      // constructor body; Position 0 lets it read from the start.
      this.ReadMessageData();
    }

    /// <summary>
    /// Copies count bytes starting at index; an invalid range throws before anything is parsed.
    /// </summary>
    public DataStructure(byte[] buffer, int index, int count)
      : this(ExtractRange(buffer, index, count)) {
    }

    /// <summary>
    /// Creates a structure from values: a number is written as a byte, a string as its characters.
    /// </summary>
    public DataStructure(params object[] values) {
      // Strings go in without a length prefix. Other values pass through Convert.ToInt32 and keep
      // only the low byte, so 300 becomes 44 and null becomes 0; ReadMessageData is not called.
      foreach (object value in values) {
        if (value is string)
          this.WriteBytes(Encoding.ASCII.GetBytes((string)value));
        else
          this.WriteByte((byte)System.Convert.ToInt32(value));
      }
      this.Position = 0;
    }

    /// <summary>
    /// Gets the number of bytes in the structure.
    /// </summary>
    public int Count { get { return (int)this.Length; } }

    private static byte[] ExtractRange(byte[] buffer, int index, int count) {
      byte[] result = new byte[count];
      Array.Copy(buffer, index, result, 0, count);
      return result;
    }

    public override void Flush() {}

    /// <summary>
    /// Ignores Position; an index past Count gives a negative length and throws.
    /// </summary>
    public byte[] ToArray(int index) { return ExtractRange(this.ToArray(), index, this.Count - index); }

    /// <summary>
    /// Bytes 0x01 0xAB give "01 AB"; an empty structure gives an empty string.
    /// </summary>
    public string ToHex() { return BitConverter.ToString(this.ToArray()).Replace("-", " "); }

    internal static byte[] ExtractBytes(byte[] buffer, int index) {
      // Example: FF 2C 01 gives length 0x012C = 300, with the data starting at index + 3; this
      // path reads the low byte first on any platform.
      int length = buffer[index];
      if (length != 0xFF)
        return ExtractRange(buffer, index + 1, length);
      return ExtractRange(buffer, index + 3, buffer[index + 1] | (buffer[index + 2] << 8));
    }

    public virtual int ReadLength() {
      // At the end of the stream ReadByte yields -1, which is returned unchanged as the length.
      int length = this.ReadByte();
      return length == 0xFF ? this.ReadUInt16() : length;
    }

    public void Seek(int index) {
      // Sets an absolute position; MemoryStream allows a position past the end, after which reads
      // find no bytes.
      this.MoveTo(index);
    }

    private void MoveTo(int position) {
      this.Position = position;
    }

    /// <summary>
    /// Reads a length prefix and then that many bytes, leaving Position just past the block; the
    /// new structure starts at Position 0.
    /// </summary>
    public DataStructure ReadStructure() { return new DataStructure(this.ReadBytes(this.ReadLength())); }

    /// <summary>
    /// The type needs a public constructor that takes byte[], whose base call then runs that type's
    /// ReadMessageData; without one, Activator throws.
    /// </summary>
    public DataStructure ReadStructure(Type type) { return (DataStructure)Activator.CreateInstance(type, this.ReadBytes(this.ReadLength())); }

    public string ReadString() { return this.ReadString(this.ReadLength()); }

    /// <summary>
    /// ASCII decoding turns bytes above 0x7F into '?'.
    /// </summary>
    public string ReadString(int length) { return Encoding.ASCII.GetString(this.ReadBytes(length)); }

    public override int ReadByte() { return base.ReadByte(); }

    /// <summary>
    /// At or past the end, the -1 from ReadByte is cast to 0xFF rather than failing.
    /// </summary>
    public byte ReadByte(int pos) { this.MoveTo(pos); return (byte)this.ReadByte(); }

    public bool ReadBoolean() { return this.ReadByte() != 0; }

    public bool ReadBoolean(int pos) { this.MoveTo(pos); return this.ReadBoolean(); }

    /// <summary>
    /// Returns 0 to 65535, in BitConverter byte order.
    /// </summary>
    public int ReadUInt16() { return BitConverter.ToUInt16(this.ReadBytes(2), 0); }

    public int ReadUInt16(int pos) { this.MoveTo(pos); return this.ReadUInt16(); }

    public int ReadInt32() { return BitConverter.ToInt32(this.ReadBytes(4), 0); }

    public int ReadInt32(int pos) { this.MoveTo(pos); return this.ReadInt32(); }

    public long ReadInt64() { return BitConverter.ToInt64(this.ReadBytes(8), 0); }

    public long ReadInt64(int pos) { this.MoveTo(pos); return this.ReadInt64(); }

    public byte[] ReadBytes(int count) {
      byte[] result = new byte[count];
      // MemoryStream.Read returns every available byte in one call, so a single call is enough; a
      // short read still advances Position before the throw, and a count of 0 gives an empty
      // array.
      if (this.Read(result, 0, count) < count)
        throw new EndOfStreamException("The structure holds fewer than " + count + " bytes.");
      return result;
    }

    public byte[] ReadBytes(int count, int position) { this.MoveTo(position); return this.ReadBytes(count); }

    public void WriteBoolean(bool value) {
      this.WriteByte((byte)(value ? 1 : 0));
    }

    public void WriteInt64(long value) {
      this.WriteBytes(BitConverter.GetBytes(value));
    }

    public void WriteUInt16(ushort val) {
      this.WriteBytes(BitConverter.GetBytes(val));
    }

    public void WriteInt(int val) {
      this.WriteBytes(BitConverter.GetBytes(val));
    }

    public virtual void WriteLength(int length) {
      // Example on a little-endian host: 254 writes FE, 255 writes FF FF 00, and 300 writes FF 2C
      // 01; the ushort cast wraps lengths above 65535.
      if (length < 0xFF)
        this.WriteByte((byte)length);
      else {
        this.WriteByte(0xFF);
        this.WriteUInt16((ushort)length);
      }
    }

    public void WriteString(string content, int length) {
      // Fixed width: "ABC" at length 5 writes 41 42 43 00 00, and longer text is cut off at
      // length.
      byte[] buffer = new byte[length];
      Encoding.ASCII.GetBytes(content, 0, Math.Min(content.Length, length), buffer, 0);
      this.WriteBytes(buffer);
    }

    public void WriteString(string content) {
      // The prefix counts characters, which equals the ASCII byte count because each character
      // encodes to one byte.
      this.WriteLength(content.Length);
      this.WriteBytes(Encoding.ASCII.GetBytes(content));
    }

    /// <summary>
    /// Writes <paramref name="dataStructure"/> as a CAPI struct: its length, then its bytes as
    /// its properties encode them; null is written as the empty struct.
    /// </summary>
    public void WriteStructure(DataStructure dataStructure) {
      if (dataStructure == null) {
        this.WriteLength(0);
        return;
      }
      // Refreshes the child's bytes from its properties; the base hook does nothing, so plain
      // structures are copied as they stand.
      dataStructure.WriteMessageData();
      // ToArray copies the whole buffer, whatever the child's Position is.
      byte[] content = dataStructure.ToArray();
      this.WriteLength(content.Length);
      this.WriteBytes(content);
    }

    public void WriteBytes(byte[] buffer) {
      this.Write(buffer, 0, buffer.Length);
    }

    public virtual string GetAdditionalInformations() { return this.ToHex(); }

    protected virtual void ReadMessageData() {
    }

    protected virtual void WriteMessageData() {
    }
  }
}
