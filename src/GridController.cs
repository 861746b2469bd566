/*
 * Renders a "grid" and places its children under "columns".
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SynoLio.Amis
{
    public class GridController : Controller
    {
        internal override string GetCompType()
        {
            return "grid";
        }
        internal override string GetBodyTag()
        {
            return "columns";
        }
    }
}
