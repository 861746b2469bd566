/*
 * Builds a navigation menu tree and renders it to JSON for the client. Each AppMenuItem carries a
 * title, an optional icon, a route and optional auto-route settings, and child items. AppMenu
 * keeps a home entry plus an ordered list of group roots. AddGroup also registers a route group
 * with AmisGlobal. GetRenderJson walks every group recursively, passing each group root down so
 * each item's path is resolved against its own group.
 */
using Newtonsoft.Json.Linq;
using System.Collections;
using System.Collections.Generic;

namespace SynoLio.Amis
{
    /// <summary>
    /// Implementing IEnumerable together with a public Add lets a menu tree be written with
    /// collection-initializer syntax.
    /// </summary>
    public class AppMenuItem : IEnumerable<AppMenuItem>
    {
        /// <summary>
        /// Created on first access through Children, so any read of Children, including a Count
        /// check, allocates an empty list.
        /// </summary>
        private List<AppMenuItem> _Children;
        private string _Icon;
        private AutoRouteInfo _AutoRouteInfo;

        /// <summary>
        /// The icon is kept exactly as given; a leading "$" is interpreted only when rendering.
        /// </summary>
        public AppMenuItem(string title, string route = null,string icon=null)
        {
            Route = route;
            Title = title;
            _Icon = icon;
        }

        public AppMenuItem()
        {
        }

        internal string GetIcon() { return _Icon; }
        internal AutoRouteInfo GetAutoRouteInfo() { return _AutoRouteInfo; }
        internal void SetAutoRouteInfo(AutoRouteInfo value) { _AutoRouteInfo = value; }
        internal virtual bool SetSchema(JObject menuItemObj)
        {
            return false;
        }

        public string Title { get; set; }
        /// <summary>
        /// Returns the same item so settings can be chained.
        /// </summary>
        public AppMenuItem Icon(string value) { _Icon = value; return this; }
        /// <summary>
        /// Only code in this assembly can set the route; AppMenuItem&lt;T&gt; derives it from the
        /// page type.
        /// </summary>
        public string Route { get; internal set; }
        /// <summary>
        /// Each of these three methods replaces any earlier auto-route settings. RawRoute leaves
        /// PageType unset, while AmisRoute and VueRoute set it to "AmisPage" or "VuePage".
        /// </summary>
        public AppMenuItem RawRoute(bool cache = false) { _AutoRouteInfo = new AutoRouteInfo() { Cache = cache }; return this; }
        public AppMenuItem AmisRoute(bool cache = false) { _AutoRouteInfo = new AutoRouteInfo() { Cache = cache, PageType = "AmisPage" }; return this; }
        public AppMenuItem VueRoute(bool cache = false) { _AutoRouteInfo = new AutoRouteInfo() { Cache = cache, PageType = "VuePage" }; return this; }

        public void Rewrite(string value)
        {
        }

        public void Add(AppMenuItem c) { Children.Add(c); }
        IEnumerator<AppMenuItem> IEnumerable<AppMenuItem>.GetEnumerator() { return Children.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return Children.GetEnumerator(); }
        public List<AppMenuItem> Children
        {
            get { if (_Children == null) { _Children = new List<AppMenuItem>(); } return _Children; }
            set { _Children = value; }
        }
    }

    /// <summary>
    /// Title and route come from the page type; for example, a type named OrderList yields the
    /// route "order-list".
    /// </summary>
    public class AppMenuItem<T> : AppMenuItem where T : PageController
    {
        /// <summary>
        /// Unlike RawRoute, AmisRoute and VueRoute, caching here defaults to true, and the server
        /// page type is recorded instead of a PageType string.
        /// </summary>
        public AppMenuItem(bool cache=true)
        {
            Title = AmisGlobal.GetPageTitle(typeof(T));
            Route = Common.ToKebabCase(typeof(T).Name);
            AutoRouteInfo routeInfo = new AutoRouteInfo() { Cache = cache, ServerPageType=typeof(T) };
            SetAutoRouteInfo(routeInfo);
        }
    }
    public class AppMenu
    {
        private string _HomePath;
        private string _HomeTitle;
        private string _HomeIcon;

        private List<AppMenuItem> _Groups = new List<AppMenuItem>();

        /// <summary>
        /// The same root is passed unchanged through the recursion, so nested items resolve their
        /// path against their group root. An icon such as "$&lt;svg/&gt;" becomes iconSvg
        /// "&lt;svg/&gt;"; any other icon goes to icon. Path is written only for a non-empty route,
        /// and children only when there are any.
        /// </summary>
        JObject GetMenuItemJson(AppMenuItem root, AppMenuItem item)
        {
            JObject ret = new JObject();
            ret.Add("title", item.Title);
            string icon = item.GetIcon();
            if (!string.IsNullOrEmpty(icon)) {
                if (icon.StartsWith("$")) {
                    ret.Add("iconSvg", icon.Substring(1));
                } else {
                    ret.Add("icon", icon);
                }
            }
            if (!string.IsNullOrEmpty(item.Route))
            {
                ret.Add("path", AmisGlobal.GetRoutePath(root, item));
            }
            if (item.Children.Count > 0)
            {
                JArray jAry = new JArray();
                foreach (var sitem in item.Children)
                {
                    jAry.Add(GetMenuItemJson(root, sitem));
                }
                ret.Add("children", jAry);
            }
            return ret;
        }
        /// <summary>
        /// The home fields are written even if AddHome was never called, in which case they are
        /// null. Without a main module the output is [home, group0, group1…]; with one it is
        /// [group0 (children: home, …), group1…].
        /// </summary>
        internal JArray GetRenderJson()
        {
            JArray ret = new JArray();
            JObject jHome = new JObject();
            jHome.Add("path", _HomePath);
            jHome.Add("title", _HomeTitle);
            jHome.Add("icon", _HomeIcon);
            if (string.IsNullOrEmpty(AmisGlobal.MainModule))
            {
                ret.Add(jHome);
            }
            // Starts at -1 and is incremented at the top of the loop, so the first group sees 0.
            int i = -1;
            foreach (var g in _Groups)
            {
                i++;
                JObject jItem = GetMenuItemJson(g, g);
                if (i == 0) {
                    if (!string.IsNullOrEmpty(AmisGlobal.MainModule))
                    {
                        // With a main module set, the home entry goes first among the first
                        // group's children; a first group without children gets a list for it.
                        JArray jChildren = jItem["children"] as JArray;
                        if (jChildren == null) jItem.Add("children", jChildren = new JArray());
                        jChildren.Insert(0, jHome);
                    }
                }
                ret.Add(jItem); 
            }
            return ret;
        }

        public void AddHome(string title, string path,string icon)
        {
            _HomePath = path;
            _HomeTitle = title;
            _HomeIcon = icon;
        }
        /// <summary>
        /// Groups render in the order they are added here.
        /// </summary>
        public AppRouteGroup AddGroup(AppMenuItem root)
        {
            _Groups.Add(root);
            return AmisGlobal.AddRouteGroup(root.Route);
        }
    }
}
