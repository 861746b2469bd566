/*
 * Script value that always renders as the bare name root.
 */
namespace SynoLio.Amis
{
    public class RootVar : GenericScriptValue
    {
        protected override string GetScript()
        {
            return "root";
        }
    }
}
