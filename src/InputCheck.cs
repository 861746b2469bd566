/*
 * Renders a single amis checkbox whose option label is Text and whose Value reads back as a bool.
 */
using Newtonsoft.Json.Linq;
using System;

namespace SynoLio.Amis
{
    /// <summary>
    /// 单个复选框 有text表示有文本的复选框
    /// </summary>
    public class InputCheck : Input
    {
        internal override string GetCompType()
        {
            return "checkbox";
        }

        internal override void DoBeforeRender()
        {
            base.DoBeforeRender();
        }

        internal override void DoRenderProps(JObject comp)
        {
            base.DoRenderProps(comp);
            Common.AddExists(comp, "option", Text);
        }

        public bool Value
        {
            // Convert.ToBoolean reads a null value as false; a string value must be "True" or
            // "False", in any case, or it throws.
            get { return Convert.ToBoolean(GetValue()); }
            set { SetValue(value); }
        }
    }
}
