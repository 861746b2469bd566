/*
 * Renders an amis input-kvs editor whose key and value fields come from a controller of type T,
 * created in DoCreate on the same Page with its Title as the add button text. At render the
 * controller's body components are split: the one named keyItem becomes the key schema and all
 * others become valueItems.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace SynoLio.Amis
{
    /// <summary>
    /// 一组KV组合框
    /// </summary>
    public class InputKvs<T> : Input where T : Controller
    {
        Controller _Controller;

        internal override string GetCompType()
        {
            return "input-kvs";
        }

        internal override void DoCreate()
        {
            base.DoCreate();
            _Controller = Activator.CreateInstance<T>();
            _Controller.FreeCreate(Page, null);
            AddButtonText = _Controller.Title;
        }

        internal override void DoRenderComps(JObject comp)
        {
            List<Component> valueItems = new List<Component>();
            Component keyItem = null;
            foreach (var v in _Controller.BodyComps)
            {
                // If several components are named keyItem the last one wins; a T with none renders
                // no keyItem key at all.
                if (v.CompName == "keyItem")
                    keyItem = v;
                else
                    valueItems.Add(v);
            }

            Common.AddExists(comp, "addButtonText", AddButtonText);
            if (keyItem != null)
            {
                JObject keyJson = keyItem.Render();
                // The key schema is written without its name property.
                keyJson.Remove("name");
                comp.Add("keyItem", keyJson);
            }
            comp.Add("valueItems", Common.GetJsonComps(valueItems.ToArray()));
        }

        internal string AddButtonText { get; set; }
    }
}
