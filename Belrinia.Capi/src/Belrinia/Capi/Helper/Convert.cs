using System;

namespace Belrinia.Capi.Helper
{
	public static class Convert
	{
		/// <summary>
		/// Gives <paramref name="value"/> as upper-case hex digits, at least <paramref name="length"/> of them.
		/// </summary>
		public static string ToHex(Int32 value, Int32 length)
		{
			return value.ToString("X" + length);
		}

		/// <summary>
		/// Gives an integer or enum value as upper-case hex digits, at least <paramref name="length"/> of them.
		/// </summary>
		public static string ToHex(object value, Int32 length)
		{
			if (value is UInt64)
				return ((UInt64)value).ToString("X" + length);
			return System.Convert.ToInt64(value).ToString("X" + length);
		}
	}
}
