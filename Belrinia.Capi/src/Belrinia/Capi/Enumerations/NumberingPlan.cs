/*
 * Numbering plan codes held in the low four bits, 0 to 15, of the same octet as NumberType.
 */
namespace Belrinia.Capi.Enumerations
{
  public enum NumberingPlan: int {
    Unknown = 0,
    Telephony = 1,
    Data = 3,
    Telex = 4,
    NationalStandard = 8,
    Private = 9,
    ExtensionReserved = 15
  }
}
