/*
 * Renders an amis input-table whose columns come from a controller of type T, built once in
 * DoCreate on the same Page. DoRenderComps writes those body components as columns and adds the
 * table flags.
 */
using Newtonsoft.Json.Linq;
using System;

namespace SynoLio.Amis
{
    /// <summary>
    /// table编辑器
    /// </summary>
    public class InputTable<T> : Input where T : Controller
    {
        Controller _ColumnDef;

        internal override string GetCompType()
        {
            return "input-table";
        }

        internal override void DoCreate()
        {
            base.DoCreate();
            _ColumnDef = Activator.CreateInstance<T>();
            _ColumnDef.FreeCreate(Page, null);
        }

        internal override void DoRenderComps(JObject comp)
        {
            comp.Add("columns", Common.GetJsonComps(_ColumnDef.BodyComps));
            // AffixHeader and NeedConfirm default to true, so they are written only when switched
            // off; Addable and Removable go through Common.AddExists.
            if (!AffixHeader) comp.Add("affixHeader", false);
            if (!NeedConfirm) comp.Add("needConfirm", false);
            Common.AddExists(comp, "addable", Addable);
            Common.AddExists(comp, "removable", Removable);
        }


        public bool Addable { get; set; }
        public bool Removable { get; set; }
        /// <summary>
        /// 如果内容区域大于configheight那么头部是否和内容部分滚动还是保持不动 默认true
        /// </summary>
        public bool AffixHeader { get; set; } = true;
        /// <summary>
        /// 是否需要编辑确认 默认true
        /// </summary>
        public bool NeedConfirm { get; set;  }= true;
    }
}
