/*
 * Reuses the whole tree input and changes only the emitted type to nested-select.
 */
using Newtonsoft.Json.Linq;

namespace SynoLio.Amis {
    public class InputNestedSelect : InputTree {
        internal override string GetCompType() {
            return "nested-select";
        }
    }
}
