/*
 * Data-less marker attribute for classes or fields, applied at most once.
 */
using System;

namespace SynoLio.Amis
{
    [AttributeUsage(AttributeTargets.Class | System.AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
    public class StartAttribute : Attribute
    {
 



    }
}
