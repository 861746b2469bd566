/*
 * Renders a "flex" component with its children under "items", taking direction and justify from
 * attributes on the class.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SynoLio.Amis
{
    public class FlexController : Controller
    {
        private string _Direction;
        private string _Justify;
        internal override string GetCompType()
        {
            return "flex";
        }
        internal override string GetBodyTag()
        {
            return "items";
        }
        /// <summary>
        /// Only the values "row" and "flex-start" can be set here. Without those attributes both
        /// fields stay null when they are passed to AddExists.
        /// </summary>
        internal override void DoCreate()
        {
            base.DoCreate();
            if (Common.AttrExists(this.GetType(), typeof(RowAttribute))) { this._Direction = "row"; }
            if (Common.AttrExists(this.GetType(), typeof(StartAttribute))) { this._Justify = "flex-start"; }
        }
        internal override void DoRenderProps(JObject comp)
        {
            base.DoRenderProps(comp);
            Common.AddExists(comp, "direction", this._Direction);
            Common.AddExists(comp, "justify", this._Justify);
        }
    }
}
