/*
 * Renders an amis picker whose pop-up selection table comes from a bound PickerDialogController.
 * BindDialog only stores the controller; each DoRenderProps then creates and prepares it, copies
 * its field settings and source API, and turns its table, plus an optional header form as the
 * header toolbar, into pickerSchema. Without a bound dialog only the base properties are written.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace SynoLio.Amis
{
    /// <summary>
    /// 选择器Input组件 由于选择内容为弹窗可能需要多页面，所以本组件需要绑定一个弹窗页面对象
    /// </summary>
    public class InputPicker : Input
    {
        PickerDialogController _Picker;
        ScriptValue _SelectedItems;

        internal override string GetCompType()
        {
            return "picker";
        }

        internal override void DoCreate()
        {
            base.DoCreate();
            // An amis expression for the picker's selectedItems, exposed read-only through
            // SelectedItems for use in other expressions.
            _SelectedItems = new ScriptValue("${selectedItems}");
        }

        internal override void DoRenderProps(JObject comp)
        {
            base.DoRenderProps(comp);
            if (_Picker != null)
            {
                // The dialog is named after this component, e.g. CompName "user" gives
                // "userDialog"; this runs on every render.
                _Picker.FreeCreate(Page, null, CompName + "Dialog");
                _Picker.Prepare();
                Common.AddExists(comp, "joinValues", _Picker.JoinValues);
                Common.AddExists(comp, "valueField", _Picker.ValueField);
                Common.AddExists(comp, "labelField", _Picker.LabelField);
                Common.AddExists(comp, "source", AmisGlobal.Rewrite(_Picker.SourceApi));

                JObject table = _Picker.GetTable().Render();
                // The table becomes an embedded schema: its mode is set to table and its own type
                // key is removed.
                table.Add("mode", "table");
                table.Remove("type");

                FormController headerForm = _Picker.GetHeaderForm();
                if (headerForm != null)
                {
                    JObject form = headerForm.Render();
                    table.Add("headerToolbar", form);
                }

                comp.Add("pickerSchema", table);
                Common.AddExists2(comp, "size", _Picker.CompSize);
            }
        }

        /// <summary>
        /// 选中的所有行数据 方便从只能从弹窗中取数据时的一些情况 只读 一般和checkall配合使用 
        /// </summary>
        public ScriptValue SelectedItems { get { return _SelectedItems; } }

        /// <summary>
        /// 绑定弹窗控制器
        /// </summary>
        public void BindDialog(PickerDialogController picker)
        {
            _Picker = picker;
        }

        /// <summary>
        /// 当点击表格行时的触发动作
        /// </summary>
        public void OnItemClick(Action<EventAction> action)
        {
            AddEvent("itemClick", action);
        }

        public string Value
        {
            get { return Convert.ToString(GetValue()); }
            set { SetValue(value); }
        }
    }
}
