namespace Belrinia.Capi.Helper
{
	public static class ByteArray
	{
		/// <summary>
		/// Gives the bytes before the first <paramref name="value"/>, as a zero-terminated string is cut.
		/// </summary>
		public static byte[] Shrink(byte[] array, byte value)
		{
			int length = System.Array.IndexOf(array, value);
			if (length < 0)
				length = array.Length;
			byte[] result = new byte[length];
			System.Array.Copy(array, result, length);
			return result;
		}

		/// <summary>
		/// Gives <paramref name="array"/> with <paramref name="value"/> appended once.
		/// </summary>
		public static byte[] Unshrink(byte[] array, byte value)
		{
			byte[] result = new byte[array.Length + 1];
			System.Array.Copy(array, result, array.Length);
			result[array.Length] = value;
			return result;
		}
	}
}
