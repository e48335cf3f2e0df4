/*
 * A preset BProtocol whose only member is a constructor that fills in all three layer protocols.
 */
using System.Runtime.InteropServices;
using Belrinia.Capi;

namespace Belrinia.Capi.Structures
{
  [ComVisible(false)]
  public class X25Protocol: BProtocol {
    /// <summary>
    /// X.25: B1 HDLC, B2 X.75/ISO 7776, B3 ISO 8208.
    /// </summary>
    public X25Protocol() {
      // These assignments run after the BProtocol constructor, so they replace any values it set.
      this.B1Protocol = Belrinia.Capi.Enumerations.B1ProtocolType.b1HDLC64k;
      this.B2Protocol = Belrinia.Capi.Enumerations.B2ProtocolType.b2ISO7776;
      this.B3Protocol = Belrinia.Capi.Enumerations.B3ProtocolType.b3ISO8208;
    }
  }
}
