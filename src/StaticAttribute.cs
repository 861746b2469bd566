using System;

namespace SynoLio.Amis
{

    /// <summary>
    /// 静态展示
    /// </summary>

    [AttributeUsage(AttributeTargets.Class | System.AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
    public class StaticAttribute : Attribute
    {



    }
}
