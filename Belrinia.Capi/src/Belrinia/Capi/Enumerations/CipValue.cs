/*
 * CIP value numbers stored as ushort; each number is also the bit position of its CIPMask member,
 * so the mask for value v is 1 << v, for both 0 to 8 and 16 to 28.
 */
namespace Belrinia.Capi.Enumerations
{
  public enum CIPValue: ushort {
    cipValueNoProfile = 0,
    cipValueSpeech = 1,
    cipValueUnrestrictedDigInf = 2,
    cipValueRestrictedDigInf = 3,
    cipValueAudio3_1Khz = 4,
    cipValueAudio7_0Khz = 5,
    cipValueVideo = 6,
    cipValuePacketMode = 7,
    cipValue56kRateAdaption = 8,
    cipValueTelephony = 16,
    cipValueFaxGroup2_3 = 17,
    cipValueFaxGroup4_1 = 18,
    cipValueTeletexMixedMode = 19,
    cipValueTeletexProcMode = 20,
    cipValueTeletexBasic = 21,
    cipValueVideoText = 22,
    cipValueTelex = 23,
    cipValueX400 = 24,
    cipValueX200 = 25,
    cipValueTelephony7_0Khz = 26,
    cipValueVideoTelephonyFirst = 27,
    cipValueVideoTelephonySecond = 28,
    /// <summary>
    /// Declared last but valued 9, this member falls in the gap between 8 and 16 and has no CIPMask
    /// member.
    /// </summary>
    cipUnregDigInfoWithTones = 9
  }
}
