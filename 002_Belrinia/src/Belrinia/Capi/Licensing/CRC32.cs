using System;
using System.Security.Cryptography;
using System.Runtime.InteropServices;

namespace Belrinia.Capi.Licensing
{
	/// <summary>
	/// Provides a 32bit cyclic redundancy code (CRC) generator.
	/// </summary>
	[ComVisible(false)]
	public sealed class Crc32
	{
		private static readonly UInt32[] hashTable;
		private const UInt32 DefaultSeed = 0xffffffff;
		private UInt32 crc32;

		#region [ Constructor ] -----------------------------------------------

		public Crc32()
		{
		}

		#endregion
		
		#region [ Private Routines ] -----------------------------------------

		internal static uint UpdateCrc(UInt32 seed, Byte value)
		{
			return 0;
		}

		#endregion
		
		#region [ Public Routines ] ------------------------------------------

		public static UInt32 GetHashCode(Byte[] buffer)
		{
			return 0;
		}

		public void Reset()
		{
		}

		public void Update(Byte[] buffer)
		{
		}

		public void Update(Byte[] buffer, Int32 offset, Int32 count)
		{
		}

		#endregion

		#region [ Public Properties ] ----------------------------------------

		public Int64 Value { get { return 0; } set {} }

		#endregion
	}
}
