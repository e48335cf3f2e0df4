/*
 * Keeps a bit buffer with one cursor shared by reading and writing, taking the most significant
 * bit of each byte first. The constructor picks the mode: the parameterless one makes a writable
 * buffer that grows, the size constructor a writable buffer with a fixed bit count, and the
 * byte-array constructor a read-only view of the given array. Seek moves the cursor, and each read
 * or write advances it by one bit.
 */
using System;
using System.Collections;

namespace Belrinia.Capi.Structures
{
	public class BitArray
	{
		private Boolean growable;
		private Boolean writable;
		/// <summary>
		/// Counts bits, not bytes; SizeInBytes rounds it up.
		/// </summary>
		private Int32 size;
		private Byte[] buffer;
		private Int32 position;

		#region [ Constructors ] --------------------

		/// <summary>
		/// Creates an empty bit buffer that grows as bits are written.
		/// </summary>
		public BitArray()
		{
			this.growable = true;
			this.writable = true;
			this.buffer = new Byte[0];
		}

		/// <summary>
		/// Creates a bit buffer of <paramref name="size"/> bits that does not grow.
		/// </summary>
		public BitArray(Int32 size)
		{
			this.writable = true;
			this.size = size;
			// Example: 10 bits need (10 + 7) / 8 = 2 bytes.
			this.buffer = new Byte[(size + 7) / 8];
		}

		/// <summary>
		/// Creates a bit buffer that reads <paramref name="buffer"/>.
		/// </summary>
		public BitArray(byte[] buffer)
		{
			this.size = buffer.Length * 8;
			// The array is assigned as it stands, so later changes to it show through Bits and
			// ReadBit.
			this.buffer = buffer;
		}

		#endregion

		#region [ Public Properties ] ---------------

		public Boolean Growable { get { return this.growable; } }

		public Boolean Writable { get { return this.writable; } }

		public Int32 SizeInBytes { get { return (this.size + 7) / 8; } }

		public Byte[] Bits { get { return this.buffer; } }

		public Int32 Position { get { return this.position; } }

		#endregion

		#region [ Public Methods ] ------------------

		public void Seek(Int32 newPosition)
		{
			// Only negative positions are rejected; a position past the end is accepted, and on a
			// fixed-size array the next ReadBit or WriteBit throws.
			if (newPosition < 0)
				throw new ArgumentOutOfRangeException("newPosition");
			this.position = newPosition;
		}

		/// <summary>
		/// Reads the bit at Position, the most significant bit of each byte first.
		/// </summary>
		/// <returns>0 or 1</returns>
		public Int32 ReadBit()
		{
			// The bound is the byte length, not size, so in a 10-bit array the padding bits 10 to
			// 15 can still be read.
			if (this.position >= this.buffer.Length * 8)
				throw new InvalidOperationException("No bit left to read.");
			// Example: position 10 reads byte 1, shifted right by 7 − 2 = 5.
			int bit = (this.buffer[this.position >> 3] >> (7 - (this.position & 7))) & 1;
			this.position++;
			return bit;
		}

		public string ReadBits(Int32 count)
		{
			// If the end is reached partway, the exception comes after the cursor has already
			// moved past the bits read so far.
			char[] bits = new char[count];
			for (int index = 0; index < count; index++)
				bits[index] = this.ReadBit() == 1 ? '1' : '0';
			return new string(bits);
		}

		public void WriteBit(Int32 value)
		{
			if (!this.writable)
				throw new InvalidOperationException("The bit array is read-only.");
			// Growth sets size to one past the cursor, so a write after a far Seek extends the
			// buffer and leaves the skipped bits zero.
			if (this.position >= this.size)
			{
				if (!this.growable)
					throw new InvalidOperationException("The bit array is full.");
				this.size = this.position + 1;
				Array.Resize(ref this.buffer, this.SizeInBytes);
			}
			// Example: position 10 gives mask 0x80 >> 2 = 0x20 in byte 1; a set ORs it in, a clear
			// ANDs with its complement, and the other bits stay.
			int mask = 0x80 >> (this.position & 7);
			// Any nonzero value counts as a 1.
			if (value != 0)
				this.buffer[this.position >> 3] |= (Byte)mask;
			else
				this.buffer[this.position >> 3] &= (Byte)~mask;
			this.position++;
		}

		public void WriteBit(Boolean value)
		{
			this.WriteBit(value ? 1 : 0);
		}

		public void WriteBit(string value)
		{
			if (value.Length != 1)
				throw new ArgumentException("A bit is \"0\" or \"1\".", "value");
			this.WriteBit(value[0]);
		}

		public void WriteBit(char value)
		{
			if (value != '0' && value != '1')
				throw new ArgumentException("A bit is '0' or '1'.", "value");
			this.WriteBit(value == '1' ? 1 : 0);
		}

		public void WriteBits(string value)
		{
			// Characters are checked one at a time, so an invalid one throws after the earlier
			// bits are already written.
			foreach (char bit in value)
				this.WriteBit(bit);
		}

		#endregion
	}
}
