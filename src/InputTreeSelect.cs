/*
 * Renders the tree as tree-select and opts out of the browse-mode override that forces the tree
 * open.
 */
using Newtonsoft.Json.Linq;

namespace SynoLio.Amis {
    /// <summary>
    /// ***同下拉菜单，数据不同而已
    /// </summary>
    public class InputTreeSelect : InputTree {
        internal override bool IsCustomStatic() {
            return false;
        }
        internal override string GetCompType() {
            return "tree-select";
        }
    }
}
