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

		protected TB1Param b1Param;
		protected TB2Param b2Param;
		protected TB3Param b3Param;

		#endregion

		#region [ Constructors ] ---------------------------------------------

		public BProtocol()
		{
		}

		public BProtocol(Byte[] buffer)
		{
		}

		#endregion
		
		protected override void ReadMessageData()
		{
		}

		protected override void WriteMessageData()
		{
		}
	    
		#region [ Properties ] -----------------------------------------------

		public B1ProtocolType B1Protocol { set {} }

		public B2ProtocolType B2Protocol { set {} }
		
		public B3ProtocolType B3Protocol { set {} }
		
		public BChannelOperation BChannelOperation { set {} }

		#endregion
	}
}
