/*
 * Marker attribute with no data, allowed at most once per field.
 */
using System;

namespace SynoLio.Amis
{

    [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
    public class ActionAttribute : Attribute
    {

    }
}
