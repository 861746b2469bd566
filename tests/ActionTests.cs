/*
 * Checks that each call on the click event builder appends one action, in call order, and checks
 * how each action's target and arguments are shaped. The page body holds Form, Name, Go and Kind
 * in field order, while the StateNum Count takes no body slot, so Name is body[1] and Go is
 * body[2]. A SetValue on Count targets the page itself rather than a component.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace SynoLio.Amis.Tests
{
    public class ActionTests
    {
        public class ProfileForm : FormController
        {
            public InputText Name;
        }

        public class EventPage : PageController
        {
            public StateNum Count;
            public ProfileForm Form;
            public InputText Name;
            public Button Go;
            public InputSelect Kind;
            protected override void OnInit()
            {
                Go.OnClick(e =>
                {
                    // OpenLoading and CloseLoading both render as setValue actions, so they count
                    // in the setValue runs at the start and end of the expected list; this first
                    // one carries isLoading true.
                    e.OpenLoading();
                    // From the same result, a form receives the whole "${myResult}" while a single
                    // field receives its own member, "${myResult.Name}".
                    e.SetValueFromResult(Form);
                    e.SetValueFromResult(Name);
                    e.SetValue(Name, Count);
                    e.SetValue(Name, Form.Name);
                    e.SetValue(Name, new JValue("x"));
                    e.SetValue(Count, 3);
                    // The path gains a "global." prefix, giving "global.user.name".
                    e.SetGlobalValue("user.name", Name.ClientValue);
                    e.Ajax(new Api("/api/save").Post(), new FeedBack("ok", "done"));
                    // The string overload puts its success and failure texts under args.messages.
                    e.Ajax("/api/go", "成功", "失败");
                    // Stores the response under outputVar "myResult", the variable that the
                    // SetValueFromResult actions above read.
                    e.AjaxWithResult("/api/get");
                    e.ToastInfo("i");
                    e.ToastSuccess("s");
                    e.Alert("t", "m");
                    e.Reload(Kind, new JObject { ["a"] = 1 });
                    // Weight applies to this Show only: the next Hidden keeps the expression but
                    // has no weight, and Expression(null) clears the expression for Disabled.
                    e.Expression("${a}").Weight(2).Show(Name);
                    e.Hidden(Name);
                    e.Expression(null).Disabled(Name);
                    e.Enabled(Name);
                    e.Static(Name);
                    e.Clear(Name);
                    e.Reset(Form);
                    e.Validate(Form);
                    e.Focus(Name);
                    e.Submit(Form);
                    e.GoUrl("/next");
                    e.GoLink("/link");
                    e.Custom("doIt()");
                    // With no title given, the dialog title defaults to "系统提示".
                    e.ConfirmDialog("确定?");
                    e.CloseLoading();
                    // The renderer lookup becomes an expression string inside the value object.
                    e.SetValue(Count, new GETRENDERERDATA(Name, "value"));
                    // A null value is kept as a JSON null rather than dropped.
                    e.SetValue(Count, (object)null);
                });
                Name.OnChange(e => e.Submit("/api/change"));
            }
        }

        [Fact]
        public void EventActionsRenderInCallOrder()
        {
            JObject page = Host.Page<EventPage>();
            JArray acts = (JArray)page["body"][2]["onEvent"]["click"]["actions"];
            Assert.Equal(new[] { "setValue", "setValue", "setValue", "setValue", "setValue", "setValue", "setValue", "setValue",
                "ajax", "ajax", "ajax", "toast", "toast", "alert", "reload", "show", "hidden", "disabled", "enabled", "static",
                "clear", "reset", "validate", "focus", "submit", "url", "link", "custom", "confirmDialog", "setValue", "setValue", "setValue" },
                acts.Select(a => (string)a["actionType"]).ToArray());
            Assert.True((bool)acts[0]["args"]["value"]["isLoading"]);
            Assert.Equal("${myResult}", (string)acts[1]["args"]["value"]);
            Assert.Equal("${myResult.Name}", (string)acts[2]["args"]["value"]);
            Assert.Equal("Name", (string)acts[2]["componentId"]);
            Assert.Equal("${Count}", (string)acts[3]["args"]["value"]);
            Assert.Equal("${Name}", (string)acts[4]["args"]["value"]);
            Assert.Equal("x", (string)acts[5]["args"]["value"]);
            Assert.Equal("page", (string)acts[6]["componentId"]);
            Assert.Equal(3, (int)acts[6]["args"]["value"]["Count"]);
            Assert.Equal("global.user.name", (string)acts[7]["args"]["path"]);
            Assert.Equal("post:/api/save", (string)acts[8]["api"]);
            Assert.Equal("done", (string)acts[8]["args"]["feedback"]["body"]);
            Assert.Equal("失败", (string)acts[9]["args"]["messages"]["failed"]);
            Assert.Equal("myResult", (string)acts[10]["outputVar"]);
            Assert.Equal("Kind", (string)acts[14]["componentId"]);
            Assert.Equal(1, (int)acts[14]["data"]["a"]);
            Assert.Equal("${a}", (string)acts[15]["expression"]);
            Assert.Equal(2, (int)acts[15]["weight"]);
            Assert.Equal("${a}", (string)acts[16]["expression"]);
            Assert.Null(acts[16]["weight"]);
            Assert.Null(acts[17]["expression"]);
            Assert.Equal("Form", (string)acts[21]["componentId"]);
            Assert.Equal("/next", (string)acts[25]["args"]["url"]);
            Assert.Equal("系统提示", (string)acts[28]["dialog"]["title"]);
            Assert.Equal("${GETRENDERERDATA('Name','value')}", (string)acts[30]["args"]["value"]["Count"]);
            Assert.Equal(JTokenType.Null, acts[31]["args"]["value"]["Count"].Type);
            Assert.Equal("/api/change", (string)page["body"][1]["onEvent"]["change"]["actions"][0]["api"]);
        }
    }
}
