/*
 * Script value holding fixed text, with Prop helpers that build member access on it.
 */
namespace SynoLio.Amis
{
    public class ScriptValue : GenericScriptValue
    {
        private string _Value;

        public ScriptValue(string value)
        {
            _Value = value;
        }


        protected override string GetScript()
        {
            return _Value;
        }

        public ScriptValue Prop(string name)
        {
            // Inside a ${...} template, the accessor goes before the closing brace: ${a} with
            // Prop("b") gives ${a.b}, while plain a gives a.b.
            if (_Value.StartsWith("${") && _Value.EndsWith("}"))
            {
                return new ScriptValue(_Value.Substring(0, _Value.Length - 1) + "." + name + "}");
            }
            else
                return new ScriptValue(_Value + "." + name);
        }
        /// <summary>
        /// The component's CompName is inserted unquoted between brackets, so ${a} becomes
        /// ${a[name]}.
        /// </summary>
        public ScriptValue Prop(Component c)
        {
            if (_Value.StartsWith("${") && _Value.EndsWith("}"))
            {
                return new ScriptValue(_Value.Substring(0, _Value.Length - 1) + "[" + c.CompName + "]}");
            }
            else
                return new ScriptValue(_Value + "[" + c.CompName + "]");
        }
    }
}
