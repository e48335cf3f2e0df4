/*
 * Decodes and encodes a called party number structure: one octet that packs the number type and
 * numbering plan, followed by the digits as ASCII text. ReadMessageData splits that octet with
 * masks and takes the remaining bytes as the number. WriteMessageData rebuilds the octet and
 * appends the digits. Number reads as an empty string until one is set or read.
 */
using System;

using Belrinia.Capi;
using Belrinia.Capi.Enumerations;
using Belrinia.Capi.Helper;
using Belrinia.Capi.Structures;

namespace Belrinia.Capi.Structures
{
	/// <summary>
	/// Class representing the CAPI CalledPartyNumber.
	/// </summary>
	public class CalledPartyNumber : DataStructure
	{
		private String number;
		private NumberType numberType;
		private NumberingPlan numberingPlan;

		#region [ Constructors ] --------------------

		public CalledPartyNumber()
		{
		}

		public CalledPartyNumber(byte[] buffer)
			: base(buffer)
		{
		}

		#endregion

		protected override void ReadMessageData()
		{
			if (this.Count == 0)
				return;
			// Example: octet 0x81 gives type 0x00 and plan 0x01; the top bit is dropped on read
			// and always set on write.
			int octet = this.ReadByte(0);
			this.numberType = (NumberType)(octet & 0x70);
			this.numberingPlan = (NumberingPlan)(octet & 0x0F);
			// Count − 1 is the number of bytes after the type and plan octet.
			this.number = this.ReadString(this.Count - 1);
		}

		protected override void WriteMessageData()
		{
			this.SetLength(0);
			// The type and plan are ORed in unmasked, so they must already lie within 0x70 and
			// 0x0F or they spill into the other field's bits.
			this.WriteByte((byte)(0x80 | (int)this.numberType | (int)this.numberingPlan));
			// Goes through the Number getter, so an unset number writes no digits after the octet.
			this.WriteBytes(System.Text.Encoding.ASCII.GetBytes(this.Number));
		}
	    
		#region [ Public Properties ] ---------------

		public String Number
		{
			get { return this.number ?? ""; }
			set { this.number = value; }
		}

		public NumberType NumberType
		{
			get { return this.numberType; }
			set { this.numberType = value; }
		}

		public NumberingPlan NumberingPlan
		{
			get { return this.numberingPlan; }
			set { this.numberingPlan = value; }
		}


		#endregion

		public override string ToString()
		{
			return this.Number;
		}
	}
}
