using Newtonsoft.Json.Linq;

namespace SynoLio.Amis
{
    /// <summary>
    /// Form items shown side by side, or one above the other when Vertical is set.
    /// </summary>
    public class GroupController : Controller, IFormItem
    {
        internal override string GetCompType()
        {
            return "group";
        }
        internal override void DoRenderProps(JObject comp)
        {
            base.DoRenderProps(comp);
            Common.AddExists(comp, "gap", Gap);
            if (Vertical) comp.Add("direction", "vertical");
        }
        public void Toolbar(params Command[] commands)
        {
            ButtonToolbarController toolbar = new ButtonToolbarController();
            toolbar.AddComps(commands);
            AddComps(toolbar);
        }
        public string Gap { get; set; }
        public bool Vertical { get; set; }
    }
}
