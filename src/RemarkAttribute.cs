/*
 * Keeps one string from its constructor, read through Value; it can be used once on a class or
 * field, and derived classes inherit it.
 */
using System;

namespace SynoLio.Amis
{
    /// <summary>
    /// 为 选择器的组件添加顶部右侧备注
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | System.AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
    public class RemarkAttribute : Attribute
    {
        private string _Value;
        public RemarkAttribute(string value)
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
