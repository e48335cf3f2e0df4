/*
 * Holds its bytes without parsing them: ReadMessageData is overridden to do nothing, so the buffer
 * constructor only loads the raw stream.
 */
using Belrinia.Capi;

namespace Belrinia.Capi.Structures
{
  public class LowLayerCompatibility: DataStructure {
    public LowLayerCompatibility() {
    }

    public LowLayerCompatibility(byte[] buffer)
      : base(buffer) {
    }

    protected override void ReadMessageData() {
    }
  }
}
