using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel;

namespace SynoLio.Amis
{
    /// <summary>
    /// 树项
    /// </summary>
    public class TreeItem
    {
        /// <summary>
        /// 条目文本
        /// </summary>
        [JsonProperty(PropertyName = "label")]
        public string Label { get; set; }
        /// <summary>
        /// 条目值
        /// </summary>
        [JsonProperty(PropertyName = "value", DefaultValueHandling = DefaultValueHandling.Ignore)]
        [DefaultValue(null)]
        public string Value { get; set; }
        /// <summary>
        /// 为非空时条目的下级节点异步加载的接口 API。注意：优先级高于 children 属性
        /// </summary>
        [JsonProperty(PropertyName = "defer", DefaultValueHandling = DefaultValueHandling.Ignore)]
        [DefaultValue(null)]
        public string Defer { get; set; }
        /// <summary>
        /// 为非空时条目的前面显示图标，内容由 FontAwesome 提供。范例：fa fa-file
        /// </summary>
        [JsonProperty(PropertyName = "icon", DefaultValueHandling = DefaultValueHandling.Ignore)]
        [DefaultValue(null)]
        public string Icon { get; set; }
        /// <summary>
        /// 非空时表示为一个节点，通过 label + children 可以构建一个树。
        /// </summary>
        [JsonProperty(PropertyName = "children", DefaultValueHandling = DefaultValueHandling.Ignore)]
        [DefaultValue(null)]
        public List<TreeItem> Children { get; set; }
        /// <summary>
        /// 是否禁用此项。
        /// </summary>
        [JsonProperty(PropertyName = "disabled", DefaultValueHandling = DefaultValueHandling.Ignore)]
        [DefaultValue(false)]
        public bool Disabled { get; set; }
    }
}
