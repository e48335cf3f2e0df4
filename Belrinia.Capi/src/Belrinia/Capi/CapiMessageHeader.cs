/*
 * Holds the header fields of a CAPI message as plain public values.
 */
using System;

namespace Belrinia.Capi
{
	public struct CapiMessageHeader
	{
		public UInt16 Length;
		public Int32 AppId;
		public Byte Command;
		public Byte SubCommand;
		public UInt16 MessageNumber;
	}
}
