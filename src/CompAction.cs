/*
 * Maps three controllers to the "action", "button-group" and "button-toolbar" components; the two
 * groups put their children under "buttons".
 */
using Newtonsoft;


namespace SynoLio.Amis
{
    public class ActionController : Controller
    {
        internal override string GetCompType()
        {
            return "action";
        }
    }
    public class ButtonGroupController : Controller
    {
        private bool _Tiled = false;
        internal override string GetCompType()
        {
            return "button-group";
        }
        internal override string GetBodyTag()
        {
            return "buttons";
        }
        internal override void DoCreate()
        {
            base.DoCreate();
            // Tiled is read from InternalInfo during DoCreate, not from the class type, and the
            // value is emitted as "tiled" at render time.
            if (Common.AttrExists(this.InternalInfo, typeof(TiledAttribute)))
            {
                this._Tiled = true;
            }
        }
        internal override void DoRenderProps(Newtonsoft.Json.Linq.JObject comp)
        {
            base.DoRenderProps(comp);
            Common.AddExists(comp, "tiled", this._Tiled);
        }
    }
    public class ButtonToolbarController : Controller
    {
        internal override string GetCompType()
        {
            return "button-toolbar";
        }
        internal override string GetBodyTag()
        {
            return "buttons";
        }
    }
}
