/*
 * Checks that attribute markers on fields and classes either become props or change where a field
 * is placed. Each page declares marked fields, Host renders it, and the assertions read the
 * resulting JSON by body position. Several tests cover placement rather than props: Title moves a
 * field into the page title, Formula and Service wrap fields, Grid and AutoDivider regroup the
 * body, and Body replaces the fields with a fixed value.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace SynoLio.Amis.Tests
{
    public class MarkerTests
    {
        public class MarkedPage : PageController
        {
            /// <summary>
            /// Desc fills label, description and labelClassName. Icon with true puts the icon on
            /// the right. The test expects name user from the Map value user_name.
            /// </summary>
            [Desc("名称", "说明", "w-sm"), Placeholder("请输入"), Css("c1"), Id("nameId"), Map("user_name"), VisibleOn("${a}"),
             DisabledOn("${b}"), Static, Size("md"), Icon("fa fa-user", true), Remark("备注"), Hint("提示")]
            public InputText Name;
        }

        [Fact]
        public void FieldMarkersBecomeProps()
        {
            JObject input = Host.First<MarkedPage>();
            Assert.Equal("input-text", (string)input["type"]);
            Assert.Equal("nameId", (string)input["id"]);
            Assert.Equal("user", (string)input["name"]);
            Assert.Equal("名称", (string)input["label"]);
            Assert.Equal("说明", (string)input["description"]);
            Assert.Equal("w-sm", (string)input["labelClassName"]);
            Assert.Equal("请输入", (string)input["placeholder"]);
            Assert.Equal("c1", (string)input["className"]);
            Assert.Equal("${a}", (string)input["visibleOn"]);
            Assert.Equal("${b}", (string)input["disabledOn"]);
            Assert.True((bool)input["static"]);
            Assert.Equal("md", (string)input["size"]);
            Assert.Equal("fa fa-user", (string)input["icon"]);
            Assert.Equal("right", (string)input["iconPosition"]);
            Assert.Equal("备注", (string)input["remark"]);
            Assert.Equal("提示", (string)input["hint"]);
        }

        /// <summary>
        /// The class-level Static marker stays on the form itself, as the test checks.
        /// </summary>
        [Static]
        public class IdForm : FormController
        {
            /// <summary>
            /// Id(null) builds the id from the owner names joined by underscores, giving Form_Age,
            /// without the page's name; the form field itself gets the id Form.
            /// </summary>
            [Id(null)]
            public InputText Age;
        }

        public class IdPage : PageController
        {
            [Id(null)]
            public IdForm Form;
        }

        [Fact]
        public void EmptyIdMarkerPrefixesTheNameWithItsOwnersButNotThePageAndClassStaticStays()
        {
            JObject form = Host.First<IdPage>();
            Assert.True((bool)form["static"]);
            Assert.Equal("Form", (string)form["id"]);
            Assert.Equal("Form_Age", (string)form["body"][0]["id"]);
        }

        public class ModePage : PageController
        {
            /// <summary>
            /// Only the last of several mode markers counts, so All ends up normal and Two ends up
            /// tiled.
            /// </summary>
            [Horizontal("2", "10"), Inline, Normal]
            public InputText All;
            [Vertical, Tiled]
            public InputText Two;
            /// <summary>
            /// Horizontal also writes its two arguments as the left and right columns.
            /// </summary>
            [Horizontal("3", "9")]
            public InputText Hori;
        }

        [Fact]
        public void LastModeMarkerWinsAndHorizontalKeepsItsColumns()
        {
            JArray body = (JArray)Host.Page<ModePage>()["body"];
            Assert.Equal("normal", (string)body[0]["mode"]);
            Assert.Equal("tiled", (string)body[1]["mode"]);
            Assert.Equal("horizontal", (string)body[2]["mode"]);
            Assert.Equal("3", (string)body[2]["horizontal"]["left"]);
            Assert.Equal("9", (string)body[2]["horizontal"]["right"]);
        }

        [PageTitle("位置")]
        public class PlacedPage : PageController
        {
            /// <summary>
            /// Title moves Heading into the page title array, so the body starts with Sum.
            /// </summary>
            [Title]
            public QText Heading;
            /// <summary>
            /// Formula adds a formula item named after the field ahead of the input itself, giving
            /// the types formula then input-number.
            /// </summary>
            [Formula("${a}+1")]
            public InputNumber Sum;
            public InputText Code;
            /// <summary>
            /// AddOn attaches Pick to the preceding Code input under addOn instead of giving it its
            /// own body entry.
            /// </summary>
            [AddOn]
            public Button Pick;
            /// <summary>
            /// Embed keeps Hidden out of the body altogether.
            /// </summary>
            [Embed]
            public QText Hidden;
            /// <summary>
            /// Service wraps Detail in a service item that carries the given api, with the field as
            /// its body.
            /// </summary>
            [Service("/api/detail")]
            public QText Detail;
        }

        [Fact]
        public void TitleFormulaAddOnEmbedAndServiceMarkersPlaceTheField()
        {
            JObject page = Host.Page<PlacedPage>();
            Assert.Equal("text", (string)page["title"][0]["type"]);
            JArray body = (JArray)page["body"];
            Assert.Equal(new[] { "formula", "input-number", "input-text", "service" }, body.Select(b => (string)b["type"]).ToArray());
            Assert.Equal("Sum", (string)body[0]["name"]);
            Assert.Equal("${a}+1", (string)body[0]["formula"]);
            Assert.Equal("button", (string)body[2]["addOn"]["type"]);
            Assert.Equal("/api/detail", (string)body[3]["api"]);
            Assert.Equal("text", (string)body[3]["body"][0]["type"]);
        }

        public class GridPage : PageController
        {
            /// <summary>
            /// Grid(2) takes A and B as the two columns of one grid, and C stays a separate text
            /// item, leaving two body entries.
            /// </summary>
            [Grid(2)]
            public QText A;
            public QText B;
            public QText C;
        }

        [Fact]
        public void GridMarkerGathersTheNextItemsIntoOneGrid()
        {
            JArray body = (JArray)Host.Page<GridPage>()["body"];
            Assert.Equal(2, body.Count);
            Assert.Equal("grid", (string)body[0]["type"]);
            Assert.Equal(2, ((JArray)body[0]["columns"]).Count);
            Assert.Equal("text", (string)body[1]["type"]);
        }

        /// <summary>
        /// Dividers go only between visible items, so the expected order is text, hidden, divider,
        /// text, divider, text, with no divider next to the hidden Key.
        /// </summary>
        [AutoDivider]
        public class DividedPage : PageController
        {
            public QText A;
            public InputHidden Key;
            public QText B;
            public QText C;
        }

        [Fact]
        public void AutoDividerPutsADividerBetweenVisibleItemsOnly()
        {
            JArray body = (JArray)Host.Page<DividedPage>()["body"];
            Assert.Equal(new[] { "text", "hidden", "divider", "text", "divider", "text" }, body.Select(b => (string)b["type"]).ToArray());
        }

        /// <summary>
        /// The marker's string becomes the page body as it stands, and the Ignored field is not
        /// rendered.
        /// </summary>
        [Body("<p>hello</p>")]
        public class BodyPage : PageController
        {
            public QText Ignored;
        }

        [Fact]
        public void BodyMarkerReplacesTheFields()
        {
            Assert.Equal("<p>hello</p>", (string)Host.Page<BodyPage>()["body"]);
        }
    }
}
