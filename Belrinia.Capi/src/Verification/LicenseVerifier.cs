/*
 * CompareText ignores both arguments and returns a new StringBuilder's text; Prepare does nothing.
 */
using System.Text;

namespace Verification
{
	internal class LicenseVerifier
	{
		private void Prepare()
		{
		}

		internal static string CompareText(string text, string other)
		{
			return
				new StringBuilder().ToString();
		}
	}
}
