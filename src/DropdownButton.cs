/*
 * Builds a dropdown button whose menu is either one flat list of commands and dividers or a set of
 * labelled groups, each filled through chainable MenuGroup calls. DoBeforeCreate creates the root
 * group and the group list, so RootGroup and AddGroup need it to have run first.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Linq;

namespace SynoLio.Amis {
  public class MenuGroup {
    internal List<Component> Items { get { return _Items; } }
    public string Label { get; set; }
    public string Icon { get; set; }

    private List<Component> _Items = new List<Component>();
    /// <summary>
    /// Returns the same group so calls chain; commands are appended in order and duplicates are
    /// kept.
    /// </summary>
    public MenuGroup Add(params Command[] actions) {
      foreach (var i in actions) {
        _Items.Add(i);
      }
      return this;
    }

    public MenuGroup Divide() {
      _Items.Add(new QDivider());
      return this;
    }
  }

  /// <summary>
  /// <code>
  /// DropdownButton btn = new DropdownButton();
  /// MenuGroup g1 = btn.AddGroup("g1",null);
  /// g1.Add(new Button());
  /// g1.Add(new Button());
  /// g1.Divide();
  /// g1.Add(new Button());
  ///
  /// MenuGroup g2 = btn.AddGroup("g2",null);
  ///
  /// g2.Add(new Button());
  /// g2.Divide();
  /// g2.Add(new Button());
  /// </code>
  /// </summary>
  public class DropdownButton : Command {
    private MenuGroup _RootGroup;
    private List<MenuGroup> _Groups;
    internal override void DoBeforeCreate() {
      base.DoBeforeCreate();
      _RootGroup = new MenuGroup();
      _Groups = new List<MenuGroup>();
    }

    internal override string GetCompType() {
      return "dropdown-button";
    }

    internal override void DoRenderProps(JObject comp) {
      base.DoRenderProps(comp);
      // With no groups, buttons holds the root items directly; otherwise it holds one object with
      // label, icon and children per group, in the order the groups were added.
      if (_Groups.Count == 0) {
        comp.Add("buttons", Common.GetJsonComps(_RootGroup.Items.ToArray()));
      } else {
        JArray groups = new JArray();
        foreach (MenuGroup i in _Groups) {
          JObject group = new JObject();
          // Label and icon are written even when null, giving JSON nulls, unlike the properties
          // passed through AddExists elsewhere.
          group.Add("label", i.Label);
          group.Add("icon", i.Icon);
          group.Add("children", Common.GetJsonComps(i.Items.ToArray()));
          groups.Add(group);
        }
        comp.Add("buttons", groups);
      }
    }

    /// <summary>
    /// 增加菜单
    /// 与RootGroup冲突,
    /// 有分组时RootGroup中的项不会生成
    /// </summary>
    public MenuGroup AddGroup(string label, string icon) {
      MenuGroup group = new MenuGroup();
      group.Label = label;
      group.Icon = icon;
      _Groups.Add(group);
      return group;
    }

    public MenuGroup RootGroup {
      get { return _RootGroup; }
    }
  }

}
