using Newtonsoft.Json.Linq;
using System;

namespace SynoLio.Amis {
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
            // These fixed style props are always emitted, and any same-named key already added by
            // the base props makes Add throw.
            comp.Add("addOnclassName", "no-bg");
            comp.Add("className", "text-sm");
            comp.Add("vendor", "iconfont");
        }
    }

    #endregion

    #region 描述配置
    public class QItem : Quiet {
        internal override void DoRenderProps(JObject comp) {
            base.DoRenderProps(comp);
            // No component type is returned here, so the item relies on its container to give it
            // one.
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
            // Tags can be closed by default; the Unclosable attribute turns that off.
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
        internal override string GetCompType() {
            // QLabel and QText share type "text" and differ only in whether Text goes to "label"
            // or "text".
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

        internal override string GetCompType() {
            return "tpl";
        }

        internal override void DoRenderProps(JObject comp) {
            base.DoRenderProps(comp);
        }

    }

    #endregion
}
