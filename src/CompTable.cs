/*
 * Renders a "crud" component with its name and api. Its columns come from a separate controller
 * that SetColumns builds, and they are rendered only once one has been set.
 */
using Newtonsoft.Json.Linq;
using System;

namespace SynoLio.Amis
{
    /// <summary>
    /// Data table; the visible body components of the SetColumns controller become its columns.
    /// </summary>
    public class CompTable : Component, ICanReload
    {
        Controller _Columns;

        internal override string GetCompType()
        {
            return "crud";
        }
        internal override bool DefaultRenderName()
        {
            return true;
        }
        internal override void DoRenderProps(JObject comp)
        {
            base.DoRenderProps(comp);
            Common.AddExists(comp, "api", Api);
        }
        internal override void DoRenderComps(JObject comp)
        {
            base.DoRenderComps(comp);
            if (_Columns != null) comp.Add("columns", Common.GetJsonComps(_Columns.BodyComps));
        }
        public void SetColumns<T>() where T : Controller
        {
            // Each call creates a fresh controller of type T and replaces the previous one; the
            // new one is then set up against this table's Page.
            _Columns = Activator.CreateInstance<T>();
            _Columns.FreeCreate(Page, null, null);
        }
        public Api Api { get; set; }
    }
}
