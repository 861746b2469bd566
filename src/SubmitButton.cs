/*
 * Command typed submit whose DoBeforeCreate sets a fixed default Text after the base step runs.
 */
using Newtonsoft.Json.Linq;

namespace SynoLio.Amis {
  public class SubmitButton : Command {
    internal override void DoBeforeCreate() {
      base.DoBeforeCreate();
      Text = "提交";
    }
    internal override string GetCompType() {
      return "submit";
    }

  }
}
