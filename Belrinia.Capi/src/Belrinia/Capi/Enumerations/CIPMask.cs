/*
 * Bit flags with one bit for each CIP value: each member equals 1 shifted left by the matching
 * CIPValue number. For example, cipMaskSpeech 0x0002 is bit 1 for cipValueSpeech 1, and
 * cipMaskTelephony 0x00010000 is bit 16 for cipValueTelephony 16. Bits 9 through 15 have no
 * member, and cipMaskNone is the empty set.
 */
using System;

namespace Belrinia.Capi.Enumerations
{
  [Flags]
  public enum CIPMask : long {
    cipMaskNone = 0,
    cipMaskNoProfile = 0x0001,
    cipMaskSpeech = 0x0002,
    cipMaskUnrestrictedDigInf = 0x0004,
    cipMaskRestrictedDigInf = 0x0008,
    cipMaskAudio3_1Khz = 0x0010,
    cipMaskAudio7_0Khz = 0x0020,
    cipMaskVideo = 0x0040,
    cipMaskPacketMode = 0x0080,
    cipMask56kRateAdaption = 0x0100,
    cipMaskTelephony = 0x00010000,
    cipMaskFaxGroup2_3 = 0x00020000,
    cipMaskFaxGroup4_1 = 0x00040000,
    cipMaskTeletexMixedMode = 0x00080000,
    cipMaskTeletexProcMode = 0x00100000,
    cipMaskTeletexBasic = 0x00200000,
    cipMaskVideoText = 0x00400000,
    cipMaskTelex = 0x00800000,
    cipMaskX400 = 0x01000000,
    cipMaskX200 = 0x02000000,
    cipMaskTelephony7_0Khz = 0x04000000,
    cipMaskVideoTelephonyFirst = 0x08000000,
    cipMaskVideoTelephonySecond = 0x10000000
  }
}
