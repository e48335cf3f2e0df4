/*
 * Adds nothing to CalledPartyNumber; both constructors only forward, so reading and writing come
 * entirely from the base class.
 */
using Belrinia.Capi;
using Belrinia.Capi.Structures;


namespace Belrinia.Capi.Structures
{
  public class PartySubAddress: CalledPartyNumber {
    public PartySubAddress() {
    }

    public PartySubAddress(byte[] buffer)
      : base(buffer) {
    }
  }
}
