/*
 * Holds process-wide settings and two static lookups: page name to page type, filled by AddPage,
 * and page type to route path, filled by AddRoutePath. GetPageJson creates and renders a new page
 * from the first lookup on each call. GetRoutePath prefers a path from the second lookup over one
 * built from menu routes. Both lookups keep the last value written for a key.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace SynoLio.Amis
{
    /// <summary>
    /// Global settings and the registry of pages and routes; a host reads a page's JSON through
    /// GetPageJson by the name AppRouteGroup.AddRoute registered.
    /// </summary>
    public static class AmisGlobal
    {
        /// <summary>
        /// Starts at 0, so the first id GetAutoId hands out is 1.
        /// </summary>
        private static int _AutoId = 0;
        private static Dictionary<string, Type> _Pages = new Dictionary<string, Type>();
        private static Dictionary<Type, string> _RoutePaths = new Dictionary<Type, string>();

        public static DefaultUI DefaultUI { get; set; } = new DefaultUI();

        /// <summary>
        /// Put in front of every url that starts with '/'.
        /// </summary>
        public static string BaseUrl { get; set; }

        public static bool CloseOnEsc { get; set; }

        public static string MainModule { get; set; }

        /// <summary>
        /// Prefixes only rooted urls, and only when BaseUrl is set: with BaseUrl "/app", "/api/x"
        /// becomes "/app/api/x", while "api/x", an empty string and null come back unchanged.
        /// </summary>
        public static string Rewrite(string url)
        {
            if (string.IsNullOrEmpty(url)) return url;
            if (!string.IsNullOrEmpty(BaseUrl) && url.StartsWith("/"))
                return BaseUrl + url;
            return url;
        }

        public static int GetAutoId()
        {
            // Interlocked gives concurrent callers distinct ids.
            return Interlocked.Increment(ref _AutoId);
        }

        public static string GetPageTitle(Type pageType)
        {
            PageTitleAttribute pageTitle = Attribute.GetCustomAttribute(pageType, typeof(PageTitleAttribute)) as PageTitleAttribute;
            // A PageTitle attribute wins even when its Value is null; a Title attribute counts
            // only with a non-null Value, and the type name is the last fallback.
            if (pageTitle != null) return pageTitle.Value;
            TitleAttribute title = Attribute.GetCustomAttribute(pageType, typeof(TitleAttribute)) as TitleAttribute;
            if (title != null && title.Value != null) return title.Value;
            return pageType.Name;
        }

        public static void AddPage(string name, Type pageType)
        {
            _Pages[name] = pageType;
        }

        public static void AddRoutePath(Type pageType, string path)
        {
            _RoutePaths[pageType] = path;
        }

        public static string GetRoutePath(AppMenuItem root, AppMenuItem item)
        {
            AutoRouteInfo info = item.GetAutoRouteInfo();
            // A path stored by AddRoutePath for the item's page type overrides the menu routes.
            // Otherwise root route "sys" with item route "user" gives "/sys/user", and the root
            // itself gives "/sys".
            if (info != null && info.ServerPageType != null && _RoutePaths.ContainsKey(info.ServerPageType))
                return _RoutePaths[info.ServerPageType];
            if (item == root) return "/" + root.Route;
            return "/" + root.Route + "/" + item.Route;
        }

        public static AppRouteGroup AddRouteGroup(string name)
        {
            // The group is only built here; it is not stored in either lookup.
            return new AppRouteGroup() { Name = name, Path = "/" + name };
        }

        /// <summary>
        /// Renders a fresh instance of the page registered under the name; null for an unknown name.
        /// </summary>
        public static string GetPageJson(string name)
        {
            if (name == null || !_Pages.ContainsKey(name)) return null;
            PageController page = Activator.CreateInstance(_Pages[name]) as PageController;
            // FreeCreate runs on the new instance, passed as its own page, before Render.
            page.FreeCreate(page, null, null);
            return page.Render().ToString();
        }

        public static string GetMenuJson(AppMenu menu)
        {
            return menu.GetRenderJson().ToString();
        }
    }
}
