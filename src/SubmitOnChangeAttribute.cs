using System;

namespace SynoLio.Amis
{
    /// <summary>
    /// 是否要立即提交一次表单
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
    public class SubmitOnChangeAttribute : Attribute
    {
    }
}
