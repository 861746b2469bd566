using System;

namespace SynoLio.Amis
{

    /// <summary>
    /// 初始化时自动提交
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public class SubmitOnInitAttribute : Attribute
    {

    }
}
