/*
 * Renders a "panel" using the base defaults.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SynoLio.Amis
{
    public class PanelController : Controller
    {
        internal override string GetCompType()
        {
            return "panel";
        }
    }
}
