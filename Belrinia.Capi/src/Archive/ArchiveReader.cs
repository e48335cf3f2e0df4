/*
 * A disposable reader over a stream or byte buffer that keeps a readability flag, a parsed
 * DataStructure and a flag for further entries. As written, GetCanRead and HasMoreEntries report
 * true, both header checks accept any buffer and offset, and GetData yields null.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Belrinia.Capi.Structures;

namespace Archive
{
	[ComVisible(false)]
	internal class ArchiveReader : IDisposable
	{
		private const int LocalHeaderSignature = 67324752;

		private bool canRead;

		private DataStructure data;

		private bool hasMoreEntries;

		public ArchiveReader(Stream baseStream)
		{
		}

		public ArchiveReader(byte[] buffer)
		{
		}

		[SpecialName]
		public bool GetCanRead()
		{
			return true;
		}

		private void ParseBuffer(byte[] buffer)
		{
		}

		[SpecialName]
		public DataStructure GetData()
		{
			return null;
		}

		private bool IsValidHeader(byte[] buffer)
		{
			return 
				true;
		}

		private bool IsValidHeaderAt(byte[] buffer, int offset)
		{
			return 
				true;
		}

		public void Dispose()
		{
		}

		[SpecialName]
		protected bool HasMoreEntries()
		{
			return true;
		}

		protected virtual void Dispose(bool disposing)
		{
		}
	}
}
