/*
 * Checks how AppMenu and AmisGlobal turn menu groups, page controllers and route groups into amis
 * menu and page JSON. BuildMenu builds one fixture that both menu tests render through
 * GetMenuJson. AmisGlobal is static and shared, so the tests that set MainModule or BaseUrl put
 * them back to null in a finally block; otherwise the setting would leak into every later test.
 */
using Newtonsoft.Json.Linq;
using Xunit;

namespace SynoLio.Amis.Tests
{
    public class MenuTests
    {
        [PageTitle("报表")]
        public class ReportList : PageController
        {
            public QText Body;
        }

        [Title("日志")]
        public class AuditLog : PageController
        {
            public QText Body;
        }

        public class Unrouted : PageController
        {
        }

        static AppMenu BuildMenu()
        {
            AppMenu menu = new AppMenu();
            menu.AddHome("首页", "/home", "fa fa-home");
            // An icon that starts with "$" is expected to render as iconSvg with the "$" removed,
            // and with no icon key at all.
            AppMenuItem group = new AppMenuItem("报表", "rpt", "$<svg/>");
            group.Add(new AppMenuItem("日报", "daily", "fa fa-day"));
            group.Add(new AppMenuItem<ReportList>());
            // Unrouted has no title attribute, so its title falls back to the class name
            // "Unrouted" and its path to "unrouted".
            group.Add(new AppMenuItem<Unrouted>());
            menu.AddGroup(group).AddRoute<ReportList>("/:id");
            // A group built from a title alone renders with no path key and no children key.
            menu.AddGroup(new AppMenuItem("空"));
            return menu;
        }

        [Fact]
        public void MenuRendersHomeGroupsPathsAndIcons()
        {
            JArray menu = JArray.Parse(AmisGlobal.GetMenuJson(BuildMenu()));
            Assert.Equal("/home", (string)menu[0]["path"]);
            Assert.Equal("fa fa-home", (string)menu[0]["icon"]);
            JObject group = (JObject)menu[1];
            Assert.Equal("/rpt", (string)group["path"]);
            Assert.Equal("<svg/>", (string)group["iconSvg"]);
            Assert.Null(group["icon"]);
            // Child paths are joined under the group path: "/rpt" plus "daily" gives "/rpt/daily".
            Assert.Equal("/rpt/daily", (string)group["children"][0]["path"]);
            Assert.Equal("fa fa-day", (string)group["children"][0]["icon"]);
            Assert.Equal("报表", (string)group["children"][1]["title"]);
            Assert.Equal("/rpt/report-list/:id", (string)group["children"][1]["path"]);
            Assert.Equal("Unrouted", (string)group["children"][2]["title"]);
            Assert.Equal("/rpt/unrouted", (string)group["children"][2]["path"]);
            Assert.Null(menu[2]["path"]);
            Assert.Null(menu[2]["children"]);
        }

        [Fact]
        public void MainModulePutsHomeFirstInTheFirstGroup()
        {
            AmisGlobal.MainModule = "rpt";
            try
            {
                JArray menu = JArray.Parse(AmisGlobal.GetMenuJson(BuildMenu()));
                // With MainModule set, home stops being its own top-level entry. It becomes the
                // first child of the first group, so that group holds 4 children: home plus the
                // three items.
                Assert.Equal(2, menu.Count);
                Assert.Equal("首页", (string)menu[0]["children"][0]["title"]);
                Assert.Equal(4, ((JArray)menu[0]["children"]).Count);
                // This menu has no group keyed "rpt", yet home is still expected as the first
                // child of the first group.
                AppMenu empty = new AppMenu();
                empty.AddHome("首页", "/home", "fa fa-home");
                empty.AddGroup(new AppMenuItem("空"));
                Assert.Equal("/home", (string)JArray.Parse(AmisGlobal.GetMenuJson(empty))[0]["children"][0]["path"]);
            }
            finally
            {
                AmisGlobal.MainModule = null;
            }
        }

        [Fact]
        public void RoutesRegisterPagesByNameForTheHost()
        {
            AppRouteGroup group = AmisGlobal.AddRouteGroup("sys");
            Assert.Equal("/sys", group.Path);
            group.AddRoute<AuditLog>();
            AppRoute route = group.Children[0];
            // The route name is the group key and the kebab page name joined by "_". GetPageJson
            // finds the page by that name plus ".json", and returns null for an unknown name or
            // for null.
            Assert.Equal("sys_audit-log", route.Name);
            Assert.Equal("/sys/audit-log", route.Path);
            Assert.Equal("AmisPage", route.PageType);
            Assert.Equal("日志", route.PageTitle);
            JObject page = JObject.Parse(AmisGlobal.GetPageJson("sys_audit-log.json"));
            Assert.Equal("日志", (string)page["title"]);
            Assert.Equal("text", (string)page["body"][0]["type"]);
            Assert.Null(AmisGlobal.GetPageJson("sys_missing.json"));
            Assert.Null(AmisGlobal.GetPageJson(null));
        }

        [Fact]
        public void RewritePrefixesRootedUrlsOnlyWhenABaseIsSet()
        {
            // With no BaseUrl set, Rewrite returns a rooted URL unchanged.
            Assert.Equal("/api/a", AmisGlobal.Rewrite("/api/a"));
            AmisGlobal.BaseUrl = "/app";
            try
            {
                // The base is added only to URLs that start with "/". Relative, null and empty
                // input pass through unchanged.
                Assert.Equal("/app/api/a", AmisGlobal.Rewrite("/api/a"));
                Assert.Equal("api/a", AmisGlobal.Rewrite("api/a"));
                Assert.Null(AmisGlobal.Rewrite(null));
                Assert.Equal("", AmisGlobal.Rewrite(""));
            }
            finally
            {
                AmisGlobal.BaseUrl = null;
            }
            // Two calls in a row are expected to give different ids.
            Assert.NotEqual(AmisGlobal.GetAutoId(), AmisGlobal.GetAutoId());
        }
    }
}
