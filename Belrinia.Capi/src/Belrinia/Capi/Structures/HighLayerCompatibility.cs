/*
 * Keeps its bytes unparsed: the empty ReadMessageData override means the buffer constructor only
 * loads the raw stream.
 */
using Belrinia.Capi;

namespace Belrinia.Capi.Structures
{
  public class HighLayerCompatibility: DataStructure{
    public HighLayerCompatibility() {
    }

    public HighLayerCompatibility(byte[] buffer)
      : base(buffer) {
    }

    protected override void ReadMessageData() {
    }
  }
}
