/*
 * Base for script expressions whose operators build new expression text instead of comparing or
 * adding C# values. ToString, Script, the string conversion and the interface method all return
 * the subclass's GetScript text, and each operator wraps its result in a new ScriptValue.
 */
using System;

namespace SynoLio.Amis
{
    public abstract class GenericScriptValue : IScriptValue
    {
        protected abstract string GetScript();

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return Script;
        }
        public string Script
        {
            get {
                return GetScript();
            }
        }

        /// <summary>
        /// == and != return a ScriptValue, not a bool, so they cannot serve as C# equality tests;
        /// the right operand goes through JsUtil.GetScriptObj, so a value rendering x compared with
        /// 3 gives (x)==(3).
        /// </summary>
        public static GenericScriptValue operator ==(GenericScriptValue c1, object c2)
        {
            return new ScriptValue("(" + c1.Script + ")==(" + JsUtil.GetScriptObj(c2) + ")");
        }

        public static GenericScriptValue operator !=(GenericScriptValue c1, object c2)
        {
            return new ScriptValue("(" + c1.Script + ")!=(" + JsUtil.GetScriptObj(c2) + ")");
        }

        public static GenericScriptValue operator +(GenericScriptValue c1, GenericScriptValue c2)
        {
            return new ScriptValue(c1.Script + "+" + c2.Script);
        }

        /// <summary>
        /// The texts are joined with + and no parentheses; a non-script operand is JSON-serialized,
        /// so a value rendering x plus "a" gives x+"a".
        /// </summary>
        public static GenericScriptValue operator +(GenericScriptValue c1, Object c2)
        {
            return new ScriptValue(c1.Script + "+" + JsUtil.GetScriptObj(c2));
        }

        public static GenericScriptValue operator +(Object c1, GenericScriptValue c2)
        {
            return new ScriptValue(JsUtil.GetScriptObj(c1) + "+" + c2.Script);
        }


        public static implicit operator string(GenericScriptValue value)
        {
            // A null value converts to null rather than to an empty string.
            if (value is null) return null;
            else
                return value.GetScript();
        }

        string IScriptValue.GetScript()
        {
            return GetScript();
        }
    }
}
