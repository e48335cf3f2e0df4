/*
 * Defines a data structure for additional info whose read and write hooks are both empty
 * overrides, so it parses and emits no fields of its own.
 */
namespace Belrinia.Capi.Structures
{
	public class AdditionalInfo : DataStructure
	{
		#region [ Constructors ] --------------------

		public AdditionalInfo()
		{
		}

		public AdditionalInfo(byte[] buffer)
			: base(buffer)
		{
		}

		#endregion

		protected override void ReadMessageData()
		{
		}

		protected override void WriteMessageData()
		{
		}
	}
}
