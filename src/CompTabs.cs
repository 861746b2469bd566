/*
 * Builds a tabs component whose tabs are nested TabController classes declared on its owner's
 * type.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
namespace SynoLio.Amis
{
    public class CompTabs : Component
    {
        private List<TabController> _Tabs;
        private string _MapInputName;
        public CompTabs()
        {
            _Tabs = new List<TabController>();
        }
        /// <summary>
        /// Walks from the owner's runtime type up through its base types, stopping before
        /// Controller. In each type it creates every nested TabController subclass whose CompIndex
        /// value matches index; a subclass with no such attribute counts as index 0. Each tab is
        /// linked back to this component and added both to _Tabs and to the caller's parts list.
        /// Tabs from the most derived type come first.
        /// </summary>
        internal void Setup(int index, List<Controller> parts)
        {
            var p = this.Owner.GetType();
            while (p != typeof(Controller))
            {
                var types = p.GetNestedTypes();
                foreach (var type in types)
                {
                    if (type.IsSubclassOf(typeof(TabController)))
                    {
                        int tabIndex = 0;
                        var attr = Attribute.GetCustomAttribute(type, typeof(CompIndexAttribute)) as CompIndexAttribute;
                        if (attr != null) { tabIndex = attr.Value; }
                        if (tabIndex == index)
                        {
                            TabController tc = Activator.CreateInstance(type) as TabController;
                            tc.Tabs = this;
                            tc.FreeCreateNoInit(this.Page, null, null);
                            this._Tabs.Add(tc);
                            parts.Add(tc);
                        }
                    }
                }
                p = p.BaseType;
            }
        }
        internal override string GetCompType()
        {
            return "tabs";
        }

        internal override bool DefaultRenderName()
        {
            return false;
        }

        internal override void DoRenderProps(JObject comp)
        {
            base.DoRenderProps(comp);
            if(!String.IsNullOrEmpty(this._MapInputName))
            {
                comp.Add("name", this._MapInputName);
            }
            // Tabs render in the order Setup found them, so Tab(i) matches the i-th rendered tab.
            comp.Add("tabs", Common.GetJsonComps(_Tabs.ToArray()));
        }

        /// <summary>
        /// The rendered "name" is taken from the input's CompName as it is at call time.
        /// </summary>
        public void MapInput(Input comp)
        {
            _MapInputName = comp.CompName;
        }
        public void OnChange(Action<EventAction> action)
        {
            this.AddEvent("change", action);
        }

        /// <summary>
        /// Throws for an index outside the tabs Setup created.
        /// </summary>
        public TabController Tab(int index)
        {
            return _Tabs[index];
        }
    }

    public class TabController : Controller
    {
        /// <summary>
        /// A null type is returned, so tabs are described only by their own props and body.
        /// </summary>
        internal override String GetCompType()
        {
            return null;
        }
        public CompTabs Tabs { get; internal set; }
    }
}
