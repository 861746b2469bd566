/*
 * Checks that container controllers render their own fields as children, and that plain display
 * parts render their types and texts. In ContainerPage the nested tab and link classes are types,
 * not fields, so only the declared fields fill the body, in field order from Active to Change.
 * Tabs1 holds exactly one tab and Tabs2 holds the other, which shows how CompIndex places the tab
 * classes. QuietPage maps several part types onto one amis type, such as three alert levels.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace SynoLio.Amis.Tests
{
    public class ContainerTests
    {
        public class Box : HBoxController
        {
            /// <summary>
            /// Each field becomes one column of the hbox, two here.
            /// </summary>
            public QText L;
            public QText R;
        }

        /// <summary>
        /// Row and Start render as direction "row" and justify "flex-start".
        /// </summary>
        [Row, Start]
        public class Line : FlexController
        {
            public QText X;
        }

        public class Panel : PanelController
        {
            public QText P;
        }

        /// <summary>
        /// Collapsable renders collapsable true on the fieldSet.
        /// </summary>
        [Collapsable]
        public class Set : FieldSetController
        {
            public InputText S;
        }

        public class Area : ContainerController
        {
            public QText Q;
        }

        /// <summary>
        /// The combo renders its field name and one sub-item for its single input.
        /// </summary>
        public class Items : ComboController
        {
            public InputText I;
        }

        public class Pair : InputGroupController
        {
            public InputText K;
            public InputText V;
        }

        /// <summary>
        /// Plain controller used as the repeated body of Each and List; its QTpl becomes their tpl
        /// item.
        /// </summary>
        public class EachBody : Controller
        {
            public QTpl T;
        }

        public class ContainerPage : PageController
        {
            public class First : TabController
            {
                [Title("一")] public QText A;
            }

            /// <summary>
            /// The test expects this tab in Tabs2, with First alone in Tabs1.
            /// </summary>
            [CompIndex(1)]
            public class Second : TabController
            {
                public QText B;
            }

            /// <summary>
            /// Lands in the anchor nav's links, with C as the link body.
            /// </summary>
            public class Link : LinkController
            {
                public QText C;
            }

            public InputText Active;
            public CompTabs Tabs1;
            public CompTabs Tabs2;
            public CompAnchorNav Nav;
            public Box Box;
            public Line Line;
            public Panel Panel;
            public Set Set;
            public Area Area;
            public Items Items;
            public Pair Pair;
            public CompEach Each;
            public CompList List;
            public CompCards Cards;
            public CompCarousel Carousel;
            public Button Change;
            protected override void OnInit()
            {
                // MapInput gives Tabs1 the name "Active"; Tabs2 is not mapped and has no name.
                Tabs1.MapInput(Active);
                // The test expects "首页", so this assignment takes precedence over the Title
                // attribute "一".
                Tabs1.Tab(0).Title = "首页";
                Area.AddStyle("color", "red");
                Each.SetBody<EachBody>();
                List.SetBody<EachBody>();
                // The action list renders under listItem.actions, beside the listItem.body that
                // SetBody provides.
                List.SetActionList(new Button());
                Cards.Header = new CardHeader { Title = "卡" };
                // Adds a card body item with name "n" and label "名".
                Cards.AddBodyItem("n", "名");
                Carousel.SetOptions(new JArray { "/a.png" });
                // The string template renders as an itemSchema of type tpl.
                Carousel.SetItemSchema("<img src='${image}'>");
                Carousel.Auto = false;
                // Targeting Tabs2 also gives it the id "Tabs2", which matches the action's
                // componentId.
                Change.OnClick(e => e.ChangeActiveKey(Tabs2, 1));
            }
        }

        [Fact]
        public void ContainersRenderTheirChildren()
        {
            JArray body = (JArray)Host.Page<ContainerPage>()["body"];
            Assert.Equal(new[] { "input-text", "tabs", "tabs", "anchor-nav", "hbox", "flex", "panel", "fieldSet", "container", "combo",
                "input-group", "each", "list", "cards", "carousel", "button" }, body.Select(b => (string)b["type"]).ToArray());
            JObject tabs1 = (JObject)body[1];
            Assert.Equal("Active", (string)tabs1["name"]);
            Assert.Equal("首页", (string)tabs1["tabs"][0]["title"]);
            Assert.Single((JArray)tabs1["tabs"]);
            Assert.Equal("text", (string)body[2]["tabs"][0]["body"][0]["type"]);
            Assert.Null(body[2]["name"]);
            Assert.Equal("text", (string)body[3]["links"][0]["body"][0]["type"]);
            Assert.Equal(2, ((JArray)body[4]["columns"]).Count);
            Assert.Equal("row", (string)body[5]["direction"]);
            Assert.Equal("flex-start", (string)body[5]["justify"]);
            Assert.Single((JArray)body[5]["items"]);
            Assert.Single((JArray)body[6]["body"]);
            Assert.True((bool)body[7]["collapsable"]);
            Assert.Equal("red", (string)body[8]["style"]["color"]);
            Assert.Equal("Items", (string)body[9]["name"]);
            Assert.Single((JArray)body[9]["items"]);
            Assert.Equal(2, ((JArray)body[10]["body"]).Count);
            Assert.Equal("Each", (string)body[11]["name"]);
            Assert.Equal("tpl", (string)body[11]["items"][0]["type"]);
            Assert.Equal("tpl", (string)body[12]["listItem"]["body"][0]["type"]);
            Assert.Equal("button", (string)body[12]["listItem"]["actions"][0]["type"]);
            Assert.Equal("卡", (string)body[13]["card"]["header"]["title"]);
            Assert.Equal("名", (string)body[13]["card"]["body"][0]["label"]);
            Assert.Equal("/a.png", (string)body[14]["options"][0]);
            Assert.Equal("tpl", (string)body[14]["itemSchema"]["type"]);
            Assert.False((bool)body[14]["auto"]);
            JObject change = (JObject)body[15]["onEvent"]["click"]["actions"][0];
            Assert.Equal("Tabs2", (string)change["componentId"]);
            Assert.Equal("Tabs2", (string)body[2]["id"]);
        }

        public class QuietPage : PageController
        {
            /// <summary>
            /// Icon renders showIcon true, while Success, without it, has no showIcon key. Info,
            /// Success and Warning all render type "alert", each with its own level.
            /// </summary>
            [Text("注意"), Icon]
            public QInfo Info;
            [Text("好")] public QSuccess Success;
            [Text("小心")] public QWarning Warning;
            public QAudio Audio;
            /// <summary>
            /// Without settings the avatar renders shape "square".
            /// </summary>
            public QAvatar Avatar;
            public QCard Card;
            public QColor Color;
            public QDivider Divider;
            public QFrame Frame;
            [Text("<b>b</b>")] public QHtml Html;
            [Icon("search")] public QIcon Icon;
            /// <summary>
            /// QItem renders no type; the second Desc value becomes its content.
            /// </summary>
            [Desc("名", "值")] public QItem Item;
            [Text("p")] public QPlain Plain;
            /// <summary>
            /// Unclosable removes the closable key, and the text becomes the tag's label.
            /// </summary>
            [Text("标签"), Unclosable] public QTag Tag;
            /// <summary>
            /// QLabel renders as type text with a label, while QText renders type text with text.
            /// </summary>
            [Text("l")] public QLabel Label;
            [Text("t")] public QText Text;
            [Tpl("${a}")] public QTpl Tpl;
            protected override void OnInit()
            {
                Audio.Src = "/a.mp3";
                // Two rates give an array of two entries.
                Audio.SetRates(1, 2);
                Card.Header.Title = "卡片";
                Color.Value = "#fff";
                Frame.Src = "/frame";
                // Renders type iframe with height 300.
                Frame.Height = 300;
            }
        }

        [Fact]
        public void QuietPartsRenderTheirTypesAndTexts()
        {
            JArray body = (JArray)Host.Page<QuietPage>()["body"];
            Assert.Equal(new[] { "alert", "alert", "alert", "audio", "avatar", "card", "color", "divider", "iframe", "html", "icon", null,
                "plain", "tag", "text", "text", "tpl" }, body.Select(b => (string)b["type"]).ToArray());
            Assert.Equal("注意", (string)body[0]["body"]);
            Assert.Equal("info", (string)body[0]["level"]);
            Assert.True((bool)body[0]["showIcon"]);
            Assert.Equal("warning", (string)body[2]["level"]);
            Assert.Null(body[1]["showIcon"]);
            Assert.Equal(2, ((JArray)body[3]["rates"]).Count);
            Assert.Equal("square", (string)body[4]["shape"]);
            Assert.Equal("卡片", (string)body[5]["header"]["title"]);
            Assert.Equal("#fff", (string)body[6]["value"]);
            Assert.Equal(300, (int)body[8]["height"]);
            Assert.Equal("<b>b</b>", (string)body[9]["html"]);
            Assert.Equal("search", (string)body[10]["icon"]);
            Assert.Equal("值", (string)body[11]["content"]);
            Assert.Equal("p", (string)body[12]["text"]);
            Assert.Null(body[13]["closable"]);
            Assert.Equal("标签", (string)body[13]["label"]);
            Assert.Equal("l", (string)body[14]["label"]);
            Assert.Equal("t", (string)body[15]["text"]);
            Assert.Equal("${a}", (string)body[16]["tpl"]);
        }
    }
}
