/*
 * Action whose script is a format string filled on each read, with every parameter converted by
 * JsUtil.GetScriptObj.
 */
using System;
using System.Collections.Generic;

namespace SynoLio.Amis
{
    public class ScriptAction : GenericScriptAction
    {
        private string _Script;
        private Object[] _ActionParams;

        public ScriptAction(string script,params Object[] actionParams)
        {
            _Script = script;
            _ActionParams = actionParams;
        }

        protected override string GetScript()
        {
            // With no parameters the text is returned as is, so braces need no doubling; with
            // parameters, literal braces must be doubled, and ScriptAction("f({0})", "a") gives
            // f("a").
            if (_ActionParams.Length == 0)
                return _Script;

            List<string> values = new List<string>();
            foreach (Object o in _ActionParams)
            {
                values.Add(JsUtil.GetScriptObj(o));
            }
            return string.Format(_Script, values.ToArray());
        }
    }
}
