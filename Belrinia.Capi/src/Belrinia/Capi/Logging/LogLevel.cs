/*
 * Logging thresholds in order of rising severity, from All at 0 to Off at 7, so levels compare
 * numerically.
 */
namespace Belrinia.Capi.Logging
{
  public enum LogLevel: int {
    All = 0,
    Trace = 1,
    Debug = 2,
    Info = 3,
    Warn = 4,
    Error = 5,
    Fatal = 6,
    Off = 7
  }
}
