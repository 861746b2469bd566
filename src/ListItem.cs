/*
 * Serializes option entries with Newtonsoft.Json into label/value objects that can also carry
 * disabled, visibility, image and body fields. A second, plain type holds a group label and its
 * child entries.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.ComponentModel;

namespace SynoLio.Amis
{
    public class ListItem
    {
        public ListItem()
        {

        }
        public ListItem(string label, string value, bool disabled = false)
        {
            this.Label = label;
            this.Value = value;
            this.Disabled = disabled;
        }

        /// <summary>
        /// DefaultValueHandling.Ignore paired with DefaultValue makes the serializer drop this key
        /// when it is null. The same pair drops false or null on the later properties. Value has no
        /// such setting, so "value" is written even when it is null.
        /// </summary>
        [JsonProperty(PropertyName = "label", DefaultValueHandling = DefaultValueHandling.Ignore)]
        [DefaultValue(null)]
        public string Label { get; set; }

        [JsonProperty(PropertyName = "value")]
        public string Value { get; set; }

        [JsonProperty(PropertyName = "disabled", DefaultValueHandling = DefaultValueHandling.Ignore)]
        [DefaultValue(false)]
        public bool Disabled { get; set; }

        [JsonProperty(PropertyName = "disabledOn", DefaultValueHandling = DefaultValueHandling.Ignore)]
        [DefaultValue(null)]
        public string DisabledOn { get; set; }

        [JsonProperty(PropertyName = "visibleOn", DefaultValueHandling = DefaultValueHandling.Ignore)]
        [DefaultValue(null)]
        public string VisibleOn { get; set; }

        [JsonProperty(PropertyName = "image", DefaultValueHandling = DefaultValueHandling.Ignore)]
        [DefaultValue(null)]
        public string Image { get; set; }

        [JsonProperty(PropertyName = "body", DefaultValueHandling = DefaultValueHandling.Ignore)]
        [DefaultValue(null)]
        public string Body { get; set; }

    }

    /// <summary>
    /// Carries no JsonProperty attributes, so its keys serialize as the lowercase property names
    /// label and children.
    /// </summary>
    public class ListItemGroup
    {

        public string label { get; set; }

        public List<ListItem> children { get; set; }

    }
}
