/*
 * P/Invoke declarations for the entry points of capi2032.dll, with ANSI string marshalling. Every
 * call except GetManufacturer returns a CAPI result code, which Capi treats as success only when
 * it is zero.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Interop
{
	internal static class CapiNative
	{
		/// <summary>
		/// Returns no result code, so the caller's StringBuilder capacity bounds the text; Capi
		/// passes a capacity of 64.
		/// </summary>
		[DllImport("capi2032.dll", EntryPoint = "CAPI_GET_MANUFACTURER", CharSet = CharSet.Ansi)]
		internal static extern void GetManufacturer(StringBuilder buffer);

		/// <summary>
		/// Capi polls this, sleeping 10 ms on MsgQueueEmpty, and wraps the returned pointer in a
		/// CapiMessage.
		/// </summary>
		[DllImport("capi2032.dll", EntryPoint = "CAPI_GET_MESSAGE", CharSet = CharSet.Ansi)]
		internal static extern int GetMessage(int appId, out IntPtr message);

		[DllImport("capi2032.dll", EntryPoint = "CAPI_GET_SERIAL_NUMBER", CharSet = CharSet.Ansi)]
		internal static extern int GetSerialNumber(StringBuilder buffer);

		[DllImport("capi2032.dll", EntryPoint = "CAPI_GET_VERSION", CharSet = CharSet.Ansi)]
		internal static extern int GetVersion(out int capiMajor, out int capiMinor, out int manufacturerMajor, out int manufacturerMinor);

		[DllImport("capi2032.dll", EntryPoint = "CAPI_INSTALLED", CharSet = CharSet.Ansi)]
		internal static extern int IsInstalled();

		[DllImport("capi2032.dll", EntryPoint = "CAPI_PUT_MESSAGE", CharSet = CharSet.Ansi)]
		internal static extern int PutMessage(int appId, IntPtr message);

		/// <summary>
		/// Capi passes 3072, 2, 7 and 2048 and stores the returned id as an int.
		/// </summary>
		[DllImport("capi2032.dll", EntryPoint = "CAPI_REGISTER", CharSet = CharSet.Ansi)]
		internal static extern int Register(int messageBufferSize, int maxLogicalConnections, int maxBDataBlocks, int maxBDataLength, out IntPtr appId);

		[DllImport("capi2032.dll", EntryPoint = "CAPI_RELEASE", CharSet = CharSet.Ansi)]
		internal static extern int Release(int appId);

		[DllImport("capi2032.dll", EntryPoint = "CAPI_WAIT_FOR_SIGNAL", CharSet = CharSet.Ansi)]
		internal static extern int WaitForSignal(int appId);

		[DllImport("capi2032.dll", EntryPoint = "CAPI_SET_SIGNAL", CharSet = CharSet.Ansi)]
		internal static extern int SetSignal(int appId, IntPtr callback, int parameter);

		/// <summary>
		/// Capi passes a 64-byte buffer and, for controller 0, reads its first UInt16 as the
		/// controller count.
		/// </summary>
		[DllImport("capi2032.dll", EntryPoint = "CAPI_GET_PROFILE", CharSet = CharSet.Ansi)]
		internal static extern int GetProfile(IntPtr buffer, int controller);
	}
}
