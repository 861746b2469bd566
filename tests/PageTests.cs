/*
 * Checks page rendering. Inherited fields render before the derived class's own fields, and state
 * fields go into data rather than body. The tests also cover how Title and PageTitle rank against
 * each other, how SetupLoading wraps the body in a spinner with an inited handler, and how
 * OnLayout takes over the body.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace SynoLio.Amis.Tests
{
    public class PageTests
    {
        public class BasePage : PageController
        {
            /// <summary>
            /// The base class's field renders first, so the body texts read "one" then "two".
            /// </summary>
            [Text("one")]
            public QText First;
        }

        [PageTitle("订单")]
        public class OrderPage : BasePage
        {
            /// <summary>
            /// A StateStr goes into data under its field name, not into body, so body holds only
            /// the two texts.
            /// </summary>
            public StateStr Status;
            [Text("two")]
            public QText Second;
            protected override void OnInit()
            {
                Status.Value = "new";
                InitApi = new Api("/api/order");
                Toolbar(new Button());
                // A single aside component renders as one object, while toolbar renders as an
                // array.
                Aside(new QText());
            }
        }

        [Fact]
        public void PageRendersFieldsStateTitleToolbarAsideAndInitApi()
        {
            JObject page = Host.Page<OrderPage>();
            Assert.Equal("page", (string)page["type"]);
            Assert.Equal("订单", (string)page["title"]);
            Assert.Equal("new", (string)page["data"]["Status"]);
            Assert.Equal("/api/order", (string)page["initApi"]);
            Assert.Equal("button", (string)page["toolbar"][0]["type"]);
            Assert.Equal("text", (string)page["aside"]["type"]);
            Assert.Equal(new[] { "one", "two" }, page["body"].Select(b => (string)b["text"]).ToArray());
        }

        /// <summary>
        /// Title takes precedence over PageTitle. With no body fields, the page's body is the title
        /// string itself.
        /// </summary>
        [Title("标题")]
        [PageTitle("页面")]
        public class TitledPage : PageController
        {
        }

        [Fact]
        public void TitleMarkerWinsOverPageTitleAndEmptyPageShowsItsTitleAsBody()
        {
            JObject page = Host.Page<TitledPage>();
            Assert.Equal("标题", (string)page["title"]);
            Assert.Equal("标题", (string)page["body"]);
        }

        public class LoadingPage : PageController
        {
            public StateStr Mode;
            public QText Text;
            protected override void OnInit()
            {
                // SetupLoading puts isLoading false into data and nests the body in a spinner
                // shown on ${isLoading}. State fields such as Mode stay in data.
                SetupLoading();
                // CloseLoading becomes a setValue action on component "page" that sets isLoading
                // to false.
                HandleInited(e => e.CloseLoading());
            }
        }

        [Fact]
        public void LoadingPageWrapsBodyInSpinnerAndHandlesInited()
        {
            JObject page = Host.Page<LoadingPage>();
            Assert.False((bool)page["data"]["isLoading"]);
            Assert.True(((JObject)page["data"]).ContainsKey("Mode"));
            Assert.Equal("spinner", (string)page["body"]["type"]);
            Assert.Equal("${isLoading}", (string)page["body"]["showOn"]);
            Assert.Equal("text", (string)page["body"]["body"][0]["type"]);
            JObject set = (JObject)page["onEvent"]["inited"]["actions"][0];
            Assert.Equal("setValue", (string)set["actionType"]);
            Assert.Equal("page", (string)set["componentId"]);
            Assert.False((bool)set["args"]["value"]["isLoading"]);
        }

        public class LayoutPage : PageController
        {
            public QText Left;
            public QText Right;
            /// <summary>
            /// With OnLayout, only what the layout adds forms the body. Left and Right sit as the
            /// grid's 2 columns rather than as separate entries, so the body holds 2 items: the
            /// grid and the divider.
            /// </summary>
            protected override void OnLayout(PageLayout layout)
            {
                layout.Grid(Left, Right).Add(new QDivider());
            }
        }

        [Fact]
        public void PageLayoutDecidesTheBody()
        {
            JArray body = (JArray)Host.Page<LayoutPage>()["body"];
            Assert.Equal(2, body.Count);
            Assert.Equal("grid", (string)body[0]["type"]);
            Assert.Equal(2, ((JArray)body[0]["columns"]).Count);
            Assert.Equal("divider", (string)body[1]["type"]);
        }
    }
}
