/*
 * Bit flags, one power of two for each kind of information, combined with OR; None clears them
 * all, and bits 0 through 12 are each assigned once.
 */
using System;

namespace Belrinia.Capi.Enumerations
{
  [Flags]
  public enum InfoMask: int {
    None = 0,
    Cause = 1,
    DateTime = 2,
    Display = 4,
    UserUserInformation = 8,
    CallProgression = 16,
    Facility = 32,
    Charging = 64,
    CalledPartyNumber = 128,
    ChannelInformation = 256,
    EarlyB3Connect = 512,
    Redirecting = 1024,
    Reserved1 = 2048,
    SendingComplete = 4096,
  }
}
