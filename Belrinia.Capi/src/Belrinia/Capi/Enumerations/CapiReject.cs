/*
 * Answer codes for an incoming call: 0 accepts, 1 ignores, and the others reject with a stated
 * reason.
 */
namespace Belrinia.Capi.Enumerations
{
  public enum CapiReject: ushort {
    Accept = 0,
    Ignore = 1,
    RejectNormal = 2,
    RejectBusy = 3,
    RejectUnavailable = 4,
    RejectFacility = 5,
    RejectUnacceptable = 6,
    RejectIncompatible = 7,
    RejectOutOfOrder = 8,
    Reject34xx = 13481
  }
}
