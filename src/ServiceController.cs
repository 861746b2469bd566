/*
 * Renders a "service" component; it opts into name rendering through DefaultRenderName, and adds
 * "api" and "schemaApi" through Common.AddExists after the base properties.
 */
using Newtonsoft.Json.Linq;

namespace SynoLio.Amis
{
    public class ServiceController : Controller, ICanReload
    {
        internal override string GetCompType()
        {
            return "service";
        }
        internal override bool DefaultRenderName() { return true; }
        internal override void DoRenderProps(JObject comp)
        {
            base.DoRenderProps(comp);
            Common.AddExists(comp, "api", Api);
            Common.AddExists(comp, "schemaApi", SchemaApi);
        }
        public Api Api { get; set; }
        public Api SchemaApi { get; set; }
    }
}
