/*
 * Stores any constant object given to the constructor and returns it unchanged through Value; it
 * can be used once on a class or field.
 */
using System;

namespace SynoLio.Amis
{

    /// <summary>
    /// 添加 size
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | System.AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
    public class SizeAttribute : Attribute
    {

        private object _Value;

        public SizeAttribute(object value)
        {
            _Value = value;
        }


        public object Value
        {
            get
            {
                return _Value;
            }
        }
    }
}
