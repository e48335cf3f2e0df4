namespace Belrinia.Capi.Helper
{
	public static class ByteArray
	{
		public static byte[] Shrink(byte[] array, byte value)
		{
			return null;
		}

		public static byte[] Unshrink(byte[] array, byte value)
		{
			return null;
		}
	}
}
