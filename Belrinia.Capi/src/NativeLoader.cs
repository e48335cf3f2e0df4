/*
 * String helpers: InvertChars maps each character to 255 minus its low byte, and
 * DecodeBase64Unicode reads Base64 text as UTF-16 little-endian.
 */
using System;
using System.Text;

internal class NativeLoader
{
	#region Methods

	internal static void SetNativeReady(bool ready)
	{
	}

	internal static string InvertChars(string text)
	{
		string result = "";
		for (int index = 0; index < text.Length; index++)
			result += (char)(255 - (byte)text[index]);

		return result;
	}

	internal static string DecodeBase64Unicode(string text)
	{
		byte[] bytes = Convert.FromBase64String(text);
		return Encoding.Unicode.GetString(bytes, 0, bytes.Length);
	}

	internal static int GetStatus()
	{
		return 0;
	}

	internal static object GetState()
	{
		return null;
	}

	internal static void ClearState()
	{
	}

	#endregion
}
