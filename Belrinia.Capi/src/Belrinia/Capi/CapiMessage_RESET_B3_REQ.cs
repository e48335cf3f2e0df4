/*
 * Builds a RESET_B3_REQ message whose only data part is one NCPI structure. The Command attribute
 * ties the class to that command code, and WriteMessageData serializes the structure held in Ncpi.
 */
using Attributes;
using Belrinia.Capi;
using Belrinia.Capi.Enumerations;
using Belrinia.Capi.Structures;

namespace Belrinia.Capi
{
	[Command(CapiCommand.RESET_B3_REQ)]
	public class CapiMessage_RESET_B3_REQ : CapiMessage
	{
		private DataStructure ncpi;

		internal CapiMessage_RESET_B3_REQ()
		{
		}

		public CapiMessage_RESET_B3_REQ(ICapi Application, CapiMessage SourceMessage)
			: base(Application, SourceMessage)
		{
		}

		#region -- Properties --
		
		public DataStructure Ncpi { get { return this.ncpi; } set { this.ncpi = value; } }

		#endregion

		protected override void WriteMessageData()
		{
			this.WriteStructure(this.ncpi);
		}

		#region -- Public Methods --

		public override string GetAdditionalInformations()
		{
			// Adds nothing of its own, so the NCPI does not appear in the description.
			return base.GetAdditionalInformations();
		}

		#endregion
	}
}
