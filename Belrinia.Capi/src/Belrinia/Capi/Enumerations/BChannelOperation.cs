/*
 * Mode of B channel operation: default, DTE or DCE, valued 0 to 2.
 */
namespace Belrinia.Capi.Enumerations
{
	public enum BChannelOperation : int
	{
		Default = 0,
		DteMode = 1,
		DceMode = 2,
	}
}
