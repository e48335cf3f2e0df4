using System;

namespace Belrinia.Capi.Helper
{
	public static class Convert
	{
		public static string ToHex(Int32 value, Int32 length)
		{
			return "";
		}

		public static string ToHex(object value, Int32 length)
		{
			return "";
		}
	}
}
