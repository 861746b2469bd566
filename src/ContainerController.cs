/*
 * Renders a "container" with an optional label and a style object filled through AddStyle.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SynoLio.Amis
{
    public class ContainerController : Controller
    {
        private JObject _Styles = new JObject();
        internal override string GetCompType()
        {
            return "container";
        }
        internal override void DoRenderProps(JObject comp)
        {
            base.DoRenderProps(comp);
            Common.AddExists(comp, "label", this.Text);
            // "style" is always emitted, even when it is empty.
            comp.Add("style", _Styles);
        }
        public void AddStyle(string item, string value)
        {
            // JObject.Add throws when the same style key is added twice.
            this._Styles.Add(item, value);
        }
    }
}
