/*
 * Numeric codes that select the B1 layer protocol of a B channel, numbered without gaps from 0
 * through 9.
 */
namespace Belrinia.Capi.Enumerations
{
  public enum B1ProtocolType: int {
    b1HDLC64k = 0,
    b1Transparent64k = 1,
    b1V110Asynchron = 2,
    b1V110Synchron = 3,
    b1T30Modem = 4,
    b1HDLC64kInverted = 5,
    b1Transparent56k = 6,
    b1ModemWithFullNegotiation = 7,
    b1ModemAsyncOperation = 8,
    b1ModemSyncOperation = 9,

  }
}
