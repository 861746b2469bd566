/*
 * Builds route groups whose child routes take their name and path from the group name. The
 * type-based overload also registers the page type and its path with AmisGlobal.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace SynoLio.Amis
{
    public class AutoRouteInfo
    {
        public Type ServerPageType { get; set; }
        public bool Cache { get; set; }
        public string PageType { get; set; }
    }

    public class AppRouteGroup
    {
        public AppRouteGroup()
        {

        }
        public string Name { get; set; }
        public string Path { get; set; }
        public AppRoute Redirect { get; set; }
        private List<AppRoute> _Children = new List<AppRoute>();
        public List<AppRoute> Children { get { return this._Children; } }
        /// <summary>
        /// The name is prefixed with the group name and an underscore, and every underscore becomes
        /// a slash in the path. Group "admin", name "user-list" and param "/:id" give name
        /// "admin_user-list" and path "/admin/user-list/:id". A null param adds nothing.
        /// </summary>
        public AppRoute AddRoute(string name, string param, string pageType, string pageTitle, bool cache = true)
        {
            AppRoute route = new AppRoute();
            route.Name = this.Name + "_" + name;
            route.Path = "/" + route.Name.Replace("_", "/") + param;
            route.PageType = pageType;
            route.PageTitle = pageTitle;
            route.Cache = cache;
            this.Children.Add(route);
            return route;
        }
        /// <summary>
        /// Uses the kebab-cased type name with page type "AmisPage", then registers the page under
        /// the route name plus ".json" and records the route path for the type.
        /// </summary>
        public void AddRoute(Type serverPageType, string param = null, bool cache = true)
        {
            string pageTitle = AmisGlobal.GetPageTitle(serverPageType);
            string name = Common.ToKebabCase(serverPageType.Name);
            var route = this.AddRoute(name, param, "AmisPage", pageTitle, cache);
            AmisGlobal.AddPage(route.Name + ".json", serverPageType);
            AmisGlobal.AddRoutePath(serverPageType, route.Path);
        }
        public void AddRoute<T>(string param = null, bool cache = true)
            where T : PageController
        {
            this.AddRoute(typeof(T), param, cache);
        }
    }

    public class AppRoute
    {
        public string Name { get; set; }
        public string Path { get; set; }
        public string PageType { get; set; }
        public string PageTitle { get; set; }
        public bool Cache { get; set; }
    }
}
