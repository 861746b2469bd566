/*
 * Checks the script-building helpers. ScriptValue operators and Prop compose expression strings.
 * State and input fields reach event actions as ${...} references. BasicAction, ScriptAction and
 * their kin fill in and join arguments. JsUtil and JqUtil build JavaScript and jQuery snippets as
 * strings.
 */
using Xunit;

namespace SynoLio.Amis.Tests
{
    public class ScriptTests
    {
        [Fact]
        public void ScriptValuesCompareAndJoinAsScriptLiterals()
        {
            ScriptValue a = new ScriptValue("${a}");
            // Comparisons put both sides in parentheses. A number stays bare, a string is quoted,
            // and null and bools are written as script literals.
            Assert.Equal("(${a})==(5)", (a == 5).Script);
            Assert.Equal("(${a})==(\"x\")", (a == "x").Script);
            Assert.Equal("(${a})!=(null)", (a != null).Script);
            Assert.Equal("(${a})!=(true)", (a != true).Script);
            Assert.Equal("(${a})==(${b})", (a == new ScriptValue("${b}")).Script);
            // Addition joins the two sides with "+" and adds no parentheses.
            Assert.Equal("${a}+${b}", (a + new ScriptValue("${b}")).Script);
            Assert.Equal("${a}+1", (a + 1).Script);
            // The cast to GenericScriptValue lets a string on the left join as a quoted literal.
            Assert.Equal("\"p\"+${a}", ("p" + (GenericScriptValue)a).Script);
            // Prop goes inside the braces of a ${...} value and is appended with a dot otherwise.
            // A component argument indexes by its CompName instead.
            Assert.Equal("${a.b}", a.Prop("b").Script);
            Assert.Equal("x.b", new ScriptValue("x").Prop("b").Script);
            Assert.Equal("${myResult.id}", new AjaxResult().Prop("id").Script);
            Assert.Equal("${a[n]}", a.Prop(new QText { CompName = "n" }).Script);
            Assert.Equal("row[n]", new ScriptValue("row").Prop(new QText { CompName = "n" }).Script);
            Assert.Equal("${GETRENDERERDATA('t','value')}", new GETRENDERERDATA(new QText { CompName = "t" }, "value").Script);
            Assert.Equal("root", (string)new RootVar());
        }

        public class ScriptPage : PageController
        {
            /// <summary>
            /// The leading underscore is dropped, so the data key is "count". Map("nick") renames
            /// the input's client value, which gives "${count}+${nick}". Go is body[1] because the
            /// input comes first and state is not in body.
            /// </summary>
            public StateNum _count;
            [Map("nick")]
            public InputText Name;
            public Button Go;
            protected override void OnInit()
            {
                Go.OnClick(e => e.SetGlobalValue("total", _count.ScriptValue + Name.ClientValue));
            }
        }

        [Fact]
        public void StateAndInputValuesReachActionsAsScripts()
        {
            Newtonsoft.Json.Linq.JObject page = Host.Page<ScriptPage>();
            Assert.True(((Newtonsoft.Json.Linq.JObject)page["data"]).ContainsKey("count"));
            Assert.Equal("${count}+${nick}", (string)page["body"][1]["onEvent"]["click"]["actions"][0]["args"]["value"]);
        }

        [Fact]
        public void ScriptActionsFillTheirArguments()
        {
            // The arguments encode in order as: number, quoted string, null, a raw var name,
            // getQText() for AutoVar<QText>, and root.
            Assert.Equal("f(1,\"a\",null,v,getQText(),root)",
                new BasicAction("f", 1, "a", null, new ScriptVar("v"), new AutoVar<QText>(), new RootVar()).Script);
            Assert.Equal("g(2,\"x\",${a})", new ScriptAction("g({0},{1},{2})", 2, "x", new ScriptValue("${a}")).Script);
            Assert.Equal("h()", new ScriptAction("h()").Script);
            // Adding two actions joins their scripts with CRLF.
            Assert.Equal("f()\r\nh()", (new BasicAction("f") + new ScriptAction("h()")).Script);
            // With a null first argument, only the inner action's script remains.
            Assert.Equal("h()", new PackedScriptAction(null, new ScriptAction("h()")).Script);
            Assert.Equal("1+2", new ScriptExpr("{0}+{1}", 1, 2).Expr);
        }

        [Fact]
        public void JsAndJqHelpersBuildTheirScripts()
        {
            // The string is quoted, and its quote and newline are backslash-escaped.
            Assert.Equal("\"a\\\"b\\n\"", JsUtil.EncodeString("a\"b\n"));
            Assert.Equal("ab", JsUtil.Clear("a'b"));
            Assert.Equal("true", JsUtil.VarToJsBool(1));
            Assert.Equal("\"\"", JsUtil.VarToJsonValue(null));
            Assert.Equal("${a}", JsUtil.VarToJsonValue(new ScriptValue("${a}")));
            Assert.Equal("\"\\u003cb\\u003e\"", JsUtil.VarToJsonValue("<b>"));
            Assert.Equal("<script language=javascript>f(1)</script>", JsUtil.Show("f({0})", 1));
            Assert.Contains("top.name != 'main'", JsUtil.GetLoader("/x", "main"));
            Assert.Equal("$('#a').val('v');", JsUtil.UpdateValueById("a", "v"));
            // Each character of "10" sets one list item by index: '1' checks item 0 and '0'
            // unchecks item 1.
            Assert.Equal("$('#a_List_0').prop('checked',true);$('#a_List_1').prop('checked',false);", JsUtil.UpdateCheckBoxListValueById("a", "10"));
            Assert.Equal("$('#a').hide()", JqUtil.Visible("a", false));
            Assert.Equal("$('#a').val('x');", JqUtil.Val("a", "x"));
            Assert.Equal("$('#a').html(\"\");", JqUtil.Html("a", null));
            Assert.Equal("$('#a').attr('readonly',true);", JqUtil.Readonly("a", true));
            Assert.Equal("$('#a input').attr('disabled',true);", JqUtil.DisabledInput("a", true));
            Assert.Equal("ISGetObject('w').SetValue(\"abc\"); ", JsUtil.UpdateWebComboValueById("w", "abc", 0));
            // "Bob@7" splits at "@": the cell text is Bob and the hidden Row_Name input gets 7.
            string grid = JsUtil.GetReturnValueOfGrid("g", null, new[] { "Name" }, new object[] { "Bob@7" });
            Assert.Contains("cell.innerText=\"Bob\";", grid);
            Assert.Contains("grid.AddInput('Row_Name',\"7\");", grid);
            Assert.Contains("element.value='O\\u0027Brien';", JsUtil.GetReturnValueOfGrid("g", "O'Brien", new string[0], new object[0]));
            Assert.Contains("alert('can\\u0027t\\nx',", JsUtil.GetRowInputErrorJs("g", "can't\nx"));
            Assert.Equal("$('#a').prop('checked',true);", JqUtil.Checked("a", true));
        }
    }
}
