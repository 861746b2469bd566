/*
 * Holds one integer set by the constructor and exposed read-only; it applies to classes, derived
 * classes inherit it, and it appears at most once.
 */
using System;

namespace SynoLio.Amis
{

    /// <summary>
    /// 用于指定Page生成Body里的组件的顺序
    /// </summary>

    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public class CompIndexAttribute : Attribute
    {

        private int _Value;


        public CompIndexAttribute(int value)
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
