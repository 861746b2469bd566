/*
 * Command rendered as type button that additionally passes Url to Common.AddExists under the url
 * key.
 */
using Newtonsoft.Json.Linq;

namespace SynoLio.Amis {
  public class Button : Command {
    internal override string GetCompType() {
      return "button";
    }
    internal override void DoRenderProps(JObject comp) {
      base.DoRenderProps(comp);
      Common.AddExists(comp, "url", Url);
    }

    public string Url { get; set; }
  }
}
