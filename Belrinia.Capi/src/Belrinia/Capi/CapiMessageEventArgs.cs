/*
 * Carries a CAPI message and an integer result code to event handlers; a shorter constructor
 * leaves the omitted field at its default.
 */
using System;

namespace Belrinia.Capi
{
	public class CapiMessageEventArgs : EventArgs
	{
		public CapiMessage CapiMessage;
		public int CapiResult;

		public CapiMessageEventArgs()
		{
		}

		public CapiMessageEventArgs(CapiMessage capiMessage)
		{
			this.CapiMessage = capiMessage;
		}

		public CapiMessageEventArgs(CapiMessage capiMessage, Int32 capiResult)
		{
			this.CapiMessage = capiMessage;
			this.CapiResult = capiResult;
		}
	}
}
