/*
 * Chains two actions into one, building the text on each read: both scripts joined by CRLF, the
 * single non-null one, or null when both are null.
 */
namespace SynoLio.Amis
{
    public class PackedScriptAction : GenericScriptAction
    {
        GenericScriptAction _Action1;
        GenericScriptAction _Action2;
        public PackedScriptAction(GenericScriptAction action1, GenericScriptAction action2)
        {
            _Action1 = action1;
            _Action2 = action2;
        }

        protected override string GetScript()
        {
            // For example, a + b + c nests as Packed(Packed(a,b),c) and yields three lines.
            if (_Action1 != null && _Action2 != null) return _Action1.Script + "\r\n" + _Action2.Script;
            else if (_Action2 != null) return _Action2.Script;
            else if (_Action1 != null) return _Action1.Script;
            else return null;
        }
    }
}
