/*
 * Checks the input field classes: their JSON types and default props, option binding, DefaultUI
 * overrides, per-widget settings, and inputs built from a template class. Each page declares its
 * inputs as fields and configures them in OnInit, and the tests read the body array by field
 * order. Row is the template class for the Kvs, Array and Table inputs. The tree test swaps
 * AmisGlobal.DefaultUI for TreeUI and restores it in finally; a page rendered with it in place
 * picks up the changed defaults.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace SynoLio.Amis.Tests
{
    public class InputTests
    {
        /// <summary>
        /// Title on the template class becomes addButtonText on the kvs input.
        /// </summary>
        [Title("添加")]
        public class Row : Controller
        {
            /// <summary>
            /// The kvs input uses this field as its key item, with the name left off, and turns
            /// Amount into its value items; the array input keeps both names.
            /// </summary>
            public InputText keyItem;
            public InputNumber Amount;
        }

        public class AllInputsPage : PageController
        {
            public InputText Text;
            public InputTextArea Area;
            public InputPassword Password;
            public InputEditor Editor;
            public InputRichText Rich;
            public InputTextSug Sug;
            public InputSelect Select;
            public InputRadios Radios;
            public InputCheckBoxes Boxes;
            public InputButtonSelect Buttons;
            public InputTag Tag;
            public InputChain Chain;
            public InputListSelect List;
            public InputTree Tree;
            public InputTreeSelect TreeSelect;
            public InputNestedSelect Nested;
            public InputDate Date;
            public InputDateTime DateTime;
            public InputTime Time;
            public InputMonth Month;
            public InputYearMonth YearMonth;
            public InputDateRange DateRange;
            public InputSwitch Switch;
            public InputCheck Check;
            public InputNumber Number;
            public InputRating Rating;
            public InputTransfer Transfer;
            public InputFile File;
            public InputImage Image;
            public InputExcel Excel;
            public InputMatrix Matrix;
            public InputKv Kv;
            public InputKvs<Row> Kvs;
            public InputArray<Row> Array;
            public InputTable<Row> Table;
            public InputSearchBox SearchBox;
            public InputHidden Hidden;
            public InputMultiSelect Multi;
            public InputColor Color;
            public InputCity City;
            public InputRange Range;
            public InputUrl Url;
            public InputEmail Email;
        }

        [Fact]
        public void EachInputRendersItsType()
        {
            JArray body = (JArray)Host.Page<AllInputsPage>()["body"];
            // The list lines up one to one with the fields, and several classes share a type. The
            // suggest input renders input-text, InputYearMonth renders input-month just like
            // InputMonth, and the multi-select renders select.
            Assert.Equal(new[] { "input-text", "textarea", "input-password", "editor", "input-rich-text", "input-text", "select", "radios",
                "checkboxes", "button-group-select", "input-tag", "chained-select", "list-select", "input-tree", "tree-select", "nested-select",
                "input-date", "input-datetime", "input-time", "input-month", "input-month", "input-date-range", "switch", "checkbox",
                "input-number", "input-rating", "transfer", "input-file", "input-image", "input-excel", "matrix-checkboxes", "input-kv",
                "input-kvs", "input-array", "input-table", "search-box", "hidden", "select", "input-color", "input-city", "input-range",
                "input-url", "input-email" }, body.Select(b => (string)b["type"]).ToArray());
            Assert.All(body, b => Assert.NotNull((string)b["name"]));
            // Index 2 is the password input, 25 the rating with a default count of five, 27 the
            // file input with jsonValues false, and 16 to 20 the date family with its default
            // formats, where the year-month input uses inputFormat.
            Assert.Equal("new-password", (string)body[2]["nativeAutoComplete"]);
            Assert.Equal(5, (int)body[25]["count"]);
            Assert.False((bool)body[27]["jsonValues"]);
            Assert.Equal("YYYY-MM-DD", (string)body[16]["valueFormat"]);
            Assert.Equal("YYYY-MM-DD HH:mm", (string)body[17]["valueFormat"]);
            Assert.Equal("HH:mm", (string)body[18]["valueFormat"]);
            Assert.Equal("YYYY-MM", (string)body[20]["inputFormat"]);
        }

        public class SelectPage : PageController
        {
            /// <summary>
            /// The marker renders selectFirst true; Level calls SelectFirst(false) and the test
            /// expects the key to be left out, not set to false.
            /// </summary>
            [SelectFirst]
            public InputSelect Kind;
            public InputSelect Level;
            public InputText Label;
            public InputTextSug Sug;
            public InputMultiSelect Multi;
            protected override void OnInit()
            {
                // The string is split on ';' and each part on '=', giving value then label. So
                // "1=一;2=二;3" yields the values 1, 2 and 3, and the last label falls back to the
                // value 3.
                Kind.Bind("1=一;2=二;3");
                // Listed values get disabled true and the others get no key, which reads as true,
                // null, true.
                Kind.DisabledOptions("1;3");
                // AutoFill maps the target's name, Label, to the expression ${label}.
                Kind.AutoFill(Label, "label");
                // Because the test passes the base address /app, the image path and SourceApi both
                // come out prefixed, as /app/img/h.png and /app/api/levels.
                Level.Bind(new List<ListItem> { new ListItem("高", "h") { Image = "/img/h.png" } });
                Level.SelectFirst(false);
                Level.SourceApi = "/api/levels";
                // Plain strings render as bare string options rather than as objects.
                Sug.Bind("a", "b");
                // The first argument names the groups, and each later argument fills one group's
                // children in order, so the second group holds the two options 2 and 3.
                Multi.Bind("甲;乙", "1=一", "2=二;3=三");
            }
        }

        [Fact]
        public void SelectFamilyBindsOptionsDisablesThemAndFills()
        {
            // Passing a base address sets AmisGlobal.BaseUrl only for this render, which produces
            // the /app prefixes asserted below.
            JArray body = (JArray)Host.Page<SelectPage>("/app")["body"];
            JArray options = (JArray)body[0]["options"];
            Assert.Equal(new[] { "1", "2", "3" }, options.Select(o => (string)o["value"]).ToArray());
            Assert.Equal(new[] { "一", "二", "3" }, options.Select(o => (string)o["label"]).ToArray());
            Assert.Equal(new bool?[] { true, null, true }, options.Select(o => (bool?)o["disabled"]).ToArray());
            Assert.True((bool)body[0]["selectFirst"]);
            Assert.Equal("${label}", (string)body[0]["autoFill"]["Label"]);
            Assert.Null(body[1]["selectFirst"]);
            Assert.Equal("/app/img/h.png", (string)body[1]["options"][0]["image"]);
            Assert.Equal("/app/api/levels", (string)body[1]["source"]);
            Assert.Equal(new[] { "a", "b" }, body[3]["options"].Select(o => (string)o).ToArray());
            JArray groups = (JArray)body[4]["options"];
            Assert.Equal("乙", (string)groups[1]["label"]);
            Assert.Equal("三", (string)groups[1]["children"][1]["label"]);
            Assert.True((bool)body[4]["multiple"]);
        }

        public class TreeUI : DefaultUI
        {
            /// <summary>
            /// With the default UI, the levelled tree renders initiallyOpen false and no
            /// joinValues. Under these overrides the test expects initiallyOpen gone, joinValues
            /// false and the date valueFormat X.
            /// </summary>
            public override bool InputTree_InitiallyOpen { get; set; } = true;
            public override bool InputTree_JoinValues { get; set; } = false;
            public override string InputDate_ValueFormat { get; set; } = "X";
        }

        public class TreePage : PageController
        {
            /// <summary>
            /// UnfoldedLevel(3) is written out as unfoldedLevel, while -1 on Open leaves both
            /// unfoldedLevel and initiallyOpen out.
            /// </summary>
            [UnfoldedLevel(3)]
            public InputTree Tree;
            [UnfoldedLevel(-1)]
            public InputTree Open;
            public InputDate Date;
            protected override void OnInit()
            {
                Tree.Bind(new List<TreeItem> { new TreeItem { Label = "根", Value = "r", Children = new List<TreeItem> { new TreeItem { Label = "叶", Value = "l" } } } });
                // UseToolbar adds a toolbar, whose first entry the test reads by its label.
                Tree.UseToolbar();
            }
        }

        [Fact]
        public void TreeTakesDefaultsFromDefaultUIAndRendersLevelsAndToolbar()
        {
            JArray body = (JArray)Host.Page<TreePage>()["body"];
            JObject tree = (JObject)body[0];
            Assert.Equal("叶", (string)tree["options"][0]["children"][0]["label"]);
            Assert.Equal(3, (int)tree["unfoldedLevel"]);
            Assert.False((bool)tree["initiallyOpen"]);
            // cascade and withChildren come out true even though the page never sets them.
            Assert.True((bool)tree["cascade"]);
            Assert.True((bool)tree["withChildren"]);
            Assert.Null(tree["joinValues"]);
            Assert.Equal("开", (string)tree["toolbar"][0]["label"]);
            Assert.Null(body[1]["unfoldedLevel"]);
            Assert.Null(body[1]["initiallyOpen"]);

            AmisGlobal.DefaultUI = new TreeUI();
            try
            {
                body = (JArray)Host.Page<TreePage>()["body"];
            }
            finally
            {
                // The restore sits in finally so that later pages render with a fresh DefaultUI
                // even if the render throws. The assertions can run after it because body already
                // holds the parsed JSON.
                AmisGlobal.DefaultUI = new DefaultUI();
            }
            Assert.Null(body[0]["initiallyOpen"]);
            Assert.False((bool)body[0]["joinValues"]);
            Assert.Equal("X", (string)body[2]["valueFormat"]);
        }

        public class WidgetPage : PageController
        {
            /// <summary>
            /// Two Text values become onText and offText on a switch; on the checkbox below, a
            /// single Text becomes option.
            /// </summary>
            [Text("开", "关")]
            public InputSwitch Switch;
            /// <summary>
            /// The Icon values render as icon objects under onText and offText instead of as
            /// strings.
            /// </summary>
            [Icon("fa fa-on", "fa fa-off")]
            public InputSwitch IconSwitch;
            [Text("同意")]
            public InputCheck Agree;
            public InputNumber Number;
            public InputRating Rating;
            public InputTransfer Transfer;
            public InputFile File;
            public InputMatrix Matrix;
            public InputEditor Editor;
            protected override void OnInit()
            {
                Editor.Language = "sql";
                Editor.AllowFullscreen = false;
                // TrueValue and FalseValue come out as the numbers 1 and 0.
                Switch.TrueValue = 1;
                Switch.FalseValue = 0;
                Number.Step = 0.5;
                Rating.Count = 10;
                Rating.Half = true;
                // The transfer also renders selectMode list, which is not set here.
                Transfer.SourceApi = "/api/src";
                Transfer.ResultSearchable = true;
                File.Receiver = "/api/upload";
                // The test expects no jsonValues key after this is set to true, while the default
                // file input writes jsonValues false.
                File.JsonValues = true;
                // The first argument becomes rowLabel, the second splits into two rows and the
                // third into three columns, so columns[2] is Z.
                Matrix.SetGrid("行", "A;B", "X;Y;Z");
            }
        }

        [Fact]
        public void WidgetInputsRenderTheirOwnProps()
        {
            JArray body = (JArray)Host.Page<WidgetPage>()["body"];
            Assert.Equal("开", (string)body[0]["onText"]);
            Assert.Equal("关", (string)body[0]["offText"]);
            Assert.Equal(1, (int)body[0]["trueValue"]);
            Assert.Equal(0, (int)body[0]["falseValue"]);
            Assert.Equal("fa fa-on", (string)body[1]["onText"]["icon"]);
            Assert.Equal("icon", (string)body[1]["offText"]["type"]);
            Assert.Equal("同意", (string)body[2]["option"]);
            Assert.Equal(0.5, (double)body[3]["step"]);
            Assert.Equal(10, (int)body[4]["count"]);
            Assert.True((bool)body[4]["half"]);
            Assert.Equal("/api/src", (string)body[5]["source"]);
            Assert.True((bool)body[5]["resultSearchable"]);
            Assert.Equal("list", (string)body[5]["selectMode"]);
            Assert.Equal("/api/upload", (string)body[6]["receiver"]);
            Assert.Null(body[6]["jsonValues"]);
            Assert.Equal("行", (string)body[7]["rowLabel"]);
            Assert.Equal(2, ((JArray)body[7]["rows"]).Count);
            Assert.Equal("Z", (string)body[7]["columns"][2]["label"]);
            Assert.Equal("sql", (string)body[8]["language"]);
            Assert.False((bool)body[8]["allowFullscreen"]);
        }

        public class TemplatePage : PageController
        {
            public InputKvs<Row> Kvs;
            public InputArray<Row> Array;
            public InputTable<Row> Table;
            /// <summary>
            /// The placeholder lands on the inner input at body[1] of the input group rather than
            /// on the group. That inner input keeps the field name Search and has label false.
            /// </summary>
            [Placeholder("搜索")]
            public InputSearchGroup Search;
            protected override void OnInit()
            {
                Table.Addable = true;
                Table.NeedConfirm = false;
            }
        }

        [Fact]
        public void TemplateInputsBuildTheirItemsFromTheTemplateClass()
        {
            JArray body = (JArray)Host.Page<TemplatePage>()["body"];
            JObject kvs = (JObject)body[0];
            Assert.Equal("input-text", (string)kvs["keyItem"]["type"]);
            Assert.Null(kvs["keyItem"]["name"]);
            Assert.Equal("添加", (string)kvs["addButtonText"]);
            Assert.Equal(new[] { "Amount" }, kvs["valueItems"].Select(v => (string)v["name"]).ToArray());
            Assert.Equal(new[] { "keyItem", "Amount" }, body[1]["items"].Select(v => (string)v["name"]).ToArray());
            Assert.Equal(2, ((JArray)body[2]["columns"]).Count);
            Assert.True((bool)body[2]["addable"]);
            Assert.False((bool)body[2]["needConfirm"]);
            JObject search = (JObject)body[3];
            Assert.Equal("input-group", (string)search["type"]);
            Assert.Null(search["placeholder"]);
            Assert.Equal("Search", (string)search["body"][1]["name"]);
            Assert.Equal("搜索", (string)search["body"][1]["placeholder"]);
            Assert.False((bool)search["body"][1]["label"]);
        }
    }
}
