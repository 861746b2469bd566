/*
 * Class-level attribute keeping one string from its constructor, read-only through Value; derived
 * classes inherit it, and only one is allowed.
 */
using System;

namespace SynoLio.Amis
{

    /// <summary>
    /// 用于指定当前的类的Schema根节点的title属性
    /// </summary>


    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public class PageTitleAttribute : Attribute
    {
        private string _Value;

        public PageTitleAttribute(string value)
        {
            _Value = value;

        }


        public string Value
        {
            get
            {
                return _Value;
            }
        }

    }
}
