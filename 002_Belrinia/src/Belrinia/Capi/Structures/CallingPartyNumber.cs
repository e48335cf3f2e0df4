using Belrinia.Capi;
using Belrinia.Capi.Enumerations;

namespace Belrinia.Capi.Structures
{
  public class CallingPartyNumber: DataStructure {
    private string number;
    private NumberType numberType;
    private NumberingPlan numberingPlan;

    public CallingPartyNumber() {
    }

    public CallingPartyNumber(byte[] buffer) {
    }

    public string Number {
      get { return ""; }
      set {}
    }

    public NumberType NumberType {
      get { return NumberType.Unknown; }
      set {}
    }

    public NumberingPlan NumberingPlan {
      get { return NumberingPlan.Unknown; }
      set {}
    }

    protected override void ReadMessageData() {
    }

    protected override void WriteMessageData() {
    }

    public override string ToString() {
      return "";
    }
  }
}
