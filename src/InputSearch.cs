/*
 * Pairs a search icon with a text field, and on init passes the group's component name and
 * placeholder down to that field.
 */
namespace SynoLio.Amis
{
    public class InputSearch : InputGroupController
    {
        [Icon("search", false)]
        public QIcon q1;
        [Desc("", null, null)]
        public InputText input;

        protected override void OnInit()
        {
            base.OnInit();
            input.SetMapName(CompName);
            input.Placeholder = Placeholder;
            Placeholder = null;
        }
    }
}
