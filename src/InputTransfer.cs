/*
 * Renders an amis transfer box for picking a subset of options. Source and search APIs are passed
 * through AmisGlobal.Rewrite at render; sortable and list select mode are always on, and
 * ResultSearchable goes through Common.AddExists.
 */
using Newtonsoft.Json.Linq;

namespace SynoLio.Amis
{
    /// <summary>
    /// 变换框 方便从一组值中选择一部分
    /// </summary>
    public class InputTransfer : Input, ICanReload
    {
        internal override string GetCompType()
        {
            return "transfer";
        }

        internal override void DoRenderProps(JObject comp)
        {
            base.DoRenderProps(comp);
            Common.AddExists(comp, "source", AmisGlobal.Rewrite(SourceApi));
            Common.AddExists(comp, "searchApi", AmisGlobal.Rewrite(SearchApi));
            // These two keys are fixed; no property here turns them off.
            comp.Add("sortable", true);
            comp.Add("selectMode", "list");
            Common.AddExists(comp, "resultSearchable", ResultSearchable);
        }

        /// <summary>
        /// 数据源的api 一般用于异步数据更新
        /// </summary>
        public string SourceApi { get; set; }

        /// <summary>
        /// 用来搜索数据的api
        /// </summary>
        public string SearchApi { get; set; }
        /// <summary>
        /// 是否允许检索 true允许查询选中的项
        /// </summary>
        public bool ResultSearchable { get; set; }
    }
}
