/*
 * Describes a card template for list output: title, subtitle, action buttons and body fields.
 * Fields are added with AddBodyItem and stamped with the current row number, which NewBodyRow
 * advances. GetRenderResult then groups neighbouring fields of one row into an hbox and builds the
 * JSON, adding actions and body only when they have entries.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace SynoLio.Amis {
    public class BodyItem {

        /// <summary>
        /// Set from _ActiveRow when the item is added; neighbouring items that share it are
        /// rendered side by side.
        /// </summary>
        internal int Row { get; set; }
        public string Name { get; set; }
        public string Label { get; set; }
        public string LabelCss { get; set; }
    }


    /// <summary>
    /// 卡片样式模板
    /// </summary>
    public class ListItemTemplate {
        JObject RenderItem(BodyItem item) {
            JObject vobj = new JObject();
            Common.AddExists(vobj, "name", item.Name);
            Common.AddExists(vobj, "label", item.Label);
            Common.AddExists(vobj, "labelClassName", item.LabelCss);
            return vobj;
        }

        void RenderItems(JArray bodyItems, List<BodyItem> rowItems) {
            // An empty run writes nothing, and a single item is written as a plain object. Two or
            // more items go into an hbox with one column per item.
            if (rowItems.Count == 0)
                return;
            if (rowItems.Count == 1) {
                //单项时直接输出
                bodyItems.Add(RenderItem(rowItems[0]));
            } else {
                var row = new JObject();
                row.Add("type", "hbox");
                var cols = new JArray();
                foreach (var item in rowItems) {
                    cols.Add(RenderItem(item));
                }
                row.Add("columns", cols);
                bodyItems.Add(row);
            }
        }

        internal JObject GetRenderResult() {
            var ret = new JObject();
            Common.AddExists(ret, "title", Title);
            Common.AddExists(ret, "subTitle", SubTitle);
            if (_Actions.Count != 0) {
                ret.Add("actions", Common.GetJsonComps(_Actions.ToArray()));
            }

            //**输出body部分
            if (_BodyItems.Count != 0) {

                JArray bodyItems = new JArray();

                var rowItems = new List<BodyItem>();
                int currRow = 0;
                //分行
                foreach (var item in _BodyItems) {
                    // A run breaks only where Row changes between neighbours. For example, rows 0,
                    // 0, 1 give an hbox of the first two items, followed by the third on its own.
                    // Calling NewBodyRow twice with nothing in between only skips a number.
                    if (item.Row != currRow) {
                        RenderItems(bodyItems, rowItems);
                        rowItems.Clear();
                        currRow = item.Row;
                    }
                    rowItems.Add(item);
                }
                // Flushes the last run, which the loop itself never writes.
                RenderItems(bodyItems, rowItems);

                ret.Add("body", bodyItems);
            }
            return ret;
        }

        /// <summary>
        /// 操作按钮
        /// </summary>
        /// <param name="actions"></param>
        public void AddActions(params Command[] actions) {
            _Actions.AddRange(actions);
        }

        /// <summary>
        ///标题
        /// </summary>
        /// <value></value>
        public string Title { get; set; }

        /// <summary>
        /// 副标题
        /// </summary>
        /// <value></value>
        public string SubTitle { get; set; }

        /// <summary>
        /// 切换体行
        /// </summary>
        public void NewBodyRow() {
            _ActiveRow++;
        }

        /// <summary>
        /// 添加字段项
        /// </summary>
        /// <param name="name">绑定数据源字段名</param>
        /// <param name="label">显示标示</param>
        public void AddBodyItem(string name, string label, string labelCss = "w-sm") {
            BodyItem bi = new BodyItem();
            bi.Name = name;
            bi.Label = label;
            bi.LabelCss = labelCss;
            bi.Row = _ActiveRow;
            _BodyItems.Add(bi);
        }

        List<Command> _Actions = new List<Command>();        //操作按钮
        List<BodyItem> _BodyItems = new List<BodyItem>(); //body字段项
        int _ActiveRow = 0;
    }
}
