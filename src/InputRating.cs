/*
 * Renders an amis input-rating with Count stars and an int Value.
 */
using Newtonsoft.Json.Linq;
using System;

namespace SynoLio.Amis
{
    /// <summary>
    /// 评分输入框
    /// </summary>
    public class InputRating : Input
    {
        internal override string GetCompType()
        {
            return "input-rating";
        }

        internal override void DoRenderProps(JObject comp)
        {
            base.DoRenderProps(comp);
            // count is always written, 5 unless changed; half goes through Common.AddExists.
            comp.Add("count", Count);
            Common.AddExists(comp, "half", Half);
        }

        public int Value
        {
            // Convert.ToInt32 reads an unset value as 0.
            get { return Convert.ToInt32(GetValue()); }
            set { SetValue(value); }
        }

        public bool Half { get; set; }
        /// <summary>
        /// 控件的总数 默认5
        /// </summary>
        public int Count { get; set; } = 5;
    }
}
