using System;

namespace SynoLio.Amis
{

    /// <summary>
    /// 是否可以收起展开
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public class CollapsableAttribute : Attribute
    {




    }
}
