/*
 * Renders an amis hidden form item holding a string Value.
 */
using Newtonsoft.Json.Linq;
using System;

namespace SynoLio.Amis
{
    /// <summary>
    /// 隐藏表单项
    /// </summary>
    public class InputHidden : Input
    {
        internal override string GetCompType()
        {
            return "hidden";
        }

        /// <summary>
        /// 是否当spa处于浏览状态时自动变成静态控件
        /// </summary>
        internal override bool IsAutoStatic()
        {
            return false;
        }

        /// <summary>
        /// 隐藏的值
        /// </summary>
        public string Value {
            // An unset value reads back as an empty string, since Convert.ToString returns empty
            // for null.
            get { return Convert.ToString(GetValue()); }
            set { SetValue(value); }
        }
    }
}
