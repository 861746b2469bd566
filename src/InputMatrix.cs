/*
 * Renders an amis matrix-checkboxes grid. SetGrid stores the row label and the row and column
 * captions as semicolon-separated strings, and DoRenderProps expands each into an array of label
 * objects; SourceApi is passed through AmisGlobal.Rewrite first.
 */
using Newtonsoft.Json.Linq;
using System;

namespace SynoLio.Amis
{
    /// <summary>
    /// 表格选择输入 获取的值格式为 x,y;
    /// </summary>
    public class InputMatrix : Input
    {
        string _Rows, _Cols, _RowLabel;

        internal override string GetCompType()
        {
            return "matrix-checkboxes";
        }

        internal override void DoRenderProps(JObject comp)
        {
            base.DoRenderProps(comp);
            Common.AddExists(comp, "rowLabel", _RowLabel);
            Common.AddExists(comp, "source", AmisGlobal.Rewrite(SourceApi));

            // Rows and columns are each optional: a null string from SetGrid, or SetGrid never
            // called, writes no key. Example: rows "A;B" becomes [{label:"A"},{label:"B"}].
            if (_Rows != null)
            {
                JArray rows = new JArray();
                foreach (var v in _Rows.Split(';'))
                {
                    JObject row = new JObject();
                    row.Add("label", v);
                    rows.Add(row);
                }
                comp.Add("rows", rows);
            }
            if (_Cols != null)
            {
                JArray columns = new JArray();
                foreach (var v in _Cols.Split(';'))
                {
                    JObject column = new JObject();
                    column.Add("label", v);
                    columns.Add(column);
                }
                comp.Add("columns", columns);
            }
        }

        /// <summary>
        /// Call before rendering; a later call replaces all three values.
        /// </summary>
        public void SetGrid(string rowLabel, string rows, string cols)
        {
            _RowLabel = rowLabel;
            _Rows = rows;
            _Cols = cols;
        }

        /// <summary>
        /// 数据源的api 一般用于异步数据更新
        /// </summary>
        public string SourceApi { get; set; }
    }
}
