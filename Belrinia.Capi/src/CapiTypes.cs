/*
 * Static fields, one for DateTime, one for the log level and one for each CAPI enumeration or
 * structure type. Nothing here assigns them, so each holds its type's default value: zero for the
 * enums and zeroed members for CapiVersions.
 */
using System;
using System.Reflection;

[assembly: AssemblyVersion("1.0.0.0")]

internal class CapiTypes
{
	#region Fields

	/// <summary>
	/// Holds DateTime.MinValue until something assigns it.
	/// </summary>
	internal static DateTime dateTimeValue;
	internal static Belrinia.Capi.Logging.LogLevel logLevelValue;
	internal static Belrinia.Capi.Enumerations.B1ProtocolType b1ProtocolValue;
	internal static Belrinia.Capi.Enumerations.B2ProtocolType b2ProtocolValue;
	internal static Belrinia.Capi.Enumerations.B3ProtocolType b3ProtocolValue;
	internal static Belrinia.Capi.Enumerations.BChannelOperation bChannelOperationValue;
	internal static Belrinia.Capi.Enumerations.NumberType numberTypeValue;
	internal static Belrinia.Capi.Enumerations.NumberingPlan numberingPlanValue;
	internal static Belrinia.Capi.Enumerations.CapiResults capiResultsValue;
	internal static Belrinia.Capi.Enumerations.CapiCommand capiCommandValue;
	internal static Belrinia.Capi.Structures.CapiVersions capiVersionsValue;
	internal static Belrinia.Capi.Enumerations.CIPValue cipValue;
	internal static Belrinia.Capi.Enumerations.CapiReject capiRejectValue;
	internal static Belrinia.Capi.Enumerations.InfoMask infoMaskValue;
	internal static Belrinia.Capi.Enumerations.CIPMask cipMaskValue;
	internal static Belrinia.Capi.Enumerations.FacilitySelector facilitySelectorValue;
		
	#endregion
}
