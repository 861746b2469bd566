/*
 * Renders an amis input-kv key/value editor; only the component type is set here.
 */
using Newtonsoft.Json.Linq;

namespace SynoLio.Amis
{
    /// <summary>
    /// KV组合框
    /// </summary>
    public class InputKv : Input
    {
        internal override string GetCompType()
        {
            return "input-kv";
        }
    }
}
