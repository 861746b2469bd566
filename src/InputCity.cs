/*
 * Renders an amis input-city field; only the component type is set here.
 */
using Newtonsoft.Json.Linq;

namespace SynoLio.Amis
{
    public class InputCity : Input
    {
        internal override string GetCompType()
        {
            return "input-city";
        }
    }
}
