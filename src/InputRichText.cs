/*
 * Defines text-based inputs that reuse InputText, so each keeps its autoComplete property and
 * string Value and changes only the amis type and a few props. InputEditor is a code editor with a
 * language and optional fullscreen, and InputPassword adds a browser autocomplete hint.
 */
using Newtonsoft.Json.Linq;

namespace SynoLio.Amis
{
    /// <summary>
    /// 多行文本输入框
    /// </summary>
    public class InputTextArea : InputText
    {
        internal override string GetCompType()
        {
            return "textarea";
        }
    }

    /// <summary>
    /// 富文本编辑器
    /// </summary>
    public class InputEditor : InputText
    {
        internal override string GetCompType()
        {
            return "editor";
        }

        internal override void DoRenderProps(JObject comp)
        {
            base.DoRenderProps(comp);
            Common.AddExists(comp, "language", Language);
            // allowFullscreen is written only when turned off, since true is the default here.
            if (!AllowFullscreen) comp.Add("allowFullscreen", false);
        }

        /// <summary>
        /// 语言类型 如java
        /// </summary>
        public string Language { get; set; }

        /// <summary>
        /// 是否开启全屏 默认true
        /// </summary>
        public bool AllowFullscreen { get; set; } = true;
    }

    /// <summary>
    /// 富文本编辑器
    /// </summary>
    public class InputRichText : InputText
    {
        internal override string GetCompType()
        {
            return "input-rich-text";
        }
    }

    /// <summary>
    /// 密码输入框
    /// </summary>
    public class InputPassword : InputText
    {
        internal override void DoRenderProps(JObject comp)
        {
            base.DoRenderProps(comp);
            // "new-password" is the standard HTML autocomplete token asking browsers not to fill
            // in a saved password.
            comp.Add("nativeAutoComplete", "new-password");
        }

        internal override string GetCompType()
        {
            return "input-password";
        }
    }
}
