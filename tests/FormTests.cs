/*
 * Checks how FormController subclasses render: class and field markers become form props and
 * validation rules, OnInit sets the APIs or browse mode, and OnLayout arranges fields into groups,
 * tabs, field sets and dividers. Each page holds a single form field, so Host.First returns the
 * form object itself. The assertions index the form body by position after layout has run. The
 * layout and group tests pin down which fields explicit layout calls or Group markers consume, and
 * where the remaining fields fall afterwards.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace SynoLio.Amis.Tests
{
    public class FormTests
    {
        /// <summary>
        /// Each class marker maps to one top-level form prop: autoFocus, submitOnInit, initFetchOn
        /// and labelWidth.
        /// </summary>
        [AutoFocus, SubmitOnInit, InitFetchOn("${id}"), LabelWidth(120)]
        public class UserForm : FormController
        {
            /// <summary>
            /// Required becomes its own required flag. The other rules are joined in marker order
            /// into one comma list, giving
            /// isInt,minLength:1,maxLength:3,minimum:1,maximum:150,matchRegexp:^[0-9]+$. The
            /// message passed to MatchReg goes under validationErrors, keyed matchRegexp.
            /// </summary>
            [Desc("年龄"), Required, IsInt, MinLen(1), MaxLen(3), Minimum(1), Maximum(150), MatchReg("^[0-9]+$", "只能是数字")]
            public InputText Age;
            /// <summary>
            /// Range becomes min and max on the number input rather than entries in validations.
            /// </summary>
            [Range(0, 10)]
            public InputNumber Score;
            /// <summary>
            /// Unlike the Age rules, this one renders validations as an object keyed isDateBefore,
            /// with its message under the same key in validationErrors.
            /// </summary>
            [IsDateTimeBefore("${end}", "太晚")]
            public InputDate Start;
            [Action]
            public SubmitButton Save;
            protected override void OnInit()
            {
                // Post() prefixes the method, so the api string comes out as post:/api/user;
                // InitApi keeps the bare path with its ${id} placeholder.
                Api = new Api("/api/user").Post();
                InitApi = new Api("/api/user/${id}");
            }
        }

        public class UserFormPage : PageController
        {
            public UserForm Form;
        }

        [Fact]
        public void FormRendersInputsValidationsActionsAndApis()
        {
            JObject form = Host.First<UserFormPage>();
            Assert.Equal("form", (string)form["type"]);
            Assert.Equal("post:/api/user", (string)form["api"]);
            Assert.Equal("/api/user/${id}", (string)form["initApi"]);
            Assert.True((bool)form["autoFocus"]);
            Assert.True((bool)form["submitOnInit"]);
            Assert.Equal("${id}", (string)form["initFetchOn"]);
            Assert.Equal(120, (int)form["labelWidth"]);
            JObject age = (JObject)form["body"][0];
            Assert.True((bool)age["required"]);
            Assert.Equal("isInt,minLength:1,maxLength:3,minimum:1,maximum:150,matchRegexp:^[0-9]+$", (string)age["validations"]);
            Assert.Equal("只能是数字", (string)age["validationErrors"]["matchRegexp"]);
            JObject score = (JObject)form["body"][1];
            Assert.Equal(0, (double)score["min"]);
            Assert.Equal(10, (double)score["max"]);
            JObject start = (JObject)form["body"][2];
            Assert.Equal("${end}", (string)start["validations"]["isDateBefore"]);
            Assert.Equal("太晚", (string)start["validationErrors"]["isDateBefore"]);
            Assert.Equal("submit", (string)form["actions"][0]["type"]);
            // A count of three body items confirms that the Action-marked Save button went to
            // actions and not into the body.
            Assert.Equal(3, ((JArray)form["body"]).Count);
        }

        public class BrowseForm : FormController
        {
            public InputText Name;
            public InputSelect Kind;
            public InputHidden Key;
            protected override void OnInit()
            {
                // In browse mode the text input becomes a static item, the select keeps its type
                // with static set, and the hidden input stays hidden.
                IsBrowseMode = true;
            }
        }

        public class BrowsePage : PageController
        {
            public BrowseForm Form;
        }

        [Fact]
        public void BrowseModeTurnsInputsStatic()
        {
            JArray body = (JArray)Host.First<BrowsePage>()["body"];
            Assert.Equal("static", (string)body[0]["type"]);
            Assert.Equal("select", (string)body[1]["type"]);
            Assert.True((bool)body[1]["static"]);
            Assert.Equal("hidden", (string)body[2]["type"]);
        }

        /// <summary>
        /// The title and column count become the property sheet's title and column; each field
        /// turns into an item whose label comes from Desc.
        /// </summary>
        [PropertyGrid("资料", 2)]
        public class InfoForm : FormController
        {
            /// <summary>
            /// Span sets the item's span, and the output field becomes the item content with its
            /// own label dropped, so the label appears only once.
            /// </summary>
            [Desc("名称"), Span(2)]
            public OutputText Name;
            /// <summary>
            /// The second Desc argument becomes the item content as a plain string, which the test
            /// reads from items[1].content.
            /// </summary>
            [Desc("性别", "男")]
            public QItem Sex;
        }

        public class InfoPage : PageController
        {
            public InfoForm Info;
        }

        [Fact]
        public void PropertyGridShowsTheFormAsAPropertySheet()
        {
            JObject sheet = Host.First<InfoPage>();
            Assert.Equal("property", (string)sheet["type"]);
            Assert.Equal("资料", (string)sheet["title"]);
            Assert.Equal(2, (int)sheet["column"]);
            JArray items = (JArray)sheet["items"];
            Assert.Equal("名称", (string)items[0]["label"]);
            Assert.Equal("static", (string)items[0]["content"]["type"]);
            Assert.Null(items[0]["content"]["label"]);
            Assert.Equal(2, (int)items[0]["span"]);
            Assert.Equal("性别", (string)items[1]["label"]);
            Assert.Equal("男", (string)items[1]["content"]);
        }

        public class LayoutForm : FormController
        {
            /// <summary>
            /// Embed fields are not placed where they are declared; only the OnLayout calls put A
            /// to E into the body.
            /// </summary>
            [Embed] public InputText A;
            [Embed] public InputText B;
            [Embed] public InputText C;
            [Embed] public InputText D;
            [Embed] public InputText E;
            public InputText Rest;
            /// <summary>
            /// Group(2, ...) gathers this field and the next one into a labelled group, so F and G
            /// appear together at body index 7.
            /// </summary>
            [Group(2, "联系")] public InputText F;
            public InputText G;
            /// <summary>
            /// The test expects H and the hidden Key to share this unlabelled group at body index
            /// 8.
            /// </summary>
            [Group(2)] public InputText H;
            public InputHidden Key;
            protected override void OnLayout(FormLayout layout)
            {
                // Each layout call appends one body entry in call order, ahead of the fields the
                // layout did not place. Vertical and Gap set direction and gap, and Toolbar adds a
                // button-toolbar after A inside the group body.
                layout.AddGroup("分组").Vertical().Gap("md").Add(A).Toolbar(new Button());
                layout.Group("并排", B, C);
                FormLayoutTabs tabs = layout.AddTabs("tab");
                tabs.Add("第一页").Add(D);
                // The true argument renders as collapsable on the field set.
                layout.AddFieldSet("字段集", true).Add(E);
                // The expected types list two dividers at this point, followed by the unplaced
                // Rest field at index 6.
                layout.Divider().Add((Component)null);
            }
        }

        public class LayoutFormPage : PageController
        {
            public LayoutForm Form;
        }

        [Fact]
        public void FormLayoutPlacesGroupsTabsFieldSetsAndDividers()
        {
            JArray body = (JArray)Host.First<LayoutFormPage>()["body"];
            Assert.Equal(new[] { "group", "group", "tabs", "fieldSet", "divider", "divider", "input-text", "group", "group" }, body.Select(b => (string)b["type"]).ToArray());
            JObject group = (JObject)body[0];
            Assert.Equal("分组", (string)group["label"]);
            Assert.Equal("vertical", (string)group["direction"]);
            Assert.Equal("md", (string)group["gap"]);
            Assert.Equal("A", (string)group["body"][0]["name"]);
            Assert.Equal("button-toolbar", (string)group["body"][1]["type"]);
            Assert.Equal(new[] { "B", "C" }, body[1]["body"].Select(b => (string)b["name"]).ToArray());
            Assert.Equal("tab", (string)body[2]["name"]);
            Assert.Equal("第一页", (string)body[2]["tabs"][0]["title"]);
            Assert.Equal("D", (string)body[2]["tabs"][0]["body"][0]["name"]);
            Assert.Equal("字段集", (string)body[3]["title"]);
            Assert.True((bool)body[3]["collapsable"]);
            Assert.Equal("E", (string)body[3]["body"][0]["name"]);
            Assert.Equal("Rest", (string)body[6]["name"]);
            Assert.Equal("联系", (string)body[7]["label"]);
            Assert.Equal(new[] { "F", "G" }, body[7]["body"].Select(b => (string)b["name"]).ToArray());
            Assert.Equal(new[] { "H", "Key" }, body[8]["body"].Select(b => (string)b["name"]).ToArray());
        }

        public class GroupForm : FormController
        {
            /// <summary>
            /// Group(3) counts Phone, Mail and Check as its members. The hidden Key is skipped and
            /// rendered before the group, and After stays outside it. GroupWithToolbar wraps Check
            /// in a toolbar entry, which the test reads at body[2].buttons[0].
            /// </summary>
            [Group(3, "联系"), GroupIsVertical, GroupGap("sm"), GroupWithToolbar, GroupVisibleOn("${show}")]
            public InputText Phone;
            public InputHidden Key;
            public InputText Mail;
            public Button Check;
            public InputText After;
        }

        public class GroupFormPage : PageController
        {
            public GroupForm Form;
        }

        [Fact]
        public void GroupMarkerGathersTheNextItemsAndSkipsHiddenInputs()
        {
            JArray body = (JArray)Host.First<GroupFormPage>()["body"];
            Assert.Equal(new[] { "hidden", "group", "input-text" }, body.Select(b => (string)b["type"]).ToArray());
            JObject group = (JObject)body[1];
            Assert.Equal("联系", (string)group["label"]);
            Assert.Equal("vertical", (string)group["direction"]);
            Assert.Equal("sm", (string)group["gap"]);
            Assert.Equal("${show}", (string)group["visibleOn"]);
            Assert.Equal(new[] { "Phone", "Mail" }, group["body"].Take(2).Select(b => (string)b["name"]).ToArray());
            Assert.Equal("button", (string)group["body"][2]["buttons"][0]["type"]);
        }
    }
}
