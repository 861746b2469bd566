/*
 * Renders an amis input-text with an optional autoComplete API and a string Value; the password,
 * editor and other text inputs build on it.
 */
using Newtonsoft.Json.Linq;
using System;

namespace SynoLio.Amis
{
    /// <summary>
    /// 文本输入框
    /// </summary>
    public class InputText : Input
    {
        internal override string GetCompType()
        {
            return "input-text";
        }

        internal override void DoRenderProps(JObject comp)
        {
            base.DoRenderProps(comp);
            Common.AddExists(comp, "autoComplete", AutoComplete);
        }

        public string Value
        {
            // An unset value reads back as an empty string.
            get { return Convert.ToString(GetValue()); }
            set { SetValue(value); }
        }

        /// <summary>
        /// 获取自动补齐结果时的API
        /// </summary>
        public string AutoComplete { get; set; }
    }
}
