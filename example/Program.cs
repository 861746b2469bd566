/*
 * Declares a form, a dialog and a page that holds the form. Main then builds a menu with a home
 * entry and a group holding the page, and prints two JSON strings: one page looked up by name, and
 * the whole menu. The page lookup runs after the menu and route calls. GetPageJson returns null
 * for a name that was never stored, and Console.WriteLine prints that as an empty line.
 */
using System;
using SynoLio.Amis;

namespace SynoLio.Amis.Example
{
    public class UserForm : FormController
    {
        [Desc("用户名"), Required]
        public InputText Name;
        [Desc("邮箱")]
        public InputEmail Email;
        [Action]
        public SubmitButton Save;

        protected override void OnInit()
        {
            Api = new Api("/api/user").Post();
        }
    }

    public class HelloDialog : DialogController
    {
        [Desc("问候")]
        public OutputText Greeting;

        protected override void OnInit()
        {
            Greeting.Value = "你好";
        }
    }

    [PageTitle("用户")]
    public class UserPage : PageController
    {
        public StateNum Visits;
        public UserForm Form;
        [Text("打开对话框")]
        public Button Open;

        protected override void OnInit()
        {
            Visits.Value = 1;
            Open.Exec(act => act.Dialog(new HelloDialog(), "你好"));
        }
    }

    public static class Program
    {
        public static void Main()
        {
            AppMenu menu = new AppMenu();
            menu.AddHome("首页", "/home", "fa fa-home");
            AppMenuItem group = new AppMenuItem("系统", "sys", "fa fa-cog");
            group.Add(new AppMenuItem<UserPage>());
            menu.AddGroup(group).AddRoute<UserPage>();

            Console.WriteLine(AmisGlobal.GetPageJson("sys_user-page.json"));
            Console.WriteLine(AmisGlobal.GetMenuJson(menu));
        }
    }
}
