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
		{
		}

		#region -- Properties --
		
		public DataStructure Ncpi { get { return null; } set {} }

		#endregion

		protected override void WriteMessageData()
		{
		}

		#region -- Public Methods --

		public override string GetAdditionalInformations()
		{
			return "";
		}

		#endregion
	}
}
