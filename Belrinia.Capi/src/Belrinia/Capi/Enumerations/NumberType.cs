/*
 * Type-of-number codes already shifted into bits 4 to 6, so they OR with a NumberingPlan in one
 * octet.
 */
namespace Belrinia.Capi.Enumerations
{
  public enum NumberType: int {
    Unknown = 0,
    International = 16,
    National = 32,
    NetworkSpecific = 48,
    Subscriber = 64,
    Abbreviated = 96,
    ExtensionReserved = 112
  }
}
