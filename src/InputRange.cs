/*
 * Renders an amis input-range slider; only the component type is defined in this class.
 */
using Newtonsoft.Json.Linq;

namespace SynoLio.Amis
{
    /// <summary>
    /// 范围输入框
    /// </summary>
    public class InputRange : Input
    {
        internal override string GetCompType()
        {
            return "input-range";
        }
    }
}
