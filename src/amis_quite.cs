using Newtonsoft.Json.Linq;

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
            // Created without member info, the icon flag stays false.
            if (InternalInfo != null)
                _ShowIcon = Common.AttrExists(InternalInfo, typeof(IconAttribute));
        }

        internal override void DoRenderProps(JObject comp) {
            base.DoRenderProps(comp);
            comp.Add("body", Text);
            Common.AddExists(comp, "showIcon", _ShowIcon);
        }

        bool _ShowIcon;
    }

    public class QInfo : QAlert {

        internal override void DoRenderProps(JObject comp) {
            base.DoRenderProps(comp);
            // The level is added after the base props, and each subclass must add it only once,
            // because JObject.Add throws on a duplicate key.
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

            // Only false is emitted; the renderer autoplays by default.
            if (!AutoPlay) comp.Add("autoPlay", false);
            Common.AddExists(comp, "src", Src);

            //倍数设置
            if (_Rates != null) comp.Add("rates", JArray.FromObject(_Rates));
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
            // The header is created in OnCreate; rendering before creation throws on a null
            // header.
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
            Common.AddExists(comp, "value", Value);
        }

        public string Value { get; set; }
    }

    /// <summary>
    /// 分割线
    /// </summary>
    public class QDivider : Quiet {
        internal override string GetCompType() {
            return "divider";
        }
    }
}
