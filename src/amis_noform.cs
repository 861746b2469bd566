/*
 * Read-only output components for forms: code, dates, images, JSON, mappings and static text. Each
 * returns its type from GetCompType, with null for OutputField, and adds its own keys in
 * DoRenderProps after the base props. Values are stored through SetValue, with image URLs first
 * passed through AmisGlobal.Rewrite. OutputMapping also keeps an ordered key-to-label table, which
 * it writes as the map.
 */
using Newtonsoft.Json.Linq;
using System.Collections;
using System.Collections.Specialized;

namespace SynoLio.Amis {
    #region 多行纯文本输出
    /// <summary>
    /// 静态代码：根据值类型自动高亮显示
    /// </summary>
    public class OutputCode : Output, IFormItem {
        internal override string GetCompType() {
            return "code";
        }
        internal override void DoRenderProps(JObject comp) {
            base.DoRenderProps(comp);

            Common.AddExists(comp, "language", Language);
            // allowFullscreen is written only as false, so the default true adds no key.
            if (!AllowFullscreen) comp.Add("allowFullscreen", false);
        }
        public string Language { get; set; }

        /// <summary>
        /// Like every Value in this file, it can only be set; it stores through SetValue.
        /// </summary>
        public string Value {
            set { SetValue(value); }
        }

        public bool AllowFullscreen { get; set; } = true;
    }
    #endregion

    #region 输出日期

    /// <summary>
    /// 静态日期输出
    /// </summary>
    public class OutputDate : Output, IFormItem {
        internal override string GetCompType() {
            return "static-date";
        }
        /// <summary>
        /// OutputDateTime inherits this long Value and changes only the type.
        /// </summary>
        public long Value {
            set { SetValue(value); }
        }
    }

    /// <summary>
    /// 静态日期时间
    /// </summary>
    public class OutputDateTime : OutputDate {

        internal override string GetCompType() {
            return "static-datetime";
        }
    }

    /// <summary>
    /// 指定字段名输出，适用于超长文本
    /// </summary>
    public class OutputField : Output, IFormItem {
        internal override string GetCompType() {
            // Returns null for the type, unlike every other output here.
            return null;
        }
        internal override void DoRenderProps(JObject comp) {
            base.DoRenderProps(comp);
            Common.AddExists(comp, "quickEdit", QuickEdit);
            Common.AddExists(comp, "sortable", Sortable);
        }

        public bool QuickEdit { get; set; }
        public bool Sortable { get; set; }
    }

    /// <summary>
    /// 表达式计算
    /// </summary>
    public class OutputFormula : Output, IFormItem {
        internal override string GetCompType() {
            return "formula";
        }
        protected override void OnCreate() {
            base.OnCreate();
        }

        internal override void DoRenderProps(JObject comp) {
            base.DoRenderProps(comp);
            // Formula is not declared in this class and comes from a base type.
            Common.AddExists(comp, "formula", Formula);

        }
    }

    /// <summary>
    /// 静态图片输出
    /// </summary>
    public class OutputImage : Output, IFormItem {
        internal override string GetCompType() {
            return "static-image";
        }
        internal override void DoRenderProps(JObject comp) {
            base.DoRenderProps(comp);
            Common.AddExists(comp, "imageCaption", Text);//图示；简短说明文字
            // Thumbnail mode and the 4:3 ratio are fixed here, not taken from properties.
            Common.AddExists(comp, "thumbMode", "cover");//强制缩放至填充区域；注意配合ratio这个属性使用，否则不会生效。
            Common.AddExists(comp, "thumbRatio", "4:3");//横屏比例，支持常见的视频比例。

            // Mode 1 adds a popOver whose HTML shows the image bound to ${CompName}; for CompName
            // photo that is ${photo}. Mode 2 turns on enlarging with a toolbar, using the same
            // binding as originalSrc. Any other value, including the default 0, adds nothing.
            switch (EnlargeMode) {
                case 1://自定义
                    var pop = new JObject();
                    pop.Add("title", "查看大图");
                    pop.Add("body", "<div class=\"w-xxl\"><img class=\"w-full\" src=\"${" + CompName + "}\"/></div>");
                    comp.Add("popOver", pop);
                    break;
                case 2:
                    comp.Add("enlargeAble", true);
                    comp.Add("showToolbar", true);
                    comp.Add("originalSrc", "${" + CompName + "}");
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 值粘贴，同时处理代理和文件名
        /// </summary>
        public string Value {
            set {
                // The value passes through AmisGlobal.Rewrite before it is stored.
                value = AmisGlobal.Rewrite(value);
                SetValue(value);
            }
        }

        /// <summary>
        /// 是否点击放大:1自定义，2放大
        /// </summary>
        public int EnlargeMode { get; set; }//默认没有大图初级功能
    }

    /// <summary>
    /// 集合输出：无图则自动、值被粘贴修改为”src“
    /// </summary>
    public class OutputImages : Output, IFormItem {
        internal override string GetCompType() {
            return "static-images";
        }
        public JArray Value {
            set {
                // Each element must be a JObject with a src key: the foreach cast throws on any
                // other element, and a missing src throws on ToString. Both image and src receive
                // the rewritten src. A null array skips the loop and is stored as null.
                if (value != null) {
                    foreach (JObject jhv in value) {
                        jhv["image"] = AmisGlobal.Rewrite(jhv.GetValue("src").ToString());
                        jhv["src"] = AmisGlobal.Rewrite(jhv.GetValue("src").ToString());
                    }
                }
                SetValue(value);
            }
        }
        internal override void DoRenderProps(JObject comp) {
            base.DoRenderProps(comp);
            Common.AddExists(comp, "thumbMode", "cover");//强制缩放至填充区域；注意配合ratio这个属性使用，否则不会生效。
            Common.AddExists(comp, "thumbRatio", "4:3");//横屏比例，支持常见的视频比例。

            comp.Add("enlargeAble", true);
            comp.Add("showToolbar", true);
            // originalSrc binds to src, the key the Value setter rewrites in each element.
            comp.Add("originalSrc", "${src}");
        }
    }

    /// <summary>
    /// 输出json数据
    /// </summary>
    public class OutputJson : Output, IFormItem {

        //输出JSON数据说明
        //只能是一个完整的json数据，{}或者[],不能直接是字符串。
        //直接数据{a:10, b:2}
        //也支持绑定数据，数据映射

        internal override string GetCompType() {
            return "static-json";
        }
        internal override void DoRenderProps(JObject comp) {
            base.DoRenderProps(comp);
        }
        public JToken Value {
            set { SetValue(value); }
        }
    }
    #endregion

    #region  列表

    /// <summary>
    /// 映射输出：
    /// 1.用错误状态码等数值类做字段名区分更多的状态。
    /// 2.性别、婚姻状态、类型等所有rank之类不合理的字待映射字段名
    /// </summary>
    public class OutputMapping : Output, IStaticView {
        /// <summary>
        /// OrderedDictionary keeps insertion order, so map entries come out in the order Add was
        /// called.
        /// </summary>
        OrderedDictionary _MapDict = new OrderedDictionary();

        internal void MapRender(JObject comp) {
            // Each entry becomes its own one-key object: Add("1", "on") then Add("0", "off") gives
            // [{"1":"on"},{"0":"off"}].
            var jMap = new JArray();
            foreach (DictionaryEntry de in _MapDict) {
                JObject jde = new JObject();
                jde.Add(de.Key.ToString(), de.Value.ToString());
                jMap.Add(jde);
            }
            comp.Add("map", jMap);
        }

        internal override string GetCompType() {
            return "mapping";
        }


        internal override void DoRenderProps(JObject comp) {
            base.DoRenderProps(comp);
            MapRender(comp);
        }

        public string Value {
            set { SetValue(value); }
        }

        /// <summary>
        /// 1.：需按顺依次添加
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void Add(string key, string value) {
            // OrderedDictionary.Add throws on a null or duplicate key, so each key can be added
            // only once.
            _MapDict.Add(key, value);
        }
    }

    /// <summary>
    /// 静态输出
    /// </summary>
    public class OutputText : Output, IFormItem {
        internal override string GetCompType() {
            return "static";
        }

        internal override void DoRenderProps(JObject comp) {
            base.DoRenderProps(comp);
            // Only quickEdit is added beyond the base props.
            Common.AddExists(comp, "quickEdit", QuickEdit);
        }
        public string Value {
            set { SetValue(value); }
        }

        public bool QuickEdit { get; set; }
    }

    #endregion
}
