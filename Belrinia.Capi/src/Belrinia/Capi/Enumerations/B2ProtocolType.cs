/*
 * Numeric codes that select the B2 layer protocol of a B channel, numbered without gaps from 0
 * through 12.
 */
namespace Belrinia.Capi.Enumerations
{
  public enum B2ProtocolType: int {
    b2ISO7776 = 0,
    b2Transparent = 1,
    b2SDLC = 2,
    b2LAPD = 3,
    b2T30 = 4,
    b2PPP = 5,
    b2TransparentIgnoreFraming = 6,
    b2ModemWithFullNegotiation = 7,
    b2ISO7776V42bis = 8,
    b2V120Asynchronous = 9,
    b2V120AsynchronousV42bis = 10,
    b2V120Transparent = 11,
    b2LAPDWithSAPISelection = 12
  }
}
