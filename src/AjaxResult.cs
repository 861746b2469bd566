/*
 * Wraps the fixed template text ${myResult} as a script value.
 */
namespace SynoLio.Amis
{
    public class AjaxResult : ScriptValue
    {
        public AjaxResult():base("${myResult}") { }
    }
}
