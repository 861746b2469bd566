/*
 * Builds a clickable command component whose component type is "action". DoCreate reads close,
 * keep-open, confirmation and tooltip settings from attributes on InternalInfo. The fluent methods
 * Icon, Tooltip, Confirm and Exec set the same fields, so calls made after DoCreate replace the
 * values read from attributes. DoRenderProps then writes these values into the component's JSON
 * object and hands the stored callback to Common.ExecAction.
 */
using Newtonsoft.Json.Linq;
using System;

namespace SynoLio.Amis
{
    /// <summary>
    /// 命令
    /// </summary>
    public class Command : Component, IStaticView
    {
        /// <summary>
        /// Callback stored by Exec and applied during rendering to produce the command's action.
        /// </summary>
        private Action<ExecAction> _Action;
        private string _ConfirmText;
        private string _Tooltip;

        internal override string GetCompType() { return "action"; }

        internal override void DoCreate()
        {
            base.DoCreate();
            // When InternalInfo is null, no attributes are read and the fields keep the values
            // they already hold.
            if (InternalInfo != null)
            {
                Close = Common.AttrExists(InternalInfo, typeof(CloseAttribute));
                UnClose = Common.AttrExists(InternalInfo, typeof(UnCloseAttribute));
                ConfirmAttribute confirm = Attribute.GetCustomAttribute(InternalInfo, typeof(ConfirmAttribute)) as ConfirmAttribute;
                if (confirm != null)
                    _ConfirmText = confirm.Value;
                TooltipAttribute tooltip = Attribute.GetCustomAttribute(InternalInfo, typeof(TooltipAttribute)) as TooltipAttribute;
                if (tooltip != null)
                    _Tooltip = tooltip.Value;
            }
        }

        internal override void DoRenderProps(JObject comp)
        {
            base.DoRenderProps(comp);
            Common.AddExists(comp, "label", Text);
            Common.AddExists(comp, "level", GetLevel());
            Common.AddExists(comp, "tooltip", _Tooltip);
            Common.AddExists(comp, "confirmText", _ConfirmText);
            Common.AddExists(comp, "close", Close);
            Common.AddExists(comp, "disabled", Disabled);
            // This step comes after the other properties so that a keep-open command sends close
            // as an explicit false.
            if (UnClose)
                comp.Add("close", false);
            // The callback is applied last, once every plain property is already on comp, with
            // null as the final argument.
            Common.ExecAction(this, comp, _Action, null);
        }

        /// <summary>
        /// 禁止按钮
        /// </summary>
        public bool Disabled { get; set; }

        /// <summary>
        /// 手动关闭当前弹框
        /// </summary>
        public bool Close { get; set; }

        /// <summary>
        /// 保持弹出框不关闭
        /// </summary>
        public bool UnClose { get; set; }

        public Command Icon(string value) { SetIcon(value); return this; }

        public Command Tooltip(string value) { _Tooltip = value; return this; }

        /// <summary>
        /// 行为
        /// </summary>
        public Command Exec(Action<ExecAction> action) { _Action = action; Common.TestExecAction(this, action); return this; }

        /// <summary>
        /// 二次确认
        /// </summary>
        public Command Confirm(string text) { _ConfirmText = text; return this; }
    }
}
