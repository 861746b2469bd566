/*
 * Base for actions that produce script text; Script and the interface method both defer to the
 * subclass's GetScript. Adding two actions with + chains them into a PackedScriptAction, whose
 * text is built on each read.
 */
namespace SynoLio.Amis
{
    public abstract class GenericScriptAction : IScriptAction
    {
        protected abstract string GetScript();
        public string Script
        {
            get
            {
                return GetScript();
            }
        }

        public static GenericScriptAction operator +(GenericScriptAction action1, GenericScriptAction action2)
        {
            return new PackedScriptAction(action1, action2);
        }

        string IScriptAction.GetScript()
        {
            return GetScript();
        }
    }
}
