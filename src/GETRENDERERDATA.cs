/*
 * Renders a template expression that calls GETRENDERERDATA with the target component's id,
 * captured at construction, and an item name. For example, id form1 and item data give
 * ${GETRENDERERDATA('form1','data')}.
 */
namespace SynoLio.Amis
{
    public class GETRENDERERDATA : GenericScriptValue
    {
        private string _TargetId;
        private string _Item;

        public GETRENDERERDATA(Component target, string item)
        {
            _TargetId = target.CompId;
            _Item = item;
        }


        protected override string GetScript()
        {
            return "${" + string.Format("GETRENDERERDATA('{0}','{1}')", _TargetId, _Item) + "}";
        }
    }
}
