/*
 * Class-level attribute holding a title string and a column count, both required by its only
 * constructor and exposed read-only; derived classes inherit it. Column is stored exactly as
 * passed, including zero or negative numbers.
 */
using System;

namespace SynoLio.Amis
{
    /// <summary>
    /// 该表单以属性表格列方式显示
    /// </summary>

    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public class PropertyGridAttribute : Attribute
    {
        private string _Title;
        private int _Column;

        public PropertyGridAttribute(string title, int column)
        {
            _Title = title;
            _Column = column;
        }


        /// <summary>
        /// 以属性表格列方式显示该表单视图标题
        /// </summary>
        public string Title
        {
            get
            {
                return _Title;
            }


        }


        /// <summary>
        ///以属性表格列方式显示该表单的列数
        /// </summary>
        public int Column
        {
            get
            {
                return _Column;
            }

        }

    }
}
