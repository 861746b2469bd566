using System;

namespace SynoLio.Amis
{
    /// <summary>
    /// 用于指定表单是否自动聚洗第一个表单元素（实验性）
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public class AutoFocusAttribute : Attribute
    {



    }
}
