/*
 * Bit flags for B3 data; each member is a distinct power of two, so they combine with OR.
 */
using System;

namespace Belrinia.Capi.Enumerations
{
  [Flags]
  public enum B3DataFlags: int {
    None = 0,
    Qualifier = 1,
    MoreData = 2,
    DeliveryConfirmation = 4,
    ExpeditedData = 8,
    UiFrame = 16
  }
}
