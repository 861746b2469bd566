/*
 * Class-level attribute storing one integer from its constructor, read through Value; it is not
 * inherited and may be applied once per class.
 */
using System;

namespace SynoLio.Amis
{
    /// <summary>
    /// 表单项目标签的默认宽度
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public class LabelWidthAttribute : Attribute
    {


        private int _Value;


        public LabelWidthAttribute(int value)
        {
            _Value = value;

        }


        public int Value
        {
            get
            {
                return _Value;
            }
        }


    }
}
