/*
 * Command typed reset whose DoBeforeCreate sets a fixed default Text after the base step runs.
 */
using Newtonsoft.Json.Linq;

namespace SynoLio.Amis {
  public class ResetButton : Command {
    internal override void DoBeforeCreate() {
      base.DoBeforeCreate();
      Text = "重置";
    }
    internal override string GetCompType() {
      return "reset";
    }
  }
}
