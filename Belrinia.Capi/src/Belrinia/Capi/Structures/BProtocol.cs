/*
 * Holds a CAPI B protocol structure: the B1, B2 and B3 protocol selection, the three layer
 * configurations and the B channel operation. ReadMessageData parses three words, then three
 * length-prefixed configurations marshalled into explicit-layout unions, then an optional global
 * configuration. WriteMessageData emits the same sequence from the stored values. Each union
 * overlays several packed struct shapes at offset 0, and the leading length byte tells how many
 * bytes after it are meaningful.
 */
using System;
using System.Runtime.InteropServices;

using Belrinia.Capi.Enumerations;

namespace Belrinia.Capi.Structures
{
	/// <summary>
	/// Class representing the B protocol layer parameters.
	/// </summary>
	[ComVisible(false)]
	public class BProtocol : DataStructure
	{
		#region [ Declarations ] ---------------------------------------------

		/// <summary>
		/// All members start at offset 0, so the union is as large as TB1ConfigurationEx, 1 + 6 × 2
		/// = 13 bytes; a shorter configuration fills only the leading bytes.
		/// </summary>
		[StructLayout(LayoutKind.Explicit, Pack=1)]
		protected struct TB1Param
		{
			[FieldOffset(0)]
			public TB1Configuration config;
			[FieldOffset(0)]
			public TB1ConfigurationEx configEx;
		}

		[StructLayout(LayoutKind.Sequential, Pack=1)]
		public struct TB1Configuration
		{
			public Byte length;
			public Int16 rate;
			public Int16 bitsPerCharacter;
			public Int16 parity;
			public Int16 stopBit;
		}

		[StructLayout(LayoutKind.Sequential, Pack=1)]
		public struct TB1ConfigurationEx
		{
			public Byte length;
			public Int16 rate;
			public Int16 bitsPerCharacter;
			public Int16 parity;
			public Int16 stopBit;
			public Int16 options;
			public Int16 speedNegotiation;
		}

		/// <summary>
		/// The largest overlay is TB2ConfigurationV42Bis at 5 + 3 × 2 = 11 bytes, which sets the
		/// union size.
		/// </summary>
		[StructLayout(LayoutKind.Explicit, Pack=1)]
		protected struct TB2Param
		{
			[FieldOffset(0)]
			public TV42Param v42;
			[FieldOffset(0)]
			public TB2Configuration config;
			[FieldOffset(0)]
			public TB2ConfigurationV42Bis v42bis;
		}

		[StructLayout(LayoutKind.Sequential, Pack=1)]
		public struct TV42Param
		{
			public Int16 direction;
			public Int16 numberOfCodeWords;
			public Int16 maximalStringLength;
		}

		[StructLayout(LayoutKind.Sequential, Pack=1)]
		public struct TB2Configuration
		{
			public Byte length;
			public Byte addressA;
			public Byte addressB;
			public Byte moduloMode;
			public Byte windowSize;
			public TXID xid;
		}

		[StructLayout(LayoutKind.Sequential, Pack=1)]
		public struct TB2ConfigurationV42Bis
		{
			public Byte length;
			public Byte addressA;
			public Byte addressB;
			public Byte moduloMode;
			public Byte windowSize;
			public Int16 direction;
			public Int16 numberOfCodeWords;
			public Int16 maximalStringLength;
		}

		/// <summary>
		/// One 17-byte shape: the length byte plus eight 16-bit words.
		/// </summary>
		[StructLayout(LayoutKind.Explicit, Pack=1)]
		protected struct TB3Param
		{
			[FieldOffset(0)]
			public TB3Configuration config;
		}

		[StructLayout(LayoutKind.Sequential, Pack=1)]
		public struct TB3Configuration
		{            
			public Byte length;
			public Int16 lowestIncomingChannel;
			public Int16 highestIncomingChannel;
			public Int16 lowestTwoWayChannel;
			public Int16 highestTwoWayChannel;
			public Int16 lowestOutgoingChannel;
			public Int16 highestOutgoingChannel;
			public Int16 moduloMode;
			public Int16 windowSize;
		}

		[StructLayout(LayoutKind.Sequential, Pack=1)]
		public struct TXID
		{
			public Byte length;
			public Byte dummy;
		}
		
		private B1ProtocolType b1Protocol;
		private B2ProtocolType b2Protocol;
		private B3ProtocolType b3Protocol;
		private BChannelOperation bChannelOperation;

		/// <summary>
		/// The unions are stored as read and written back as stored; no property exposes them, so
		/// only derived classes can change them.
		/// </summary>
		protected TB1Param b1Param;
		protected TB2Param b2Param;
		protected TB3Param b3Param;

		#endregion

		#region [ Constructors ] ---------------------------------------------

		public BProtocol()
		{
		}

		public BProtocol(Byte[] buffer)
			: base(buffer)
		{
		}

		#endregion
		
		/// <summary>
		/// Reads B1, B2 and B3 protocol, their configurations and the global configuration.
		/// </summary>
		protected override void ReadMessageData()
		{
			// An empty buffer leaves every field at its current value instead of reading past the
			// end.
			if (this.Count == 0)
				return;
			this.b1Protocol = (B1ProtocolType)this.ReadUInt16();
			this.b2Protocol = (B2ProtocolType)this.ReadUInt16();
			this.b3Protocol = (B3ProtocolType)this.ReadUInt16();
			// Each configuration is a length byte followed by that many bytes; a zero length
			// yields a union with every byte zero.
			this.b1Param = (TB1Param)this.ReadConfiguration(typeof(TB1Param));
			this.b2Param = (TB2Param)this.ReadConfiguration(typeof(TB2Param));
			this.b3Param = (TB3Param)this.ReadConfiguration(typeof(TB3Param));
			// The global configuration is optional. It is read only when bytes remain, and the B
			// channel operation is taken from it only if it holds at least one word; otherwise the
			// field keeps its earlier value.
			if (this.Position < this.Count)
			{
				DataStructure globalConfiguration = this.ReadStructure();
				if (globalConfiguration.Count >= 2)
					this.bChannelOperation = (BChannelOperation)globalConfiguration.ReadUInt16();
			}
		}

		/// <summary>
		/// Writes B1, B2 and B3 protocol, their configurations and the global configuration.
		/// </summary>
		protected override void WriteMessageData()
		{
			// The steps below mirror ReadMessageData in order, so a written structure reads back
			// into the same fields.
			this.SetLength(0);
			this.WriteUInt16((UInt16)this.b1Protocol);
			this.WriteUInt16((UInt16)this.b2Protocol);
			this.WriteUInt16((UInt16)this.b3Protocol);
			this.WriteConfiguration(this.b1Param);
			this.WriteConfiguration(this.b2Param);
			this.WriteConfiguration(this.b3Param);
			// The default B channel operation is sent as an empty global configuration. Any other
			// value goes out as a two-byte structure holding that one word, which ReadMessageData
			// accepts because its count is at least 2.
			if (this.bChannelOperation == BChannelOperation.Default)
				this.WriteLength(0);
			else
			{
				this.WriteLength(2);
				this.WriteUInt16((UInt16)this.bChannelOperation);
			}
		}

		/// <summary>
		/// Reads a configuration struct into <paramref name="type"/>, whose first byte is its length.
		/// </summary>
		private object ReadConfiguration(Type type)
		{
			// Example: for TB1Param a length byte of 9 allocates max(13, 10) = 13 bytes, puts 9 at
			// index 0, reads nine bytes into indices 1 to 9 and leaves the rest zero.
			int length = this.ReadLength();
			// When the length exceeds the struct, the extra bytes are still consumed from the
			// stream, but PtrToStructure copies only the struct size and drops them.
			Byte[] bytes = new Byte[Math.Max(Marshal.SizeOf(type), length + 1)];
			// The length byte is put back at offset 0 because every configuration shape begins
			// with it.
			bytes[0] = (Byte)length;
			this.Read(bytes, 1, length);
			// Pinning keeps the array from moving while PtrToStructure copies from its address;
			// the finally block frees the handle even if marshalling throws.
			GCHandle handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
			try
			{
				return Marshal.PtrToStructure(handle.AddrOfPinnedObject(), type);
			}
			finally
			{
				handle.Free();
			}
		}

		/// <summary>
		/// Writes a configuration struct: its length byte, then that many bytes.
		/// </summary>
		private void WriteConfiguration(object configuration)
		{
			// Example: a TB1Param whose length byte is 9 gives a 13-byte image; min(9, 12) = 9, so
			// the length 9 and bytes 1 to 9 are written.
			Byte[] bytes = new Byte[Marshal.SizeOf(configuration)];
			GCHandle handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
			try
			{
				// false because the fresh array holds no earlier structure to release.
				Marshal.StructureToPtr(configuration, handle.AddrOfPinnedObject(), false);
			}
			finally
			{
				handle.Free();
			}
			// A length byte larger than the union is capped at its size minus one; a length of 0
			// writes only the zero length.
			int length = Math.Min(bytes[0], bytes.Length - 1);
			this.WriteLength(length);
			this.Write(bytes, 1, length);
		}
	    
		#region [ Properties ] -----------------------------------------------

		/// <summary>
		/// These setters have no getters: the values are filled by ReadMessageData and used by
		/// WriteMessageData.
		/// </summary>
		public B1ProtocolType B1Protocol { set { this.b1Protocol = value; } }

		public B2ProtocolType B2Protocol { set { this.b2Protocol = value; } }
		
		public B3ProtocolType B3Protocol { set { this.b3Protocol = value; } }
		
		public BChannelOperation BChannelOperation { set { this.bChannelOperation = value; } }

		#endregion
	}
}
