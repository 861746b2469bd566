/*
 * Renders a "chart" component: after the base properties it adds "api" through Common.AddExists,
 * and adds the Config object as "config" only when Config is set.
 */
using Newtonsoft.Json.Linq;

namespace SynoLio.Amis
{
    public class CompChart : Component
    {
        internal override string GetCompType()
        {
            return "chart";
        }
        internal override void DoRenderProps(JObject comp)
        {
            base.DoRenderProps(comp);
            Common.AddExists(comp, "api", Api);
            if (Config != null) comp.Add("config", Config);
        }
        public Api Api { get; set; }
        /// <summary>
        /// The chart's options.
        /// </summary>
        public JObject Config { get; set; }
    }
}
