using System;
using System.IO;
using Belrinia.Capi.Logging;

namespace Belrinia.Capi.Structures {
  public class DataStructure: MemoryStream, IDataStructure {
    public DataStructure() {
    }

    public DataStructure(byte[] buffer) {
    }

    public DataStructure(byte[] buffer, int index, int count) {
    }

    public override void Flush() {}

    public byte[] ToArray(int index) { return null; }

    public string ToHex() { return ""; }

    internal static byte[] ExtractBytes(byte[] buffer, int index) { return null; }

    public virtual int ReadLength() { return 0; }

    public void Seek(int index) {
    }

    private void MoveTo(int position) {
    }

    public DataStructure ReadStructure() { return null; }

    public DataStructure ReadStructure(Type type) { return null; }

    public string ReadString() { return ""; }

    public string ReadString(int length) { return ""; }

    public override int ReadByte() { return 0; }

    public byte ReadByte(int pos) { return 0; }

    public bool ReadBoolean() { return true; }

    public bool ReadBoolean(int pos) { return true; }

    public int ReadUInt16() { return 0; }

    public int ReadUInt16(int pos) { return 0; }

    public int ReadInt32() { return 0; }

    public int ReadInt32(int pos) { return 0; }

    public long ReadInt64() { return 0; }

    public long ReadInt64(int pos) { return 0; }

    public byte[] ReadBytes(int count) { return null; }

    public byte[] ReadBytes(int count, int position) { return null; }

    public void WriteBoolean(bool value) {
    }

    public void WriteInt64(long value) {
    }

    public void WriteUInt16(ushort val) {
    }

    public void WriteInt(int val) {
    }

    public virtual void WriteLength(int length) {
    }

    public void WriteString(string content, int length) {
    }

    public void WriteString(string content) {
    }

    public void WriteStructure(DataStructure dataStructure) {
    }

    public void WriteBytes(byte[] buffer) {
    }

    public virtual string GetAdditionalInformations() { return ""; }

    protected virtual void ReadMessageData() {
    }

    protected virtual void WriteMessageData() {
    }
  }
}
