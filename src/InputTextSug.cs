/*
 * Renders an input-text with a fixed list of suggestions given through Bind.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace SynoLio.Amis
{
    /// <summary>
    /// 文本输入框 带建议
    /// </summary>
    public class InputTextSug : InputText
    {
        internal override string GetCompType()
        {
            return "input-text";
        }

        internal override void DoRenderProps(JObject comp)
        {
            base.DoRenderProps(comp);
            // In browse mode with IsAutoStatic() true, the suggestions are not written.
            if (IsBrowse && IsAutoStatic()) return;
            if (_Items != null)
                comp.Add("options", JArray.FromObject(_Items));
        }

        List<string> _Items = new List<string>();
        /// <summary>
        /// 绑定数据
        /// </summary>
        public void Bind(params string[] options)
        {
            // Each call appends, so repeated calls accumulate and duplicates are kept.
            _Items.AddRange(options);
        }
    }
}
