/*
 * Class-level attribute storing one read-only string from its constructor; derived classes inherit
 * it, and it may appear once per class.
 */
using System;

namespace SynoLio.Amis
{

    /// <summary>
    /// 添加 initFetchOn
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public class InitFetchOnAttribute : Attribute
    {
        private string _Value;
        public InitFetchOnAttribute(string value)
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
