using System.Runtime.InteropServices;
using Belrinia.Capi;

namespace Belrinia.Capi.Structures
{
  [ComVisible(false)]
  public class VoiceProtocol: BProtocol {
    /// <summary>
    /// Voice: B1 transparent 64 kbit/s, B2 and B3 transparent.
    /// </summary>
    public VoiceProtocol() {
      this.B1Protocol = Belrinia.Capi.Enumerations.B1ProtocolType.b1Transparent64k;
      this.B2Protocol = Belrinia.Capi.Enumerations.B2ProtocolType.b2Transparent;
      this.B3Protocol = Belrinia.Capi.Enumerations.B3ProtocolType.b3Transparent;
    }
  }
}
