/*
 * Checks four data components: a crud table whose columns come from a separate controller, a
 * picker that takes its schema from a dialog, a chart and a service. The table test shows that
 * each select-style event action targets the table by its name, which is also rendered as its id.
 * The picker test renders under base "/app" and expects the dialog's source url to carry that
 * prefix, as Rewrite does for rooted urls.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace SynoLio.Amis.Tests
{
    public class DataTests
    {
        /// <summary>
        /// The test expects columns in field order; each OutputField renders with no type, its
        /// field name as name and its Desc text as label.
        /// </summary>
        public class UserColumns : Controller
        {
            [Desc("姓名")]
            public OutputField Name;
            [Desc("邮箱")]
            public OutputField Mail;
            protected override void OnInit()
            {
                // Set in OnInit and seen in the rendered column as sortable true.
                Name.Sortable = true;
            }
        }

        public class TablePage : PageController
        {
            public CompTable Users;
            public Button Pick;
            protected override void OnInit()
            {
                Users.Api = new Api("/api/users");
                Users.SetColumns<UserColumns>();
                Pick.OnClick(e =>
                {
                    // Select and SelectCondition both render actionType "select", one with
                    // args.selected and the other with args.condition.
                    e.Select(Users, "data.id == 1");
                    e.SelectCondition(Users, "data.age > 18");
                    e.SelectAll(Users);
                    e.ClearAll(Users);
                    e.InitDrag(Users);
                    e.Reload(Users);
                });
            }
        }

        [Fact]
        public void TableRendersColumnsApiAndTableActions()
        {
            JArray body = (JArray)Host.Page<TablePage>()["body"];
            JObject table = (JObject)body[0];
            Assert.Equal("crud", (string)table["type"]);
            Assert.Equal("Users", (string)table["name"]);
            Assert.Equal("Users", (string)table["id"]);
            Assert.Equal("/api/users", (string)table["api"]);
            // A table on a page renders no mode, unlike the picker schema below, whose mode is
            // "table".
            Assert.Null(table["mode"]);
            JArray columns = (JArray)table["columns"];
            Assert.Equal(new[] { "Name", "Mail" }, columns.Select(c => (string)c["name"]).ToArray());
            Assert.Equal("姓名", (string)columns[0]["label"]);
            Assert.True((bool)columns[0]["sortable"]);
            Assert.Null(columns[0]["type"]);
            JArray acts = (JArray)body[1]["onEvent"]["click"]["actions"];
            Assert.Equal(new[] { "select", "select", "selectAll", "clearAll", "initDrag", "reload" }, acts.Select(a => (string)a["actionType"]).ToArray());
            Assert.Equal("data.id == 1", (string)acts[0]["args"]["selected"]);
            Assert.Equal("data.age > 18", (string)acts[1]["args"]["condition"]);
            Assert.All(acts, a => Assert.Equal("Users", (string)a["componentId"]));
        }

        public class SearchForm : FormController
        {
            public InputText Keyword;
        }

        /// <summary>
        /// The dialog's Size becomes the picker's "size".
        /// </summary>
        [Size("lg")]
        public class UserPicker : PickerDialogController
        {
            public SearchForm Search;
            public CompTable Table;
            protected override void OnInit()
            {
                ValueField = "id";
                LabelField = "name";
                // Rendered as "/app/api/pick" when the page renders under "/app".
                SourceApi = "/api/pick";
                JoinValues = true;
                // These columns become the picker schema's columns, and the Search form becomes
                // its headerToolbar.
                Table.SetColumns<UserColumns>();
            }
        }

        public class PickerPage : PageController
        {
            public InputPicker Owner;
            protected override void OnInit()
            {
                // The picker copies the value, label and join settings and the source from the
                // dialog, and builds pickerSchema from the dialog's table and form.
                Owner.BindDialog(new UserPicker());
            }
        }

        [Fact]
        public void PickerTakesItsSchemaFromTheDialogTableAndHeaderForm()
        {
            JObject picker = (JObject)Host.Page<PickerPage>("/app")["body"][0];
            Assert.Equal("picker", (string)picker["type"]);
            Assert.Equal("id", (string)picker["valueField"]);
            Assert.Equal("name", (string)picker["labelField"]);
            Assert.True((bool)picker["joinValues"]);
            Assert.Equal("/app/api/pick", (string)picker["source"]);
            Assert.Equal("lg", (string)picker["size"]);
            JObject schema = (JObject)picker["pickerSchema"];
            Assert.Equal("table", (string)schema["mode"]);
            Assert.Null(schema["type"]);
            Assert.Equal(2, ((JArray)schema["columns"]).Count);
            Assert.Equal("form", (string)schema["headerToolbar"]["type"]);
            Assert.Equal("Keyword", (string)schema["headerToolbar"]["body"][0]["name"]);
        }

        public class ChartPage : PageController
        {
            public CompChart Sales;
            public Button Tip;
            protected override void OnInit()
            {
                Sales.Api = new Api("/api/sales");
                Sales.Config = new JObject { ["xAxis"] = new JObject { ["type"] = "category" } };
                // Takes arguments 0 and 2. The test checks dataIndex 2, and checks that
                // componentId equals the chart's rendered id rather than a fixed name.
                Tip.OnClick(e => e.ShowTip(Sales, 0, 2));
            }
        }

        [Fact]
        public void ChartRendersConfigAndShowTipTargetsIt()
        {
            JArray body = (JArray)Host.Page<ChartPage>()["body"];
            Assert.Equal("chart", (string)body[0]["type"]);
            Assert.Equal("/api/sales", (string)body[0]["api"]);
            Assert.Equal("category", (string)body[0]["config"]["xAxis"]["type"]);
            JObject tip = (JObject)body[1]["onEvent"]["click"]["actions"][0];
            Assert.Equal("showTip", (string)tip["actionType"]);
            Assert.Equal((string)body[0]["id"], (string)tip["componentId"]);
            Assert.Equal(2, (int)tip["args"]["dataIndex"]);
        }

        /// <summary>
        /// DefaultRenderName makes the service render name "Info", and its field becomes the first
        /// body item.
        /// </summary>
        public class Detail : ServiceController
        {
            public OutputText Name;
        }

        public class ServicePage : PageController
        {
            public Detail Info;
            public Button Rebuild;
            protected override void OnInit()
            {
                Info.Api = new Api("/api/detail");
                Info.SchemaApi = new Api("/api/schema");
                // "form" becomes args.schemaType on a rebuild action aimed at Info.
                Rebuild.OnClick(e => e.Rebuild(Info, "form"));
            }
        }

        [Fact]
        public void ServiceRendersItsApisFieldsAndRebuild()
        {
            JArray body = (JArray)Host.Page<ServicePage>()["body"];
            Assert.Equal("service", (string)body[0]["type"]);
            Assert.Equal("Info", (string)body[0]["name"]);
            Assert.Equal("/api/detail", (string)body[0]["api"]);
            Assert.Equal("/api/schema", (string)body[0]["schemaApi"]);
            Assert.Equal("Name", (string)body[0]["body"][0]["name"]);
            JObject rebuild = (JObject)body[1]["onEvent"]["click"]["actions"][0];
            Assert.Equal("rebuild", (string)rebuild["actionType"]);
            Assert.Equal("Info", (string)rebuild["componentId"]);
            Assert.Equal("form", (string)rebuild["args"]["schemaType"]);
        }
    }
}
