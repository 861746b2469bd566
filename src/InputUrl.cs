/*
 * URL input field whose Value reads the stored value back as a string through Convert.ToString.
 */
using Newtonsoft.Json.Linq;
using System;

namespace SynoLio.Amis {
    public class InputUrl : Input {
        internal override string GetCompType() {
            return "input-url";
        }

        public string Value {
            get { return Convert.ToString(GetValue()); }
            set { SetValue(value); }
        }

    }
}
