/*
 * Stores one required string from its constructor, read through Value; it applies once to a class
 * or field and is not inherited by derived classes.
 */
using System;

namespace SynoLio.Amis
{

    /// <summary>
    /// 展示条件
    /// </summary>

    [AttributeUsage(AttributeTargets.Class | System.AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
    public class VisibleOnAttribute : Attribute
    {
        private string _Value;

        public VisibleOnAttribute(string value)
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
