/*
 * Class-level attribute holding one read-only string set by its constructor; derived classes
 * inherit it, and a class can carry it only once.
 */
using System;

namespace SynoLio.Amis
{

    /// <summary>
    /// 设置Body属性, 指定各种页面模块和组件
    /// </summary>


    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public class BodyAttribute : Attribute
    {
        private string _Value;

        public BodyAttribute(string value)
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
