/*
 * Renders an amis input-color picker with a string Value; Convert.ToString gives an empty string
 * when no value is set.
 */
using Newtonsoft.Json.Linq;
using System;

namespace SynoLio.Amis
{
    /// <summary>
    /// 颜色选择
    /// </summary>
    public class InputColor : Input
    {
        internal override string GetCompType()
        {
            return "input-color";
        }

        public string Value
        {
            get { return Convert.ToString(GetValue()); }
            set { SetValue(value); }
        }
    }
}
