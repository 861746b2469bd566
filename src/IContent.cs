/*
 * Declares three script contracts: actions and values yield script text, and variables yield a
 * name. It also holds small enums for level, table tree expansion mode and event.
 */
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace SynoLio.Amis
{
    public interface IScriptAction
    {
        string GetScript();
    }
    public interface IScriptValue
    {
        string GetScript();
    }
    public interface IScriptVar
    {
        string GetVarName();
    }
    public enum Level
    {
        Primary
    }
    public enum TableTreeExpandMode
    {
        None,
        First,
        All
    }

    public enum OnEvent
    {
        Click
    }
}
