using System;

namespace SynoLio.Amis
{

    /// <summary>
    /// 层叠选择, 表示父级和子集选中状态不关联, 默认 false
    /// </summary>

    [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
    public class CascadeAttribute : Attribute
    {


    }
}
