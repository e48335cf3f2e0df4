using System;

using Belrinia.Capi.Structures;

namespace Belrinia.Capi.Helper
{
	public class NumberParts
	{
		private Byte[] internationalAccessCodes;
		private Byte[] buffer;
		public string InternationalAccessCode;
		public string AreaCode;
		public string Number;

		public NumberParts(string number, BitArray areaCodes)
		{
		}

		public Byte[] InternationalAccessCodes { get { return null; } set {} }
	}
}
