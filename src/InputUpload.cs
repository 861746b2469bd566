/*
 * Base for upload fields: it adds receiver and fileField to the props and registers success and
 * fail handlers. It sets no type of its own; InputFile and InputImage supply theirs.
 */
using Newtonsoft.Json.Linq;
using System;

namespace SynoLio.Amis {
    public class InputUpload : Input {
        internal override void DoRenderProps(JObject comp) {
            base.DoRenderProps(comp);

            Common.AddExists(comp, "receiver", Receiver);
            Common.AddExists(comp, "fileField", FileField);
        }

        public string Receiver { get; set; }
        public string FileField { get; set; }

        //上传成功、失败事件
        public void OnSuccess(Action<EventAction> action) {
            AddEvent("success", action);
        }
        public void OnFail(Action<EventAction> action) {
            AddEvent("fail", action);
        }
    }
}
