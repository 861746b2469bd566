/*
 * Renders an amis switch with optional on/off captions or icons and custom true/false values.
 * OnCreate reads TextAttribute and IconAttribute from the declaring member, SetText and SetIcon
 * can replace them later, and DoRenderProps writes them out, an icon being given as a nested icon
 * object under onText or offText.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Reflection;

namespace SynoLio.Amis
{
    public class InputSwitch : Input
    {
        private string _OnText, _OffText, _OnIcon, _OffIcon;

        internal override string GetCompType()
        {
            return "switch";
        }

        /// <summary>
        /// Attribute values are copied once, at create time.
        /// </summary>
        protected override void OnCreate()
        {
            base.OnCreate();
            TextAttribute text = Attribute.GetCustomAttribute(InternalInfo, typeof(TextAttribute)) as TextAttribute;
            if (text != null)
            {
                _OnText = text.OnText;
                _OffText = text.OffText;
            }
            IconAttribute icon = Attribute.GetCustomAttribute(InternalInfo, typeof(IconAttribute)) as IconAttribute;
            if (icon != null)
            {
                _OnIcon = icon.OnIcon;
                _OffIcon = icon.OffIcon;
            }
        }

        internal override void DoRenderProps(JObject comp)
        {
            base.DoRenderProps(comp);
            Common.AddExists(comp, "option", Text);
            Common.AddExists(comp, "onText", _OnText);
            Common.AddExists(comp, "offText", _OffText);
            // Written only when set; nothing in this class fills them from DefaultUI.
            // JToken.FromObject keeps the value's JSON type, so 1 stays a number and "1" a string.
            if(TrueValue!=null)comp.Add("trueValue",JToken.FromObject(TrueValue));
            if (FalseValue != null) comp.Add("falseValue", JToken.FromObject(FalseValue));

            if (_OnIcon != null)
            {
                JObject obj = new JObject(); obj.Add("type", "icon"); obj.Add("icon", _OnIcon);
                comp.Add("onText", obj);
            }
            if (_OffIcon != null)
            {
                JObject obj = new JObject(); obj.Add("type", "icon"); obj.Add("icon", _OffIcon);
                comp.Add("offText", obj);
            }
        }

        public bool Value
        {
            get { return Convert.ToBoolean(GetValue()); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Calling these after OnCreate replaces what the attributes supplied.
        /// </summary>
        public void SetText(string onText, string offText)
        {
            _OnText = onText;
            _OffText = offText;
        }
        public void SetIcon(string onIcon,string offIcon)
        {
            _OnIcon = onIcon;
            _OffIcon = offIcon;
        }

        /// <summary>
        /// 开关为true的值
        /// </summary>
        public object TrueValue { get; set; }
        /// <summary>
        /// 开关为false的值
        /// </summary>
        public object FalseValue { get; set; }
    }
}
