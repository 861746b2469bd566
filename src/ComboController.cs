/*
 * Renders as a "combo" component with its children under "items", and it renders its name by
 * default.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SynoLio.Amis
{
    public class ComboController : Controller, ICanSetValue, IFormItem
    {
        internal override string GetCompType()
        {
            return "combo";
        }
        internal override string GetBodyTag()
        {
            return "items";
        }
        internal override bool DefaultRenderName()
        {
            return true;
        }
        internal override void DoRenderProps(JObject comp)
        {
            base.DoRenderProps(comp);
        }
    }
}
