/*
 * Holds picker dialog settings and picks out its header form and table from the body components.
 */
using Newtonsoft.Json.Linq;

namespace SynoLio.Amis
{
    public class PickerDialogController : Controller
    {
        public bool JoinValues { get; set; }
        public string ValueField { get; set; }
        public string LabelField { get; set; }
        public string SourceApi { get; set; }
        private CompTable _Table;
        private FormController _HeaderForm;
        /// <summary>
        /// Must run before GetHeaderForm and GetTable, which otherwise return null. If several
        /// forms or tables are present, the last of each kind in BodyComps is kept.
        /// </summary>
        internal void Prepare()
        {
            foreach (var item in BodyComps)
            {
                if (item is FormController)
                {
                    this._HeaderForm = (FormController)item;
                }
                else if (item is CompTable)
                {
                    this._Table = (CompTable)item;
                }
            }
        }
        internal FormController GetHeaderForm()
        {
            return this._HeaderForm;
        }
        internal CompTable GetTable()
        {
            return this._Table;
        }
    }
}
