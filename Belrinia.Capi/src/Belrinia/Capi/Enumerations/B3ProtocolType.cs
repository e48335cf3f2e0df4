/*
 * Codes for the B3 layer protocol: 0 through 7 run without gaps, and one member stands apart at
 * 139.
 */
namespace Belrinia.Capi.Enumerations
{
  public enum B3ProtocolType: int {
    b3Transparent = 0,
    b3T90NL = 1,
    b3ISO8208 = 2,
    b3X25DCE = 3,
    b3T30 = 4,
    b3T30Extended = 5,
    b3Reserved1 = 6,
    b3Modem = 7,
    b3TransparentOverD2 = 139
  }
}
