/*
 * Builds an anchor navigation component whose links are created by reflection from public nested
 * LinkController subclasses of the owning controller, chosen by an index. Setup fills the link
 * list that rendering emits as links, so links appear only after Setup has run.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SynoLio.Amis {
  public class CompAnchorNav : Component {
    public CompAnchorNav() {
      _Tabs = new List<LinkController>();
    }
    internal void Setup(int index) {

      // Walks from the owner's most derived type up to, but not including, Controller, so the
      // owner's type must derive from Controller; nested classes of derived types are added before
      // those of base types.
      for (Type t = Owner.GetType(); t != typeof(Controller); t = t.BaseType) {

        Type[] nested = t.GetNestedTypes();
        foreach (Type n in nested) {
          if (n.IsSubclassOf(typeof(LinkController))) {
            // A nested class without the index attribute counts as index 0, so Setup(0) picks up
            // every unmarked link class.
            int compIndex = 0;
            var check = Attribute.GetCustomAttribute(n, typeof(CompIndexAttribute)) as CompIndexAttribute;
            if (check != null) {
              compIndex = check.Value;
            }
            if (compIndex == index) {
              var control = Activator.CreateInstance(n) as LinkController;
              control.FreeCreate(Page, null, null);
              _Tabs.Add(control);
            }
          }
        }
      }


    }

    private List<LinkController> _Tabs;
    private string _MapInputName;

    internal override string GetCompType() {
      return "anchor-nav";
    }
    internal override bool DefaultRenderName() {
      return false;
    }
    internal override void DoRenderProps(JObject comp) {
      base.DoRenderProps(comp);
      if (!string.IsNullOrEmpty(_MapInputName)) {
        comp.Add("name", _MapInputName);
      }
      comp.Add("links", Common.GetJsonComps(_Tabs.ToArray()));
    }

    public void MapInput(Input comp) {
      _MapInputName = comp.CompName;
    }
  }

  public class LinkController : Controller {
    internal override string GetCompType() {
      return null;
    }
  }
}
