/*
 * Checks how buttons render from marker attributes and from Exec. A button carries a single
 * action, and that action's fields sit on the button itself rather than under args. Body slots
 * follow field order: Save, Stay, Reload, Open, Submit, Reset, Group, Menu, Grouped, Flat and
 * Grid. Dropdown buttons show either a flat list or named groups.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace SynoLio.Amis.Tests
{
    public class ButtonTests
    {
        public class Tools : ButtonGroupController
        {
            public Button A;
            public Button B;
        }

        public class More : DropdownButtonController
        {
            public Button C;
        }

        public class ButtonPage : PageController
        {
            /// <summary>
            /// Both Primary and Danger are set here, and the test expects level "danger".
            /// </summary>
            [Text("保存"), Confirm("确定?"), Tooltip("提示"), Primary, Danger, Close]
            public Button Save;
            /// <summary>
            /// UnClose renders close false, and Link sets level "link".
            /// </summary>
            [UnClose, Link]
            public Button Stay;
            public Button Reload;
            public Button Open;
            public SubmitButton Submit;
            public ResetButton Reset;
            [Tiled]
            public Tools Group;
            public More Menu;
            public DropdownButton Grouped;
            public DropdownButton Flat;
            public CompTable Grid;
            protected override void OnInit()
            {
                Save.Exec(a => a.Ajax("/api/save", "ok"));
                // A reload with a query string renders as target "Grid?a=1".
                Reload.Exec(a => a.Reload(Grid, "a=1"));
                Open.Icon("fa fa-link").Tooltip("打开").Exec(a => a.GoUrl("/x"));
                // With a named group present, the test expects only the g1 entry in buttons, so
                // the button added to RootGroup does not appear beside it.
                Grouped.RootGroup.Add(new Button());
                // Divide places a divider between the two buttons of g1.
                Grouped.AddGroup("g1", "fa fa-a").Add(new Button()).Divide().Add(new Button());
                // With no named group, the root buttons render directly as two entries.
                Flat.RootGroup.Add(new Button(), new Button());
            }
        }

        [Fact]
        public void ButtonsRenderTheirOneActionAndTheirMarkers()
        {
            JArray body = (JArray)Host.Page<ButtonPage>()["body"];
            JObject save = (JObject)body[0];
            Assert.Equal("保存", (string)save["label"]);
            Assert.Equal("danger", (string)save["level"]);
            Assert.Equal("确定?", (string)save["confirmText"]);
            Assert.Equal("提示", (string)save["tooltip"]);
            Assert.True((bool)save["close"]);
            // Exec lifts the action type, api and messages onto the button itself and leaves no
            // args key.
            Assert.Equal("ajax", (string)save["actionType"]);
            Assert.Equal("/api/save", (string)save["api"]);
            Assert.Equal("ok", (string)save["messages"]["success"]);
            Assert.Null(save["args"]);
            Assert.False((bool)body[1]["close"]);
            Assert.Equal("link", (string)body[1]["level"]);
            Assert.Equal("Grid?a=1", (string)body[2]["target"]);
            Assert.Equal("打开", (string)body[3]["tooltip"]);
            Assert.Equal("fa fa-link", (string)body[3]["icon"]);
            Assert.Equal("/x", (string)body[3]["url"]);
            // SubmitButton gets the label "提交" without a Text attribute.
            Assert.Equal("提交", (string)body[4]["label"]);
            Assert.Equal("submit", (string)body[4]["type"]);
            Assert.Equal("reset", (string)body[5]["type"]);
            Assert.Equal("button-group", (string)body[6]["type"]);
            Assert.True((bool)body[6]["tiled"]);
            Assert.Equal(2, ((JArray)body[6]["buttons"]).Count);
            Assert.Equal("dropdown-button", (string)body[7]["type"]);
            Assert.Equal("button", (string)body[7]["buttons"][0]["type"]);
            JArray groups = (JArray)body[8]["buttons"];
            Assert.Single(groups);
            Assert.Equal("g1", (string)groups[0]["label"]);
            Assert.Equal(new[] { "button", "divider", "button" }, groups[0]["children"].Select(c => (string)c["type"]).ToArray());
            Assert.Equal(2, ((JArray)body[9]["buttons"]).Count);
        }

        public class ExecPage : PageController
        {
            public Button Close;
            public Button Cancel;
            public Button Prev;
            public Button Next;
            public Button Link;
            public Button Submit;
            public Button Confirm;
            public Button First;
            protected override void OnInit()
            {
                Close.Exec(a => a.Close());
                Cancel.Exec(a => a.Cancel());
                Prev.Exec(a => a.Prev());
                Next.Exec(a => a.Next());
                Link.Exec(a => a.GoLink("/l"));
                Submit.Exec(a => a.Submit("/api/s"));
                Confirm.Exec(a => a.Confirm());
                // Two actions are queued here, but only the first, close, is rendered.
                First.Exec(a => { a.Close(); a.Cancel(); });
            }
        }

        [Fact]
        public void ExecKeepsOnlyTheFirstActionAndLiftsItsArgs()
        {
            JArray body = (JArray)Host.Page<ExecPage>()["body"];
            Assert.Equal(new[] { "close", "cancel", "prev", "next", "link", "submit", "confirm", "close" },
                body.Select(b => (string)b["actionType"]).ToArray());
            // The GoLink argument is lifted to a "link" property, and the Submit argument to
            // "api".
            Assert.Equal("/l", (string)body[4]["link"]);
            Assert.Equal("/api/s", (string)body[5]["api"]);
        }
    }
}
