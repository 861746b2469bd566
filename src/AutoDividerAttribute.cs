using System;

namespace SynoLio.Amis
{

    /// <summary>
    /// 用于指定表单内是否自动插入分隔线
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public class AutoDividerAttribute : Attribute
    {

    }
}
