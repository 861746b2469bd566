using System;

namespace SynoLio.Amis
{
    /// <summary>
    /// 是否监听Popup组件close事件
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
    public class UnCloseAttribute : Attribute
    {
    }
}
