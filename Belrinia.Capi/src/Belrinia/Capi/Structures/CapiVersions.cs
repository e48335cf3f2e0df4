/*
 * Four 32-bit version numbers, CAPI first and then manufacturer, each major before minor, laid out
 * in sequence in exactly 16 bytes for marshalling.
 */
using System.Runtime.InteropServices;

namespace Belrinia.Capi.Structures
{
  [StructLayout(LayoutKind.Sequential, Size=16)]
  public struct CapiVersions {
    public int CapiMajor;
    public int CapiMinor;
    public int ManufacturerMajor;
    public int ManufacturerMinor;
  }
}
