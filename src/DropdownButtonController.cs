/*
 * Renders a "dropdown-button" and places its children under "buttons".
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SynoLio.Amis
{
    public class DropdownButtonController : Controller, IFormItem
    {
        internal override string GetCompType()
        {
            return "dropdown-button";
        }
        internal override string GetBodyTag()
        {
            return "buttons";
        }
    }
}
