/*
 * Tags a message class with its CAPI command code and exposes the code's low byte and next byte as
 * two flags; setting either flag rewrites the matching byte of Code.
 */
using System;
using System.Runtime.CompilerServices;

namespace Attributes
{
	[AttributeUsage(AttributeTargets.Class)]
	internal sealed class CommandAttribute : Attribute
	{
		internal int Code;

		private byte primaryFlag;

		private byte secondaryFlag;

		public CommandAttribute(Belrinia.Capi.Enumerations.CapiCommand cmd)
		{
			this.Code = (int)cmd;
			// Example: a code of 0x0180 gives a primary flag of 0x80 and a secondary flag of 0x01.
			this.primaryFlag = (byte)this.Code;
			this.secondaryFlag = (byte)(this.Code >> 8);
		}

		[SpecialName]
		public byte GetPrimaryFlag()
		{
			return this.primaryFlag;
		}

		[SpecialName]
		public void SetPrimaryFlag(byte value)
		{
			this.primaryFlag = value;
			this.Code = (this.Code & 0xFF00) | value;
		}

		[SpecialName]
		public byte GetSecondaryFlag()
		{
			return this.secondaryFlag;
		}

		[SpecialName]
		public void SetSecondaryFlag(byte value)
		{
			this.secondaryFlag = value;
			this.Code = (this.Code & 0x00FF) | (value << 8);
		}
	}
}
