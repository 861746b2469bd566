/*
 * Renders the upload field as type input-image, with no props beyond the upload ones.
 */
using Newtonsoft.Json.Linq;

namespace SynoLio.Amis {
    public class InputImage : InputUpload {
        internal override string GetCompType() {
            return "input-image";
        }
    }
}
