/*
 * Named script variable whose script text and variable name are the same string. SetName lets code
 * in this assembly rename it after construction, and every later read of Script shows the new
 * name. BasicAction renders it through its script value branch, which gives the same text.
 */
namespace SynoLio.Amis
{
    public class ScriptVar : GenericScriptValue ,IScriptVar
    {
        private string _VarName;
        public ScriptVar(string name)
        {
            _VarName = name;
        }

        internal void SetName(string name)
        {
            _VarName = name;
        }

        internal string VarName
        {
            get {
                return _VarName;
            }
        }

        protected override string  GetScript()
        {
 	         return _VarName;
        }

        string IScriptVar.GetVarName()
        {
            return _VarName;
        }
    }
}
