/*
 * Layout attribute for a class or field, filled by one of two constructors. One constructor sets
 * only the fixed left value. The other sets left and right, with an optional offset. Properties
 * the chosen constructor does not set stay null, and applying the attribute with no arguments
 * picks the first constructor, so all four values are null.
 */
using System;

namespace SynoLio.Amis
{

    [AttributeUsage(AttributeTargets.Class | System.AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
    public class HorizontalAttribute : Attribute
    {

        /// <summary>
        /// Set only by the one-argument constructor; null when the left/right form is used.
        /// </summary>
        private string _LeftFixed;
        private string _Left;
        private string _Right;
        /// <summary>
        /// Optional in the three-argument constructor, so it can be null even when Left and Right
        /// are set.
        /// </summary>
        private string _Offset;

        /// <summary>
        /// 左部宽度
        /// </summary>
        /// <param name="leftFixed"></param>
        public HorizontalAttribute(string leftFixed = null)
        {


            _LeftFixed = leftFixed;

        }


        /// <summary>
        /// 左右比例
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <param name="offset"></param>
        public HorizontalAttribute(string left, string right, string offset = null)
        {
            _Left = left;
            _Right = right;
            _Offset = offset;
        }



        /// <summary>
        /// 表单项目左侧或者顶部的标题, 是否为 set,也没有左后比例,只有横向时用到 .
        /// </summary>
        public string LeftFixed
        {
            get
            {
                return _LeftFixed;
            }

        }

        /// <summary>
        /// label 部分
        /// </summary>
        public string Left
        {
            get
            {
                return _Left;
            }
        }

        /// <summary>
        /// input 部分
        /// </summary>
        public string Right
        {
            get
            {
                return _Right;
            }
        }

        /// <summary>
        /// 偏移
        /// </summary>
        public string Offset
        {
            get
            {
                return _Offset;
            }
        }

    }
}
