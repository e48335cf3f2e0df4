namespace Belrinia.Capi.Structures
{
	public class BearerCapability : DataStructure
	{
		#region [ Constructors ] --------------------

		public BearerCapability()
		{
		}

		public BearerCapability(byte[] buffer)
			: base(buffer)
		{
		}

		#endregion

		protected override void ReadMessageData()
		{
		}
	}
}
