/*
 * Renders a carousel component from optional settings plus an optional item template and option
 * list.
 */
using Newtonsoft.Json.Linq;

namespace SynoLio.Amis {
  public class CompCarousel : Component {
    internal override bool DefaultRenderName() {
      return true;
    }
    internal override string GetCompType() {
      return "carousel";
    }
    internal override void DoRenderProps(JObject comp) {
      base.DoRenderProps(comp);
      Common.AddExists(comp, "height", Height);
      Common.AddExists(comp, "src", Src);
      Common.AddExists(comp, "controlsTheme", ControlsTheme);
      // Auto defaults to true, so auto is written only as an explicit false; animation likewise
      // appears only when Slide is set.
      if (Slide) comp.Add("animation", "slide");
      // The stored template is wrapped as an itemSchema object of type tpl, e.g.
      // SetItemSchema("x") renders type tpl with tpl x.
      if (_ItemSchemaTpl != null) {
        JObject schemaObj = new JObject();
        schemaObj.Add("type", "tpl");
        schemaObj.Add("tpl", _ItemSchemaTpl);
        comp.Add("itemSchema", schemaObj);
      }
      if (_Options != null) {
        comp.Add("options", _Options);
      }
      if (!Auto) comp.Add("auto", false);
    }
    public int Height { get; set; }
    public string Src { get; set; }
    public string ControlsTheme { get; set; }
    public bool Slide { get; set; }
    public bool Auto { get; set; } = true;
    private string _ItemSchemaTpl;

    private JArray _Options;

    public void SetItemSchema(string tpl) {
      _ItemSchemaTpl = tpl;
    }

    public void SetOptions(JArray options) {
      _Options = options;
    }
  }
}
