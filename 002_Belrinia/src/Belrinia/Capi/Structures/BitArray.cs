using System;
using System.Collections;

namespace Belrinia.Capi.Structures
{
	public class BitArray
	{
		private Boolean growable;
		private Boolean writable;
		private Int32 size;
		private Byte[] buffer;
		private Int32 position;

		#region [ Constructors ] --------------------

		public BitArray()
		{
		}

		public BitArray(Int32 size)
		{
		}

		public BitArray(byte[] buffer)
		{
		}

		#endregion

		#region [ Public Properties ] ---------------

		public Boolean Growable { get { return true; } }

		public Boolean Writable { get { return true; } }

		public Int32 SizeInBytes { get { return 0; } }

		public Byte[] Bits { get { return null; } }

		public Int32 Position { get { return 0; } }

		#endregion

		#region [ Public Methods ] ------------------

		public void Seek(Int32 newPosition)
		{
		}

		public Int32 ReadBit()
		{
			return 0;
		}

		public string ReadBits(Int32 count)
		{
			return "";
		}

		public void WriteBit(Int32 value)
		{
		}

		public void WriteBit(Boolean value)
		{
		}

		public void WriteBit(string value)
		{
		}

		public void WriteBit(char value)
		{
		}

		public void WriteBits(string value)
		{
		}

		#endregion
	}
}
