/*
 * Class-level attribute storing an optional string, which is null when applied without arguments;
 * derived classes inherit it, and one instance is allowed per class.
 */
using System;

namespace SynoLio.Amis
{
    /// <summary>
    /// 用于确定下一页的请求条件
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public class NextConditionAttribute : Attribute
    {

        private string _Value;

        public NextConditionAttribute(string value = null)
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
