/*
 * Builds the amis tree input. DoCreate reads flags from attributes on InternalInfo and merges them
 * with the global defaults in AmisGlobal.DefaultUI. DoRenderProps later writes those flags, the
 * bound options, the APIs and an optional toolbar into the component JSON. Bind and UseToolbar
 * store state that DoRenderProps reads, and the event methods register named handlers. Browse mode
 * is steered by IsAutoStatic and IsCustomStatic, which subclasses can override; InputNestedSelect
 * and InputTreeSelect reuse all of this under another type.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SynoLio.Amis {
    public class InputTree : Input {
        /// <summary>
        /// Holds the list passed to Bind by reference, not a copy, so later edits to that list
        /// still show in the rendered options.
        /// </summary>
        internal List<TreeItem> _TreeItems;
        internal List<Component> _Toolbar;
        internal override string GetCompType() {
            return "input-tree";
        }

        //构建前()
        internal override void DoCreate() {
            base.DoCreate();
            // Cascade, WithChildren and OnlyChildren are first read from attributes on
            // InternalInfo. Cascade and WithChildren are then OR-ed with the global defaults
            // below, so when a default is true, a missing attribute cannot switch the flag off.
            Cascade = Common.AttrExists(InternalInfo, typeof(CascadeAttribute));
            WithChildren = Common.AttrExists(InternalInfo, typeof(WithChildrenAttribute));
            OnlyChildren = Common.AttrExists(InternalInfo, typeof(OnlyChildrenAttribute));
            if (System.Attribute.GetCustomAttribute(InternalInfo, typeof(UnfoldedLevelAttribute)) is UnfoldedLevelAttribute att)
                UnfoldedLevel = att.Value;


            //特殊处理****************************************************************************
            if (IsBrowse && IsCustomStatic()) {
            }

            //默认值
            JoinValues = AmisGlobal.DefaultUI.InputTree_JoinValues;
            // This line, InitiallyOpen below and JoinValues on the line above are assigned
            // outright from AmisGlobal.DefaultUI. Whatever they held before DoCreate is replaced,
            // so change them after creation.
            ExtractValue = AmisGlobal.DefaultUI.InputTree_ExtractValue;
            Cascade = Cascade || AmisGlobal.DefaultUI.InputTree_Cascade;
            InitiallyOpen = AmisGlobal.DefaultUI.InputTree_InitiallyOpen;
            WithChildren = WithChildren || AmisGlobal.DefaultUI.InputTree_WithChildren;
            //****************************************************************************    
        }

        //默认静态查看(上面的演示和案例章可使用)
        internal override bool IsAutoStatic() {
            // Returning false keeps DoRenderProps from taking its early return, so this tree is
            // still rendered in browse mode.
            return false;
        }

        //用户(选项static_on)自定义静态查看(演示案例章不可使用)
        internal override bool IsCustomStatic() {
            // Returning true makes browse mode force InitiallyOpen in DoRenderProps;
            // InputTreeSelect returns false and so keeps its own setting.
            return true;
        }

        //组装数据
        internal override void DoRenderProps(JObject comp) {
            base.DoRenderProps(comp);

            //1.特殊处理****************************************************************************//
            if (IsBrowse && IsAutoStatic()) return;

            //IsCustomStatic 将数据显示为树，不可编辑，不可搜索
            if (IsBrowse && IsCustomStatic()) {
                InitiallyOpen = true;
            }
            //****************************************************************************     


            comp.Add("iconField", "icon");

            //输出到显示器
            if (_TreeItems != null) comp.Add("options", JArray.FromObject(_TreeItems));

            //定义属性
            Common.AddExists(comp, "source", SourceApi);
            Common.AddExists(comp, "deferApi", DeferApi);
            Common.AddExists(comp, "cascade", Cascade);
            Common.AddExists(comp, "withChildren", WithChildren);
            Common.AddExists(comp, "onlyChildren", OnlyChildren);
            Common.AddExists(comp, "treeContainerClassName", ContainerCss);
            Common.AddExists(comp, "heightAuto", HeightAuto);
            Common.AddExists(comp, "searchable", Searchable);
            Common.AddExists(comp, "editable", Editable);
            Common.AddExists(comp, "removable", Remavable);
            Common.AddExists(comp, "creatable", Creatable);
            Common.AddExists(comp, "onlyLeaf", OnlyLeaf);

            // joinValues is written only as false, so the default true adds no key.
            if (!JoinValues) comp.Add("joinValues", false);
            Common.AddExists(comp, "extractValue", ExtractValue);

            //默认全部展开
            if (UnfoldedLevel == -1) {
                // An UnfoldedLevel of -1 means unfold everything. The property itself is rewritten
                // to 1 and InitiallyOpen is set, so a later render sees 1. With level 3 the output
                // gets "unfoldedLevel": 3; with level 1 the key is left out.
                UnfoldedLevel = 1;
                InitiallyOpen = true;
            }
            if (UnfoldedLevel != 1) {
                comp.Add("unfoldedLevel", UnfoldedLevel);
            }
            //默认全部折叠，否则显示开-关
            if (!InitiallyOpen) {
                // initiallyOpen is only ever emitted as false; true is left to the front end.
                comp.Add("initiallyOpen", false);
            }

            //输出工具条
            if (_Toolbar != null) {
                // Present only after UseToolbar; the buttons are turned into JSON by
                // Common.GetJsonComps.
                comp.Add("toolbar", Common.GetJsonComps(_Toolbar.ToArray()));
            }
        }

        //绑定到数据树
        public void Bind(List<TreeItem> value) {
            // Replaces any earlier list; passing null removes the options key from the output.
            _TreeItems = value;
        }

        //绑定数据源
        public Api SourceApi { get; set; }

        //异步加载
        public Api DeferApi { get; set; }


        public bool WithChildren { get; set; } = false;

        public bool OnlyChildren { get; set; } = false;

        /// <summary>
        /// 只列出设定为叶子节点
        /// </summary>
        /// <value></value>
        public bool OnlyLeaf { get; set; } = false;

        /// <summary>
        /// 级联
        /// </summary>
        /// <value></value>
        public bool Cascade { get; set; } = false;

        /// <summary>
        /// 在工具栏上显示“开”按钮
        /// </summary>
        public void UseToolbar() {
            // Each call starts a fresh list, so calling it twice still yields a single button. The
            // button is created against this component's Page.
            _Toolbar = new List<Component>();
            Button btnOn = new Button();
            btnOn.Create(Page);
            btnOn.Text = "开";
            _Toolbar.Add(btnOn);
        }

        //树容器增加样式
        public string ContainerCss { get; set; }

        public bool InitiallyOpen { get; set; } = true;

        public int UnfoldedLevel { get; set; } = 1;
        public bool JoinValues { get; set; } = true;
        public bool HeightAuto { get; set; }
        public bool Searchable { get; set; }//显示搜索框
        /// <summary>
        /// 是否可以新增节点。(仅`tree-select`下有效)
        /// </summary>
        public bool Creatable { get; set; }
        /// <summary>
        /// 是否可以移除节点。(仅`tree-select`下有效)
        /// </summary>
        public bool Remavable { get; set; }
        /// <summary>
        /// 是否可编辑节点。(仅`tree-select`下有效)
        /// </summary>
        public bool Editable { get; set; }
        /// <summary>
        /// 是否抽取值
        /// </summary>
        /// <value></value>
        public bool ExtractValue { get; set; }

        public JToken Value {
            // The cast throws InvalidCastException when the stored value is not a JToken; a null
            // value passes through as null.
            get { return (JToken)GetValue(); }
            set { SetValue(value); }
        }

        //新增节点事件
        public void OnAdd(Action<EventAction> action) {
            // Handlers are registered by event name through AddEvent; the names used here are add,
            // edit, delete and loadFinished.
            AddEvent("add", action);
        }

        public void OnEdit(Action<EventAction> action) {
            AddEvent("edit", action);
        }

        public void OnDelete(Action<EventAction> action) {
            AddEvent("delete", action);
        }

        /// <summary>
        /// 选项数据加载完成
        /// </summary>
        /// <param name="action"></param>
        public void OnLoadFininshed(Action<EventAction> action) {
            AddEvent("loadFinished", action);
        }
    }
}
