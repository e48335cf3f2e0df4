/*
 * Wraps a raw byte buffer as a DataStructure and overrides Flush with an empty body.
 */
using System;
using System.Runtime.InteropServices;

using Belrinia.Capi.Structures;

/* Provides license managment. */

namespace Belrinia.Capi.Licensing
{
	[ComVisible(false)]
	public class LicensePart : DataStructure
	{
		public LicensePart(Byte[] buffer)
			: base(buffer)
		{
		}
		
		public override void Flush()
		{
		}
	}
}
