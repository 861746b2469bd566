/*
 * Names a script variable as a call: AutoVar<Foo> renders as getFoo().
 */
namespace SynoLio.Amis
{
    public class AutoVar<T> : IScriptVar 
    {
        public string GetVarName()
        {
            return "get"+typeof(T).Name+"()";
        }
    }
}
