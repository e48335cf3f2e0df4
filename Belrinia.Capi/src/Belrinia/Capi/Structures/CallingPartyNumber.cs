/*
 * Parses and builds a party number struct: one octet that holds the type of number and the
 * numbering plan, a second octet that is skipped on read, then the digits as ASCII. Parsing runs
 * from the base buffer constructor through ReadMessageData. Encoding runs when a parent calls
 * WriteStructure, which calls WriteMessageData before it copies the bytes.
 */
using Belrinia.Capi;
using Belrinia.Capi.Enumerations;

namespace Belrinia.Capi.Structures
{
  public class CallingPartyNumber: DataStructure {
    private string number;
    private NumberType numberType;
    private NumberingPlan numberingPlan;

    public CallingPartyNumber() {
    }

    public CallingPartyNumber(byte[] buffer)
      : base(buffer) {
    }

    public string Number {
      get { return this.number ?? ""; }
      set { this.number = value; }
    }

    public NumberType NumberType {
      get { return this.numberType; }
      set { this.numberType = value; }
    }

    public NumberingPlan NumberingPlan {
      get { return this.numberingPlan; }
      set { this.numberingPlan = value; }
    }

    protected override void ReadMessageData() {
      // Shorter buffers leave every field at its default, so Number reads as an empty string and
      // both enums read as Unknown.
      if (this.Count < 2)
        return;
      // Example: octet 0x21 gives type 0x20 (National) and plan 0x01 (Telephony).
      int octet = this.ReadByte(0);
      this.numberType = (NumberType)(octet & 0x70);
      this.numberingPlan = (NumberingPlan)(octet & 0x0F);
      // Skips the second octet and takes every later byte as digits, so a 2-byte buffer gives an
      // empty number.
      this.Seek(2);
      this.number = this.ReadString(this.Count - 2);
    }

    /// <summary>
    /// Writes type of number and numbering plan, the presentation octet (allowed, user-provided)
    /// and the digits.
    /// </summary>
    protected override void WriteMessageData() {
      // Clears earlier content so that encoding twice does not append a second copy; MemoryStream
      // also moves Position back to 0.
      this.SetLength(0);
      // The OR relies on each value staying within its own bits (type 0x70, plan 0x0F); National
      // with Telephony writes 0x21.
      this.WriteByte((byte)((int)this.numberType | (int)this.numberingPlan));
      this.WriteByte(0x80);
      // Number never returns null, so an unset number writes only the two header octets.
      this.WriteBytes(System.Text.Encoding.ASCII.GetBytes(this.Number));
    }

    public override string ToString() {
      return this.Number;
    }
  }
}
