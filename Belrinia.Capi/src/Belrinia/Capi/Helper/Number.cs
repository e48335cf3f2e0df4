using Belrinia.Capi;
using Belrinia.Capi.Structures;

namespace Belrinia.Capi.Helper
{
	public static class Number
	{
		/// <summary>
		/// Gives the shortest prefix of <paramref name="number"/>, after its leading zeros, whose
		/// bit is set in <paramref name="bitArray"/> (bit n: the digits of n form an area code),
		/// or "" when there is none.
		/// </summary>
		public static string GetAreaCode(string number, BitArray bitArray)
		{
			string digits = number.TrimStart('0');
			int value = 0;
			for (int length = 1; length <= digits.Length && char.IsDigit(digits[length - 1]); length++)
			{
				value = value * 10 + (digits[length - 1] - '0');
				if (value >= bitArray.SizeInBytes * 8)
					break;
				bitArray.Seek(value);
				if (bitArray.ReadBit() == 1)
					return digits.Substring(0, length);
			}
			return "";
		}

		private static void RemoveLeadingZeros(BitArray bitArray)
		{
		}
	}
}
