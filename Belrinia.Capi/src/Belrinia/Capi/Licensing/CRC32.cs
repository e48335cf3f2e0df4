/*
 * Computes the standard reflected CRC-32 with a 256-entry table that the static constructor builds
 * once. An instance keeps a running register that starts at all ones. Update folds bytes in one at
 * a time through UpdateCrc, and Value returns the complement of the register, which is the
 * finished checksum. Reset starts a new sum, and GetHashCode runs the whole sequence for one
 * buffer.
 */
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

		static Crc32()
		{
			Crc32.hashTable = new UInt32[256];
			for (UInt32 index = 0; index < 256; index++)
			{
				UInt32 entry = index;
				for (int bit = 0; bit < 8; bit++)
					entry = (entry & 1) != 0 ? (entry >> 1) ^ 0xEDB88320 : entry >> 1;
				Crc32.hashTable[index] = entry;
			}
		}

		public Crc32()
		{
			this.crc32 = DefaultSeed;
		}

		#endregion
		
		#region [ Private Routines ] -----------------------------------------

		internal static uint UpdateCrc(UInt32 seed, Byte value)
		{
			// The low byte of the register XOR the input byte picks the table entry, which is then
			// XORed with the register shifted down one byte.
			return Crc32.hashTable[(seed ^ value) & 0xFF] ^ (seed >> 8);
		}

		#endregion
		
		#region [ Public Routines ] ------------------------------------------

		/// <summary>
		/// Gives the CRC-32 (IEEE 802.3) of <paramref name="buffer"/>.
		/// </summary>
		public static UInt32 GetHashCode(Byte[] buffer)
		{
			// Example: the ASCII bytes of "123456789" give 0xCBF43926.
			Crc32 crc = new Crc32();
			crc.Update(buffer);
			return (UInt32)crc.Value;
		}

		public void Reset()
		{
			this.crc32 = DefaultSeed;
		}

		public void Update(Byte[] buffer)
		{
			this.Update(buffer, 0, buffer.Length);
		}

		public void Update(Byte[] buffer, Int32 offset, Int32 count)
		{
			// Only the array indexer checks bounds, so a range past the end throws
			// IndexOutOfRangeException partway, after the earlier bytes are already folded in.
			for (int index = offset; index < offset + count; index++)
				this.crc32 = UpdateCrc(this.crc32, buffer[index]);
		}

		#endregion

		#region [ Public Properties ] ----------------------------------------

		/// <summary>
		/// Gets or sets the CRC of the bytes so far (the running value, complemented).
		/// </summary>
		public Int64 Value { get { return ~this.crc32; } set { this.crc32 = ~(UInt32)value; } }

		#endregion
	}
}
