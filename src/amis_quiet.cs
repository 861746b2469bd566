/*
 * Display-only components: alerts, audio, avatar, card, color, divider, iframe, html, icon,
 * description item, plain text, tag, label, text and template. Each sets its type in GetCompType,
 * except QItem, which keeps the base one. Most add a few fixed or property-based keys in
 * DoRenderProps after calling the base. QAlert and QTag read attributes from InternalInfo in
 * DoCreate, QCard builds its header in OnCreate, and QTag can register a close handler.
 */
using Newtonsoft.Json.Linq;
using System;

namespace SynoLio.Amis {
    /// <summary>
    /// 警告框//input的props覆盖
    /// </summary>
    public abstract class QAlert : Quiet {
        internal override string GetCompType() {
            return "alert";
        }

        internal override void DoCreate() {
            base.DoCreate();
            // The attribute check runs only when InternalInfo is set; otherwise _ShowIcon stays
            // false.
            if (InternalInfo != null)
                _ShowIcon = Common.AttrExists(InternalInfo, typeof(IconAttribute));
        }

        internal override void DoRenderProps(JObject comp) {
            base.DoRenderProps(comp);
            // The alert body is Text; the level subclasses call this first and then append their
            // level.
            comp.Add("body", Text);
            Common.AddExists(comp, "showIcon", _ShowIcon);
        }

        bool _ShowIcon;
    }

    /// <summary>
    /// Each level subclass differs only in the level string it adds after the base props.
    /// </summary>
    public class QInfo : QAlert {

        internal override void DoRenderProps(JObject comp) {
            base.DoRenderProps(comp);
            comp.Add("level", "info");
        }
    }

    public class QSuccess : QAlert {
        internal override void DoRenderProps(JObject comp) {
            base.DoRenderProps(comp);
            comp.Add("level", "success");
        }
    }

    public class QWarning : QAlert {
        internal override void DoRenderProps(JObject comp) {
            base.DoRenderProps(comp);
            comp.Add("level", "warning");
        }
    }

    /// <summary>
    /// 音频：通过Src指定音频地址
    /// </summary>
    public class QAudio : Quiet {
        double[] _Rates;
        string[] _Controls;

        internal override string GetCompType() {
            return "audio";
        }
        internal override void DoRenderProps(JObject comp) {
            base.DoRenderProps(comp);

            // autoPlay is only ever written as false.
            if (!AutoPlay) comp.Add("autoPlay", false);
            Common.AddExists(comp, "src", Src);

            //倍数设置
            if (_Rates != null) comp.Add("rates", JArray.FromObject(_Rates));
            // rates and controls appear only after SetRates or SetControls. Each call replaces the
            // earlier array, which is kept by reference.
            if (_Controls != null) comp.Add("controls", JArray.FromObject(_Controls));

        }

        public string Src { get; set; }
        public void SetRates(params double[] rates) {
            _Rates = rates;
        }

        public void SetControls(params string[] controls) {
            _Controls = controls;
        }

        public bool AutoPlay { get; set; } = true;
    }

    /// <summary>
    /// 头像组件：方形输出
    /// </summary>
    public class QAvatar : Quiet {
        internal override string GetCompType() {
            return "avatar";
        }
        internal override void DoRenderProps(JObject comp) {
            base.DoRenderProps(comp);
            comp.Add("shape", "square");//前端会转为css
        }
    }

    /// <summary>
    /// 卡片：以分割线分割
    /// </summary>
    public class QCard : Quiet {
        CardHeader _Header;
        protected override void OnCreate() {
            base.OnCreate();
            // The header exists only after OnCreate, and DoRenderProps calls Render on it, so
            // OnCreate must run before rendering; until then Header returns null.
            _Header = new CardHeader();
        }
        internal override string GetCompType() {
            return "card";
        }
        internal override void DoRenderProps(JObject comp) {
            base.DoRenderProps(comp);
            comp.Add("header", _Header.Render());
        }
        public CardHeader Header { get { return _Header; } }
    }

    /// <summary>
    /// 颜色：可以改动类型
    /// </summary>
    public class QColor : Quiet {
        internal override string GetCompType() {
            return "color";
        }

        internal override void DoRenderProps(JObject comp) {
            base.DoRenderProps(comp);
            // value is taken from this class's own Value property, not from SetValue.
            Common.AddExists(comp, "value", Value);
        }

        public string Value { get; set; }
    }

    /// <summary>
    /// 分割线
    /// </summary>
    public class QDivider : Quiet {
        /// <summary>
        /// Also inserted by the layout code for null entries and for automatic dividers.
        /// </summary>
        internal override string GetCompType() {
            return "divider";
        }
    }

    #region 容器
    /// <summary>
    /// 窗口
    /// </summary>
    public class QFrame : Quiet {
        internal override string GetCompType() {
            return "iframe";
        }
        internal override void DoRenderProps(JObject comp) {
            base.DoRenderProps(comp);

            // Height is an int, so it holds 0 when never set.
            Common.AddExists(comp, "height", Height);
            Common.AddExists(comp, "src", Src);
        }

        public int Height { get; set; }
        public string Src { get; set; }
    }

    /// <summary>
    /// 输出单一段落："text"覆盖段落内容
    /// </summary>
    public class QHtml : Quiet {
        internal override string GetCompType() {
            return "html";
        }
        internal override void DoRenderProps(JObject comp) {
            base.DoRenderProps(comp);
            // The html key carries Text as it is.
            comp.Add("html", Text);
        }
    }

    #endregion

    #region 图标
    public class QIcon : Quiet {
        internal override string GetCompType() {
            return "icon";
        }
        internal override void DoRenderProps(JObject comp) {
            base.DoRenderProps(comp);
            // Icon styling is fixed: no add-on background, small text and the iconfont vendor.
            comp.Add("addOnclassName", "no-bg");
            comp.Add("className", "text-sm");
            comp.Add("vendor", "iconfont");
        }
    }

    #endregion

    #region 描述配置
    /// <summary>
    /// With no type override here, the type comes from Quiet; label and content are taken from
    /// DescLabel and DescDetail.
    /// </summary>
    public class QItem : Quiet {
        internal override void DoRenderProps(JObject comp) {
            base.DoRenderProps(comp);
            comp.Add("label", DescLabel);
            comp.Add("content", DescDetail);
        }
    }
    #endregion

    #region 标签

    /// <summary>
    /// 极简的标签输出，只有纯文本格式
    /// </summary>
    public class QPlain : Quiet {
        internal override string GetCompType() {
            return "plain";
        }
        internal override void DoBeforeRender() {
            base.DoBeforeRender();
        }

        internal override void DoRenderProps(JObject comp) {
            base.DoRenderProps(comp);


            Common.AddExists(comp, "text", Text);
        }
    }

    /// <summary> 
    /// 标签：可以添加事件
    /// </summary>
    public class QTag : Quiet {
        internal override string GetCompType() {
            return "tag";
        }

        internal override void DoCreate() {
            base.DoCreate();
            // Closable is true unless UnclosableAttribute is present, and this assignment replaces
            // any value set before DoCreate.
            Closable = !Common.AttrExists(InternalInfo, typeof(UnclosableAttribute));
        }
        internal override void DoRenderProps(JObject comp) {
            base.DoRenderProps(comp);
            Common.AddExists(comp, "label", Text);
            Common.AddExists(comp, "closable", Closable);
        }

        //可关闭
        public bool Closable { get; set; }

        public void OnClose(Action<EventAction> action) {
            AddEvent("close", action);
        }
    }
    #endregion

    #region 文本输出
    /// <summary>
    /// 单行标签输出
    /// </summary>
    public class QLabel : Quiet {
        /// <summary>
        /// QLabel and QText share the type text, but QLabel puts Text under label while QText puts
        /// it under text.
        /// </summary>
        internal override string GetCompType() {
            return "text";
        }
        internal override void DoRenderProps(JObject comp) {
            base.DoRenderProps(comp);
            comp.Add("label", Text);
        }
    }

    /// <summary>
    /// 动态文本
    /// </summary>
    public class QText : Quiet {
        internal override string GetCompType() {
            return "text";
        }
        internal override void DoRenderProps(JObject comp) {
            base.DoRenderProps(comp);
            comp.Add("text", Text);
        }
    }

    /// <summary>
    /// 用于复杂模板输出
    /// </summary>
    public class QTpl : Quiet {

        /// <summary>
        /// Adds nothing beyond the base props.
        /// </summary>
        internal override string GetCompType() {
            return "tpl";
        }

        internal override void DoRenderProps(JObject comp) {
            base.DoRenderProps(comp);
        }

    }

    #endregion
}
