/*
 * Renders an amis input-array whose per-item fields come from a controller of type T. DoCreate
 * builds that controller once with Activator and FreeCreate on the same Page, and uses its Title
 * as the add button text. DoRenderComps then writes the controller's BodyComps as items.
 */
using Newtonsoft.Json.Linq;
using System;

namespace SynoLio.Amis
{
    /// <summary>
    /// 数组输入框
    /// </summary>
    public class InputArray<T> : Input where T : Controller
    {
        Controller _Controller;

        internal override string GetCompType()
        {
            return "input-array";
        }

        internal override void DoCreate()
        {
            base.DoCreate();
            // T needs a public parameterless constructor for Activator.CreateInstance; the
            // instance is kept for this component's lifetime.
            _Controller = Activator.CreateInstance<T>();
            _Controller.FreeCreate(Page, null);
            AddButtonText = _Controller.Title;
        }

        internal override void DoRenderComps(JObject comp)
        {
            Common.AddExists(comp, "addButtonText", AddButtonText);
            comp.Add("items", Common.GetJsonComps(_Controller.BodyComps));
        }

        public JArray Value
        {
            get { return GetValue() as JArray; }
            set { SetValue(value); }
        }

        internal string AddButtonText { get; set; }
    }
}
