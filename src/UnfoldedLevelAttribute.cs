/*
 * Field-level attribute storing one integer from its constructor, exposed read-only through Value;
 * it is not inherited and may be applied once per field.
 */
using System;

namespace SynoLio.Amis
{

    /// <summary>
    /// 用于指定树形结构默认展开几层
    /// </summary>

    [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
    public class UnfoldedLevelAttribute : Attribute
    {
        private int _Value;

        public UnfoldedLevelAttribute(int value)
        {
            _Value = value;
        }


        /// <summary>
        /// 层级
        /// </summary>
        public int Value
        {
            get
            {
                return _Value;
            }

        }

    }
}
