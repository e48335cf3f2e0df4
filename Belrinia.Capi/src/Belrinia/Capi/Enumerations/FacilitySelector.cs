/*
 * Codes that select a facility service, numbered without gaps from 0 through 5.
 */
namespace Belrinia.Capi.Enumerations
{
  public enum FacilitySelector: int {
    Handset = 0,
    DTMF = 1,
    V42bis = 2,
    SupplementaryServices = 3,
    WakeUp = 4,
    LineInterconnect = 5
  }
}
