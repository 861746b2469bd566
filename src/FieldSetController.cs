/*
 * Renders a "fieldSet" whose collapsable flag comes from the class attribute at construction.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SynoLio.Amis
{
    public class FieldSetController : Controller
    {
        public FieldSetController()
        {
            // The check uses the runtime type, so a subclass decides the default, and callers can
            // still change the property before rendering.
            Collapsable = Common.AttrExists(this.GetType(), typeof(CollapsableAttribute));
        }
        internal override string GetCompType()
        {
            return "fieldSet";
        }
        internal override void DoRenderProps(JObject comp)
        {
            base.DoRenderProps(comp);
            Common.AddExists(comp, "collapsable", this.Collapsable);
        }
        public bool Collapsable { get; set; }
    }
}
