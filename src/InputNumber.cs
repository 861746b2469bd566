using Newtonsoft.Json.Linq;
using System;

namespace SynoLio.Amis
{
    /// <summary>
    /// 数字输入框
    /// </summary>
    public class InputNumber : Input
    {
        /// <summary>
        /// Numeric input; a step of 0 means the renderer's own default is used.
        /// </summary>
        internal override string GetCompType()
        {
            return "input-number";
        }

        internal override void DoRenderProps(JObject comp)
        {
            base.DoRenderProps(comp);
            // An exact zero test; any nonzero value, negative included, is written.
            if (Step != 0)
            {
                comp.Add("step", Step);
            }
        }

        public double Value
        {
            get { return Convert.ToDouble(GetValue()); }
            set { SetValue(value); }
        }

        /// <summary>
        /// 每一步的步长
        /// </summary>
        public double Step { get; set; }
    }
}
