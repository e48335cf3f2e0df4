using System.Runtime.InteropServices;
using Belrinia.Capi;

namespace Belrinia.Capi.Structures
{
  [ComVisible(false)]
  public class VoiceProtocol: BProtocol {
    public VoiceProtocol() {
    }
  }
}
