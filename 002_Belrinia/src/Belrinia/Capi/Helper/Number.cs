using Belrinia.Capi;
using Belrinia.Capi.Structures;

namespace Belrinia.Capi.Helper
{
	public static class Number
	{
		public static string GetAreaCode(string number, BitArray bitArray)
		{
			return "";
		}

		private static void RemoveLeadingZeros(BitArray bitArray)
		{
		}
	}
}
