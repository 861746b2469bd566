/*
 * Renders an amis select in multiple, group selection mode with grouped options. Bind parses a
 * semicolon-separated list of group names plus one item string per group into label/children
 * objects, which DoRenderProps writes as options.
 */
using Newtonsoft.Json.Linq;
using System;

namespace SynoLio.Amis
{
    public class InputMultiSelect : Input
    {
        JArray _Options;

        internal override string GetCompType()
        {
            return "select";
        }

        internal override void DoRenderProps(JObject comp)
        {
            base.DoRenderProps(comp);
            // When IsBrowse and IsAutoStatic() are both true, only the base properties are written
            // and multiple, selectMode and options are left out.
            if (IsBrowse && IsAutoStatic()) return;
            comp.Add("multiple", true);
            comp.Add("selectMode", "group");
            if (_Options != null) comp.Add("options", _Options);
        }

        /// <summary>
        /// 分组名称用;分隔 每组数据用;和=绑定 例如 "1=1;2=2;3=3"
        /// </summary>
        public void Bind(string groups, params string[] groupDatas)
        {
            // Each call starts a new array, replacing earlier options. Example: Bind("A;B",
            // "1=x;2=y", "3=z") gives group A with values 1 and 2 labelled x and y, and group B
            // with 3 labelled z; groupDatas needs an entry for each group name.
            _Options = new JArray();
            string[] groupNames = groups.Split(';');
            int index = -1;
            foreach (var v in groupNames)
            {
                index++;
                JObject group = new JObject();
                group.Add("label", v);
                JArray array = new JArray();
                string[] itemTexts = groupDatas[index].Split(';');
                foreach (var itemText in itemTexts)
                {
                    // Every item needs "value=label"; an item without '=' throws at pair[1], and
                    // text after a second '=' is dropped.
                    string[] pair = itemText.Split('=');
                    JObject item = new JObject();
                    item.Add("value", pair[0]);
                    item.Add("label", pair[1]);
                    array.Add(item);
                }
                group.Add("children", array);
                _Options.Add(group);
            }
        }
    }
}
