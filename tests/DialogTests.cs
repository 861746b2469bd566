/*
 * Checks that dialog, drawer and confirm actions wired onto page buttons come out in the page JSON
 * that Host reads back. The nested controller classes carry class markers such as Size and
 * NextCondition. DialogPage attaches them through Exec and OnClick in its OnInit. The first test
 * indexes the page body by field order and the click actions by call order, so reordering either
 * shifts the positions it asserts. The Esc test changes AmisGlobal.CloseOnEsc and puts it back in
 * finally, because that global outlives the test.
 */
using Newtonsoft.Json.Linq;
using Xunit;

namespace SynoLio.Amis.Tests
{
    public class DialogTests
    {
        /// <summary>
        /// The size marker on the form class ends up on the wrapping dialog, and the test expects
        /// no size key on the form body.
        /// </summary>
        [Size("lg")]
        public class EditForm : FormController
        {
            public InputText Name;
            /// <summary>
            /// An Action-marked button is moved out of the form into the dialog's actions array, so
            /// the form body itself carries no actions.
            /// </summary>
            [Action]
            public SubmitButton Save;
        }

        /// <summary>
        /// Bare NextCondition renders as true, while the string form on EmptyDialog renders its
        /// expression instead.
        /// </summary>
        [NextCondition]
        public class WizardDialog : DialogController
        {
            public QText Step;
            [Action]
            public Button Ok;
        }

        [NextCondition("${ok}")]
        public class EmptyDialog : DialogController
        {
            /// <summary>
            /// UseEmptyActions leaves the dialog with an empty actions array rather than a missing
            /// key; the test checks this with Assert.Empty.
            /// </summary>
            protected override void OnInit()
            {
                UseEmptyActions();
            }
        }

        public class DialogPage : PageController
        {
            public Button EditOpen;
            public Button WizardOpen;
            public Button DrawerOpen;
            public Button Events;
            protected override void OnInit()
            {
                // Each Exec call becomes the button's own action at body positions 0 to 2, in the
                // field order EditOpen, WizardOpen, DrawerOpen.
                EditOpen.Exec(a => a.Dialog(new EditForm()));
                WizardOpen.Exec(a => a.Dialog(new WizardDialog(), "向导"));
                DrawerOpen.Exec(a => a.DrawerRight(new SimpleDialog("说明", "内容", "sm")));
                // The five calls in this handler become click actions 0 to 4 in call order.
                Events.OnClick(e =>
                {
                    // The JObject becomes the dialog's data, and the callback's CloseDialog lands
                    // under the dialog's confirm event.
                    e.Dialog("编辑", new EditForm(), new JObject { ["id"] = 1 }, c => c.CloseDialog());
                    e.Dialog(new EmptyDialog());
                    e.DrawerLeft(new WizardDialog());
                    e.Confirm(new FeedBack("完成", "已保存", "${ok}"));
                    // The generic FeedBack renders WizardDialog's fields as the feedback body, so
                    // its first item is the text field; the true argument shows up as
                    // skipRestOnCancel.
                    e.Confirm(new FeedBack<WizardDialog>(true));
                });
            }
        }

        [Fact]
        public void DialogsCarryTheFormButtonsAndDrawersTheirPosition()
        {
            // Host.Page registers the page under a new route and parses the JSON that the registry
            // returns, so each call reflects the global settings in force at that moment.
            JArray body = (JArray)Host.Page<DialogPage>()["body"];
            JObject edit = (JObject)body[0];
            Assert.Equal("dialog", (string)edit["actionType"]);
            Assert.Equal("lg", (string)edit["dialog"]["size"]);
            Assert.Null(edit["dialog"]["body"]["size"]);
            Assert.Null(edit["dialog"]["body"]["actions"]);
            Assert.Equal("submit", (string)edit["dialog"]["actions"][0]["type"]);

            JObject wizard = (JObject)body[1];
            Assert.True((bool)wizard["nextCondition"]);
            Assert.Equal("向导", (string)wizard["dialog"]["title"]);
            Assert.Equal("button", (string)wizard["dialog"]["actions"][0]["type"]);

            JObject drawer = (JObject)body[2];
            Assert.Equal("drawer", (string)drawer["actionType"]);
            Assert.Equal("right", (string)drawer["drawer"]["position"]);
            Assert.Equal("说明", (string)drawer["drawer"]["title"]);
            Assert.Equal("内容", (string)drawer["drawer"]["body"]);
            Assert.Equal("sm", (string)drawer["drawer"]["size"]);

            JArray actions = (JArray)body[3]["onEvent"]["click"]["actions"];
            Assert.Equal("编辑", (string)actions[0]["dialog"]["title"]);
            Assert.Equal(1, (int)actions[0]["dialog"]["data"]["id"]);
            Assert.Equal("closeDialog", (string)actions[0]["dialog"]["onEvent"]["confirm"]["actions"][0]["actionType"]);
            Assert.Equal("${ok}", (string)actions[1]["nextCondition"]);
            Assert.Empty((JArray)actions[1]["dialog"]["actions"]);
            Assert.Equal("left", (string)actions[2]["drawer"]["position"]);
            Assert.Equal("已保存", (string)actions[3]["args"]["feedback"]["body"]);
            Assert.Equal("${ok}", (string)actions[3]["args"]["feedback"]["visibleOn"]);
            Assert.True((bool)actions[4]["args"]["feedback"]["skipRestOnCancel"]);
            Assert.Equal("text", (string)actions[4]["args"]["feedback"]["body"][0]["type"]);
        }

        public class EscPage : PageController
        {
            public Button Open;
            protected override void OnInit()
            {
                Open.Exec(a => a.Dialog(new WizardDialog()));
            }
        }

        [Fact]
        public void CloseOnEscReachesEveryDialogWhenSet()
        {
            // The first read shows closeOnEsc is absent by default, so the second read proves that
            // the global flag alone adds it.
            Assert.Null(Host.First<EscPage>()["dialog"]["closeOnEsc"]);
            AmisGlobal.CloseOnEsc = true;
            try
            {
                Assert.True((bool)Host.First<EscPage>()["dialog"]["closeOnEsc"]);
            }
            finally
            {
                // The reset sits in finally so that a failed assertion does not leave the flag on
                // for later renders.
                AmisGlobal.CloseOnEsc = false;
            }
        }
    }
}
