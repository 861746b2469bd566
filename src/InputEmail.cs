using Newtonsoft.Json.Linq;
using System;

namespace SynoLio.Amis
{
    /// <summary>
    /// Renders an amis input-email field with a string Value read through Convert.ToString.
    /// </summary>
    public class InputEmail : Input
    {
        internal override string GetCompType()
        {
            return "input-email";
        }

        public string Value
        {
            get { return Convert.ToString(GetValue()); }
            set { SetValue(value); }
        }
    }
}
