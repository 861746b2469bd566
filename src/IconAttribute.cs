/*
 * Icon attribute for a class or field, filled by one of two constructors. One takes a single value
 * and a flag that defaults to false. The other takes an on icon and an off icon. The values that
 * the chosen constructor does not set stay null or false.
 */
using System;

namespace SynoLio.Amis
{
    /// <summary>
    ///  展示图标
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | System.AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
    public class IconAttribute : Attribute
    {

        private string _Value;
        private bool _Right;

        private string _OnIcon;
        private string _OffIcon;

        /// <summary>
        /// One string argument, or none, resolves to this constructor; two strings resolve to the
        /// on/off pair.
        /// </summary>
        public IconAttribute(string value=null, bool right = false)
        {
            _Value = value;
            _Right = right;

        }


        public IconAttribute(string onIcon, string offIcon)
        {
            _OnIcon = onIcon;
            _OffIcon = offIcon;
        }

        public string Value
        {
            get
            {
                return _Value;
            }

        }


        public bool Right
        {
            get
            {
                return _Right;
            }
        }


        public string OnIcon
        {
            get
            {
                return _OnIcon;
            }
        }


        public string OffIcon
        {
            get
            {
                return _OffIcon;
            }
        }

    }
}
