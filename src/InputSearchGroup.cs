/*
 * Builds a search input group from a search icon and a text input, moving the group's name and
 * placeholder onto the input in OnInit.
 */
using Newtonsoft.Json.Linq;

namespace SynoLio.Amis
{
    public class InputSearchGroup : InputGroupController
    {
        [Icon("search")]
        public QIcon q1;
        [Desc("")]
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
