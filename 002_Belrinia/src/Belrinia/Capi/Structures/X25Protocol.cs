using System.Runtime.InteropServices;
using Belrinia.Capi;

namespace Belrinia.Capi.Structures
{
  [ComVisible(false)]
  public class X25Protocol: BProtocol {
    public X25Protocol() {
    }
  }
}
