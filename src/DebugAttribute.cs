using System;

namespace SynoLio.Amis
{

    /// <summary>
    /// 用于指定页面为调试页面
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public class DebugAttribute : Attribute
    {




    }
}
