/*
 * Renders an "hbox" and places its children under "columns".
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SynoLio.Amis
{
    public class HBoxController : Controller
    {
        internal override string GetCompType()
        {
            return "hbox";
        }
        internal override string GetBodyTag()
        {
            return "columns";
        }
    }
}
