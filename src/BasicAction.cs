/*
 * Builds a call expression once, at construction, from a method name and argument values, and
 * returns that stored text as the action's script. Each argument is rendered by its kind: null as
 * null, script values by their text, script variables by their name, and anything else through
 * JsUtil.GetScriptObj.
 */
using System;

namespace SynoLio.Amis
{
    public class BasicAction : GenericScriptAction
    {
        private string _Script;
        private Object[] _Values;
        public BasicAction(string methodName,params Object[] paramValues)
        {
            Init(methodName, paramValues);
        }
        /// <summary>
        /// Lets a subclass create the action first and build the script later by calling Init.
        /// </summary>
        protected BasicAction() { }
        protected void Init(string methodName, params Object[] paramValues)
        {
            _Values = paramValues;
            _Script = methodName + "(";
            int i = -1;
            foreach (Object o in paramValues)
            {
                i++;
                string paramValStr;
                if (o == null)
                    paramValStr = "null";
                else if (o is GenericScriptValue)
                {
                    paramValStr = (o as GenericScriptValue).ToString();
                }
                else if (o is IScriptVar)
                {
                    paramValStr = (o as IScriptVar).GetVarName();
                }
                else
                    paramValStr = JsUtil.GetScriptObj(o);
                // A comma goes before every argument but the first, so Init("f", 1, null) yields
                // f(1,null) and Init("f") yields f().
                if (i != 0) _Script += ",";
                _Script += paramValStr;
            }
            _Script += ")";
        }

        protected override string GetScript()
        {
            return _Script;
        }
    }
}
