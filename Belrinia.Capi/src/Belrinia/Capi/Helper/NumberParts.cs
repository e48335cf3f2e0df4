using System;

using Belrinia.Capi.Structures;

namespace Belrinia.Capi.Helper
{
	public class NumberParts
	{
		private Byte[] internationalAccessCodes;
		private Byte[] buffer;
		private BitArray areaCodes;
		public string InternationalAccessCode;
		public string AreaCode;
		public string Number;

		/// <summary>
		/// Splits <paramref name="number"/> into international access code, area code and number.
		/// </summary>
		public NumberParts(string number, BitArray areaCodes)
		{
			this.internationalAccessCodes = System.Text.Encoding.ASCII.GetBytes("00");
			this.buffer = System.Text.Encoding.ASCII.GetBytes(number);
			this.areaCodes = areaCodes;
			this.Split();
		}

		/// <summary>
		/// Gets or sets the international access code, "00" unless set; setting it splits the number again.
		/// </summary>
		public Byte[] InternationalAccessCodes
		{
			get { return this.internationalAccessCodes; }
			set { this.internationalAccessCodes = value; this.Split(); }
		}

		private void Split()
		{
			string rest = System.Text.Encoding.ASCII.GetString(this.buffer);
			string accessCode = System.Text.Encoding.ASCII.GetString(this.internationalAccessCodes);
			this.InternationalAccessCode = "";
			if (rest.StartsWith("+"))
				this.InternationalAccessCode = "+";
			else if (accessCode.Length > 0 && rest.StartsWith(accessCode))
				this.InternationalAccessCode = accessCode;
			rest = rest.Substring(this.InternationalAccessCode.Length);

			this.AreaCode = Belrinia.Capi.Helper.Number.GetAreaCode(rest, this.areaCodes);
			this.Number = rest.TrimStart('0').Substring(this.AreaCode.Length);
		}
	}
}
