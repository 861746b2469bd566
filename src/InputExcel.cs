/*
 * Renders an amis input-excel field; only the component type is defined here.
 */
using Newtonsoft.Json.Linq;

namespace SynoLio.Amis
{
    public class InputExcel : Input
    {
        internal override string GetCompType()
        {
            return "input-excel";
        }
    }
}
