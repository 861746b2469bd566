/*
 * Defines the amis select family: InputSelect holds options, flags and API settings, and each
 * subclass only swaps the amis type or adds a prop. Options come from Bind, either a ListItem list
 * or a text format parsed by Common.ConvertFrom, or from a source API set through SourceApi.
 * DoCreate seeds JoinValues and ExtractValue from AmisGlobal.DefaultUI and reads a SelectFirst
 * attribute from the member, and DoRenderProps writes the lot into the JSON.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace SynoLio.Amis
{
    /// <summary>
    /// 单选框组
    /// </summary>
    public class InputSelect : Input, ICanReload
    {
        List<ListItem> _Items;
        bool _SelectFirst;

        internal override string GetCompType()
        {
            return "select";
        }

        internal override bool IsAutoStatic()
        {
            return false;
        }

        internal override void DoCreate()
        {
            base.DoCreate();
            // These overwrite the property defaults at create time; with the global defaults
            // JoinValues becomes false and ExtractValue true.
            JoinValues = AmisGlobal.DefaultUI.Input_JoinValues;
            ExtractValue = AmisGlobal.DefaultUI.Input_ExtractValue;
            // With no InternalInfo, _SelectFirst stays false until SelectFirst is called.
            if (InternalInfo != null)
                _SelectFirst = Common.AttrExists(InternalInfo, typeof(SelectFirstAttribute));
        }

        internal override void DoRenderProps(JObject comp)
        {
            base.DoRenderProps(comp);
            // IsAutoStatic is false for InputSelect, so this return does not fire for it.
            if (IsBrowse && IsAutoStatic()) return;
            if (_Items != null)
                comp.Add("options", JArray.FromObject(_Items));
            Common.AddExists(comp, "autoComplete", AmisGlobal.Rewrite(AutoCompleteApi));
            Common.AddExists(comp, "selectFirst", _SelectFirst);
            Common.AddExists(comp, "checkAll", CheckAll);
            Common.AddExists(comp, "editable", Editable);
            Common.AddExists(comp, "removable", Remavable);
            Common.AddExists(comp, "creatable", Creatable);
            Common.AddExists(comp, "initFetchOn", InitFetchOn); 
            // Only a false joinValues is written; with DefaultUI defaults this writes
            // joinValues:false, while extractValue true goes through AddExists.
            if (!JoinValues) comp.Add("joinValues", false);
            Common.AddExists(comp, "extractValue", ExtractValue);
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        public void Bind(List<ListItem> items)
        {
            // Keeps the caller's list, not a copy, and rewrites each item's non-empty Image in
            // place through AmisGlobal.Rewrite; items with no image are left alone.
            _Items = items;

            foreach(var v in _Items)
            {
                if(!string.IsNullOrEmpty(v.Image))
                {
                    v.Image = AmisGlobal.Rewrite(v.Image);
                }
            }
        }

        /// <summary>
        /// 绑定数据苏绣浏览转换数据 选项由\n分隔 一级数据通过|分层次 数据内容由=分割value和label,一旦label没有那么value将作为label 例如:第1项=1|第1-1项=2\n第2项=3
        /// </summary>
        public void Bind(string data)
        {
            _Items=Common.ConvertFrom(data);
        }

        /// <summary>
        /// 数据源的api 一般用于异步数据更新
        /// </summary>
        public string SourceApi
        {
            // Write-only: the rewritten URL is stored in the base Source at assignment time,
            // unlike AutoCompleteApi, which is rewritten at render.
            set { Source = AmisGlobal.Rewrite(value); }
        }

        public string AutoCompleteApi { get; set; }

        public string Value
        {
            get { return Convert.ToString(GetValue()); }
            set { SetValue(value); }
        }

        public bool CheckAll { get; set; }

        public bool Creatable { get; set; }

        public bool Remavable { get; set; }

        public bool Editable { get; set; }

        /// <summary>
        /// This true initializer is replaced by DefaultUI.Input_JoinValues in DoCreate.
        /// </summary>
        public bool JoinValues { get; set; } = true;

        public string InitFetchOn { get; set; }

        public bool ExtractValue { get; set; }

        public void DisabledOptions(string values)
        {
            // Bracketing with semicolons makes only whole values match: for "1;3" the text becomes
            // ";1;3;", so values 1 and 3 are disabled but 13 is not. Needs options bound through
            // Bind, as it walks _Items.
            values = ";" + values + ";";
            foreach (var v in _Items)
            {
                if (values.IndexOf(";" + v.Value + ";") != -1)
                {
                    v.Disabled = true;
                }
            }
        }

        public void SelectFirst(bool value = true)
        {
            // Overrides the value read from SelectFirstAttribute in DoCreate, so call it after the
            // component is created.
            _SelectFirst = value;
        }

        /// <summary>
        /// 添加事件触发
        /// </summary>
        /// <param name="action"></param>
        public void OnAdd(System.Action<EventAction> action)
        {
            AddEvent("add", action);
        }

        /// <summary>
        /// 编辑事件触发
        /// </summary>
        /// <param name="action"></param>
        public void OnEdit(System.Action<EventAction> action)
        {
            AddEvent("edit", action);
        }

        /// <summary>
        /// 删除事件触发
        /// </summary>
        /// <param name="action"></param>
        public void OnDelete(System.Action<EventAction> action)
        {
            AddEvent("delete", action);
        }
    }

    /// <summary>
    /// Uses the select's options and flags but renders as an amis input-text.
    /// </summary>
    public class InputTextSelect : InputSelect
    {
        internal override string GetCompType()
        {
            return "input-text";
        }
    }
    /// <summary>
    /// 级联选择框
    /// </summary>
    public class InputChain : InputSelect
    {
        internal override string GetCompType()
        {
            return "chained-select";
        }
    }

    /// <summary>
    /// 选择器 其中datasource字段支持以\n分割选项，左边是值右边是名称以m=n的形式分割，例如 1=数字1,2=数字2,3=数字3 需要多个值连接可以使用autofill字段实现 例如：加入{"sex":"${sex}"}可以将当前的sex值插入字段名称为sex中使用
    /// 如果不需要响应自动完成功能那么可以指定一个script类型的字段和表达式进行替代(例如把这里的Select组件当做Text来用的话)。
    /// </summary>
    public class InputPickerSelect : InputSelect
    {
        /// <summary>
        /// Shares InputPicker's amis type, but its options come from InputSelect's binding rather
        /// than a dialog.
        /// </summary>
        internal override string GetCompType()
        {
            return "picker";
        }

        /// <summary>
        /// 当条目被点击时
        /// </summary>
        /// <param name="action"></param>
        public void OnItemClick(Action<EventAction> action)
        {
            AddEvent("itemClick", action);
        }
    }

    /// <summary>
    /// 按钮款式的单选框
    /// </summary>
    public class InputButtonSelect : InputSelect
    {
        internal override string GetCompType()
        {
            return "button-group-select";
        }

        internal override void DoRenderProps(JObject comp)
        {
            base.DoRenderProps(comp);
            // btnActiveLevel takes the component's level from GetLevel, passed through
            // Common.AddExists.
            Common.AddExists(comp, "btnActiveLevel", GetLevel());
        }
    }

    /// <summary>
    /// 选择列表框
    /// </summary>
    public class InputListSelect : InputSelect
    {
        internal override string GetCompType()
        {
            return "list-select";
        }
    }

    /// <summary>
    /// 选择条组合
    /// </summary>
    public class InputTag : InputSelect
    {
        internal override string GetCompType()
        {
            return "input-tag";
        }
    }

    /// <summary>
    /// 单选框
    /// </summary>
    public class InputRadios : InputSelect
    {
        internal override string GetCompType()
        {
            return "radios";
        }

        internal override void DoRenderProps(JObject comp)
        {
            base.DoRenderProps(comp);
        }
    }

    /// <summary>
    /// 复选框
    /// </summary>
    public class InputCheckBoxes : InputSelect
    {
        internal override string GetCompType()
        {
            return "checkboxes";
        }

        internal override void DoRenderProps(JObject comp)
        {
            base.DoRenderProps(comp);
        }
    }
}
