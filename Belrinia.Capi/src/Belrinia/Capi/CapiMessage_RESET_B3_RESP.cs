/*
 * Represents a RESET_B3_RESP message, tied to its command code by the Command attribute, with no
 * data fields beyond the base message.
 */
using Attributes;
using Belrinia.Capi;
using Belrinia.Capi.Enumerations;
using Belrinia.Capi.Structures;

namespace Belrinia.Capi
{
	[Command(CapiCommand.RESET_B3_RESP)]
	public class CapiMessage_RESET_B3_RESP : CapiMessage
	{
		internal CapiMessage_RESET_B3_RESP()
		{
		}

		public CapiMessage_RESET_B3_RESP(ICapi Application, CapiMessage SourceMessage)
			: base(Application, SourceMessage)
		{
		}
	}
}
