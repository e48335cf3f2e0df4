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
		}

		[SpecialName]
		public byte GetPrimaryFlag()
		{
			return 0;
		}

		[SpecialName]
		public void SetPrimaryFlag(byte value)
		{
		}

		[SpecialName]
		public byte GetSecondaryFlag()
		{
			return 0;
		}

		[SpecialName]
		public void SetSecondaryFlag(byte value)
		{
		}
	}
}
