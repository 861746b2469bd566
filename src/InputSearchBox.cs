/*
 * Renders an amis search-box with a string Value; OnSearch attaches an action to its search event
 * through AddEvent, and each call registers one more action.
 */
using Newtonsoft.Json.Linq;
using System;

namespace SynoLio.Amis
{
    /// <summary>
    /// 搜索框
    /// </summary>
    public class InputSearchBox : Input
    {
        internal override string GetCompType()
        {
            return "search-box";
        }

        public string Value
        {
            get { return Convert.ToString(GetValue()); }
            set { SetValue(value); }
        }

        /// <summary>
        /// 当点击搜索按钮时触发
        /// </summary>
        public void OnSearch(Action<EventAction> action)
        {
            AddEvent("search", action);
        }
    }
}
