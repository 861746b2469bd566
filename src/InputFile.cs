/*
 * Describes the amis input-file upload field. Its only addition is a jsonValues key, which is
 * written only when JsonValues is false, as it is by default.
 */
using Newtonsoft.Json.Linq;

namespace SynoLio.Amis {
    public class InputFile : InputUpload {

        public bool JsonValues { get; set; } = false;
        internal override string GetCompType() {
            return "input-file";
        }

        internal override void DoRenderProps(JObject comp) {
            base.DoRenderProps(comp);
            if (!JsonValues) comp.Add("jsonValues", false);
        }
    }
}
