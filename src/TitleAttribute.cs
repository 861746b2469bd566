/*
 * Attribute for a class or field holding a main string and a secondary string, both optional and
 * null when omitted; derived classes inherit it, and one instance is allowed per target. SubValue
 * can be set without Value by naming the argument.
 */
using System;

namespace SynoLio.Amis
{
    /// <summary>
    /// 用于创建组件结构为 Container 时: body=none(并没有body属性),头部标题、备注与底部用
    /// amis/schema.json#/definitions/ContainerWrapper 特殊处理
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | System.AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
    public class TitleAttribute : Attribute
    {
        private string _Value;
        private string _SubValue;


        public TitleAttribute(string value = null, string subValue = null)

        {
            _Value = value;
            _SubValue = subValue;
        }


        public string Value
        {
            get
            {
                return _Value;
            }

        }


        public string SubValue
        {
            get
            {
                return _SubValue;
            }
        }

    }
}
