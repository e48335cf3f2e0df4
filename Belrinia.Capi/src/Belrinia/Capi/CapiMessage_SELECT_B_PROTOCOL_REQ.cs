/*
 * Builds a SELECT_B_PROTOCOL_REQ message whose only data is a BProtocol structure. The structure
 * is set through the property and serialized by WriteMessageData.
 */
using Attributes;
using Belrinia.Capi;
using Belrinia.Capi.Enumerations;
using Belrinia.Capi.Structures;

namespace Belrinia.Capi
{
	[Command(CapiCommand.SELECT_B_PROTOCOL_REQ)]
	public class CapiMessage_SELECT_B_PROTOCOL_REQ : CapiMessage
	{
		private BProtocol bProtocol;

		internal CapiMessage_SELECT_B_PROTOCOL_REQ()
		{
		}

		public CapiMessage_SELECT_B_PROTOCOL_REQ(ICapi Application, CapiMessage SourceMessage)
			: base(Application, SourceMessage)
		{
		}

		#region -- Properties --
		
		/// <summary>
		/// Whatever is assigned here goes to WriteStructure unchanged when the message data is
		/// written.
		/// </summary>
		public BProtocol BProtocol { get { return this.bProtocol; } set { this.bProtocol = value; } }

		#endregion
		
		protected override void WriteMessageData()
		{
			this.WriteStructure(this.bProtocol);
		}
	}
}
