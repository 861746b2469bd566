/*
 * Builds the body of forms and pages. FormLayoutArea and its fieldset and tab subclasses collect
 * components, dividers, groups, tabs and fieldsets into a list. For a form that list belongs to
 * the layout; for other controllers it is the controller's own body list. FormLayout.FormRender
 * calls Render, which regroups the form controller's components by their Group info, optionally
 * puts dividers between them and converts the result to JSON. FormLayoutGroup and FormLayoutTabs
 * are small fluent wrappers over the controllers they create, and PageLayout keeps a separate flat
 * list for pages.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace SynoLio.Amis {
    /// <summary>
    /// 模板管理分组输出
    /// </summary>
    public class GroupInfo {
        /// <summary>
        /// These fields are read by FormLayoutArea.Render. Count sets how many members a group
        /// gathers, and WithToolbar sends Command members to the toolbar instead of the body.
        /// Label, Desc, Gap and IsVertical are passed on to the group that is created.
        /// </summary>
        public bool IsVertical { get; set; }
        public bool WithToolbar { get; set; }
        public string Gap { get; set; }
        public string Label { get; set; }
        public string LabelCss { get; set; }
        public string Desc { get; set; }
        public string VisibleOn { get; set; }
        public int Count { get; set; }
    }



    public class FormLayoutGroup {

        GroupController _Owner;
        /// <summary>
        /// Each method changes the wrapped GroupController and returns this, so calls can be
        /// chained.
        /// </summary>
        internal FormLayoutGroup(GroupController owner) {
            _Owner = owner;
        }

        /// <summary>
        /// 竖向排列
        /// </summary>
        public FormLayoutGroup Vertical() {
            _Owner.Vertical = true;
            return this;
        }

        public FormLayoutGroup Gap(string value) {
            _Owner.Gap = value;
            return this;
        }

        public FormLayoutGroup Add(params Component[] comps) {
            foreach (Component comp in comps) {
                // Components go straight into the controller's own body list.
                _Owner.GetBodyComps().Add(comp);
            }
            return this;
        }

        public FormLayoutGroup Toolbar(params Command[] commands) {
            _Owner.Toolbar(commands);
            return this;
        }
    }

    public class FormLayoutArea {
        Controller _Owner;
        /// <summary>
        /// Starts as a separate list and stays so for a FormController. For any other owner, Rebind
        /// swaps it for the owner's own list, so whatever is added here lands directly in that
        /// controller.
        /// </summary>
        List<Component> _BodyComps = new List<Component>();     //当前布局输出集合
        public FormLayoutArea(Controller owner) {
            _Owner = owner;
            if (!(owner is FormController))
                Rebind();
        }

        internal List<Component> BodyComps { get { return _BodyComps; } }

        /// <summary>
        /// 根据Owner生成子类布局引用
        /// </summary>
        internal void Rebind() {
            //控制器和表单不重复布局是指集合一致
            _BodyComps = _Owner.GetBodyComps();
        }


        /// <summary>
        /// 控制器布局都写到这里
        /// </summary>
        /// <returns></returns>
        protected JArray Render() {
            // Walks the owner's components in order and rebuilds this layout from them. Members of
            // a group are gathered and written out as one group; the others are appended through
            // Add. Example with Count 2 over A (carrying Group), B and C: A opens the group, B
            // brings it to 2 and it is written with A and B, then C is added on its own. A Count
            // of 0 is never matched, because at least one member is gathered before the check, so
            // such a group runs to the end or to the next group start.
            List<Component> groupComps = null;
            List<Command> toolbarCmds = null;
            GroupInfo currentGroup = null;
            //布局裹挟
            Component[] comps = Owner.BodyComps;
            foreach (Component comp in comps) {
                // A component that carries Group starts a new group.
                if (!_Owner.DisabledLayout && comp.Group != null) {
                    // When the owner sets DisabledLayout no group is ever opened, and every
                    // component is added directly.
                    currentGroup = comp.Group;
                    // Group is cleared on the component once read, so a second Render would no
                    // longer start a group here.
                    comp.Group = null;
                    groupComps = new List<Component>();
                    toolbarCmds = new List<Command>();
                }
                if (currentGroup != null) {//裹挟
                    // With WithToolbar set, Command members go to the group's toolbar, otherwise
                    // to its body; both lists count toward Count.
                    if (comp is Command) {
                        if (currentGroup.WithToolbar) {
                            toolbarCmds.Add(comp as Command);
                        } else
                            groupComps.Add(comp);
                    } else
                        groupComps.Add(comp);

                    // The group is written out once Count members have been gathered, or with
                    // fewer when the body ends or the next component starts a group of its own.
                    int next = Array.IndexOf(comps, comp) + 1;
                    if (groupComps.Count + toolbarCmds.Count == currentGroup.Count || next == comps.Length || comps[next].Group != null) {
                        //分组处理
                        FormLayoutGroup g = AddGroup(currentGroup.Label, currentGroup.Desc);
                        g.Gap(currentGroup.Gap);
                        if (currentGroup.IsVertical)
                            g.Vertical();
                        // Empty lists are skipped, so a group made only of toolbar commands gets
                        // no body components.
                        if (groupComps.Count != 0) {
                            g.Add(groupComps.ToArray());
                        }
                        if (toolbarCmds.Count != 0) {
                            g.Toolbar(toolbarCmds.ToArray());
                        }
                        //分组结束后重置
                        currentGroup = null;
                        groupComps = null;
                        toolbarCmds = null;
                    }
                } else {
                    // Outside a group the component goes through Add like any direct addition.
                    Add(comp);
                }
            }


            var bodyComps = BodyComps;
            //自动分割
            if (_Owner.IsAutoDivider) {
                // With IsAutoDivider a QDivider goes between neighbours but not before the first
                // or after the last, so A, B, C becomes A, divider, B, divider, C. A new list is
                // built, and the layout's own list is left unchanged.
                bodyComps = new List<Component>();
                int idx = -1;
                foreach (Component comp in BodyComps) {
                    idx++;
                    if (idx != 0) bodyComps.Add(new QDivider());
                    bodyComps.Add(comp);
                }
            }
            return Common.GetJsonComps(bodyComps.ToArray());
        }

        public FormLayoutArea Group(params Component[] comps) {
            return Group("", "", comps);
        }

        public FormLayoutArea Group(string label, params Component[] comps) {
            return Group(label, "", comps);
        }

        public FormLayoutArea Group(string label, string detail, params Component[] comps) {
            var gc = new GroupController();
            gc.DescLabel = label;
            gc.DescDetail = detail;
            gc.AddComps(comps);
            // The group controller is appended at once with its components, so the group appears
            // at the point of this call.
            _BodyComps.Add(gc);
            return this;
        }

        public FormLayoutArea Divider() {
            _BodyComps.Add(new QDivider());
            return this;
        }

        public FormLayoutArea Add(params Component[] comps) {
            foreach (Component comp in comps) {
                Component c = comp;
                // A null entry is stored as a QDivider, so Add(a, null, b) puts a divider between
                // a and b.
                if (comp == null)
                    c = new QDivider();
                _BodyComps.Add(c);
            }
            return this;
        }

        public FormLayoutTabs AddTabs(string name = null) {
            // The TabsController is what joins the body; the returned FormLayoutTabs is used to
            // add pages to it.
            FormLayoutTabs tabs = new FormLayoutTabs(name);
            _BodyComps.Add(tabs.Tabs);
            return tabs;
        }

        public FormLayoutFieldSet AddFieldSet(string title, bool collapsable = false, string size = null) {
            // The fieldset controller is appended now, and the returned FormLayoutFieldSet writes
            // into that controller's own body list.
            FieldSetController fc = new FieldSetController();
            fc.Title = title;
            fc.Collapsable = collapsable;
            _BodyComps.Add(fc);
            return new FormLayoutFieldSet(fc);
        }

        public FormLayoutGroup AddGroup(string label = null, string desc = null) {
            // Returns a FormLayoutGroup over the new controller so its content and options can be
            // set by chaining.
            GroupController gc = new GroupController();
            gc.DescLabel = label;
            gc.DescDetail = desc;
            _BodyComps.Add(gc);
            return new FormLayoutGroup(gc);
        }


        public Controller Owner { get { return _Owner; } }

    }

    /// <summary>
    /// 字段集布局
    /// </summary>
    public class FormLayoutFieldSet : FormLayoutArea {

        /// <summary>
        /// A non-form owner makes the base constructor rebind, so fields added here go into the
        /// fieldset controller itself; FormLayoutTab does the same for a tab page.
        /// </summary>
        internal FormLayoutFieldSet(FieldSetController owner) :
            base(owner) {
        }
    }


    /// <summary>
    /// 页签布局
    /// </summary>
    public class FormLayoutTab : FormLayoutArea {
        internal FormLayoutTab(TabController owner) :
            base(owner) {
        }
    }

    /// <summary>
    /// Holds the TabController pages created by FormLayoutTabs.Add. GetBodyTag returns tabs, the
    /// same string as its type, and DefaultRenderName returns true.
    /// </summary>
    internal class TabsController : Controller {
        internal override string GetCompType() {
            return "tabs";
        }


        //固定继承的名称
        internal override string GetBodyTag() {
            return "tabs";
        }
        internal override bool DefaultRenderName() {
            return true;
        }
    }

    /// <summary>
    /// 页签页布局容器
    /// </summary>
    public class FormLayoutTabs : Component {

        TabsController _Tabs;
        public FormLayoutTabs(string name) {
            _Tabs = new TabsController();
            // CompName is null when AddTabs is called without a name.
            _Tabs.CompName = name;
        }

        internal TabsController Tabs { get { return _Tabs; } }
        public FormLayoutTab Add(string title) {
            // Each call appends a new page in call order and returns a layout bound to that page's
            // body.
            TabController tc = new TabController();
            tc.Title = title;
            _Tabs.AddComps(tc);
            return new FormLayoutTab(tc);
        }
    }

    /// <summary>
    /// 表单布局：一台表单只有一个默认布局
    /// </summary>
    public class FormLayout : FormLayoutArea {
        /// <summary>
        /// A FormController owner is not rebound, so this layout keeps its own list, which Render
        /// fills from the controller's components.
        /// </summary>
        internal FormLayout(FormController owner) :
            base(owner) {
        }

        internal bool HasBody() {
            // Looks only at this layout's own list, so it is true once something was added here or
            // Render has run.
            return BodyComps.Count != 0;
        }

        internal JArray FormRender() {
            return Render();
        }
    }
    /// <summary>
    /// 页面级布局
    /// </summary>
    public class PageLayout {
        PageController _Owner;
        /// <summary>
        /// Keeps its own list and never reads the controller's components; Render serializes
        /// exactly what Grid and Add appended.
        /// </summary>
        List<Component> _BodyComps = new List<Component>();     //当前布局输出集合

        internal List<Component> BodyComps { get { return _BodyComps; } }

        internal PageLayout(PageController owner) {
            _Owner = owner;
        }

        internal bool HasBody() {
            return _BodyComps.Count != 0;
        }

        /// <summary>
        /// 控制器布局都写到这里
        /// </summary>
        /// <returns></returns>
        internal JArray Render() {
            return Common.GetJsonComps(BodyComps.ToArray());
        }

        #region 基础方法
        /// <summary>
        /// 通过栅格让内容块自动展示
        /// </summary>
        /// <param name="columns">表格列</param>
        /// <returns></returns>
        public PageLayout Grid(params Component[] columns) {
            // All columns go into one GridController, appended as a single body item.
            var grid = new GridController();
            grid.AddComps(columns);
            _BodyComps.Add(grid);
            return this;
        }

        /// <summary>
        /// 一些不含布局影响的组件
        /// </summary>
        /// <param name="comps"></param>
        /// <returns></returns>
        public PageLayout Add(params Component[] comps) {
            foreach (Component comp in comps) {
                // Unlike FormLayoutArea.Add, entries are stored as given, with no divider
                // replacing null.
                _BodyComps.Add(comp);
            }
            return this;
        }

        #endregion
    }
}
