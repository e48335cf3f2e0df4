/*
 * Decodes a SELECT_B_PROTOCOL_CONF message. ReadMessageData reads one word as the Info result,
 * which has only a getter and is appended to the base description.
 */
using Attributes;
using Belrinia.Capi;
using Belrinia.Capi.Enumerations;
using Belrinia.Capi.Structures;

namespace Belrinia.Capi
{
	[Command(CapiCommand.SELECT_B_PROTOCOL_CONF)]
	public class CapiMessage_SELECT_B_PROTOCOL_CONF : CapiMessage
	{
		private CapiResults info;

		internal CapiMessage_SELECT_B_PROTOCOL_CONF()
		{
		}

		public CapiMessage_SELECT_B_PROTOCOL_CONF(ICapi Application, CapiMessage SourceMessage)
			: base(Application, SourceMessage)
		{
		}

		#region -- Properties --
		
		public CapiResults Info { get { return info; } }

		#endregion
		
		protected override void ReadMessageData()
		{
			// The word is cast straight to CapiResults, so a code with no named member is still
			// stored and prints as its number.
			this.info = (CapiResults)this.ReadWord();
		}

		#region -- Public Methods --

		public override string GetAdditionalInformations()
		{
			return base.GetAdditionalInformations() + ", Info " + this.info;
		}

		#endregion
	}
}
