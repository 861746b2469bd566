/*
 * Renders an "input-group" form item, and DoRenderProps adds nothing to what the base class
 * renders.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SynoLio.Amis
{
    public class InputGroupController : Controller, IFormItem
    {
        internal override string GetCompType()
        {
            return "input-group";
        }
        internal override void DoRenderProps(JObject comp)
        {
            base.DoRenderProps(comp);
        }
    }
}
