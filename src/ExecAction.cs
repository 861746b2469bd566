/*
 * Records client-side actions for a component's Exec callback, forwarding each call to a
 * ClientActionHelper built for the owner in the constructor. It offers a subset of the EventAction
 * operations, plus Close, Cancel, Prev and Next, which take no target and act on the current
 * dialog or record. RenderOwner returns only the first element of the helper's array, as a
 * JObject.
 */
using Newtonsoft.Json.Linq;

namespace SynoLio.Amis
{
    /// <summary>
    /// Command.Exec stores a callback of type Action&lt;ExecAction&gt;, so the calls in that
    /// callback are made on an instance of this class.
    /// </summary>
    public class ExecAction
    {
        private ClientActionHelper _Helper;

        internal ExecAction(Component owner)
        {
            _Helper = new ClientActionHelper(owner);
        }

        /// <summary>
        /// Reads element 0 of the helper's array. Indexing an empty array throws, and the as cast
        /// yields null when that element is not a JSON object.
        /// </summary>
        internal JObject RenderOwner { get { return _Helper.RenderOwner[0] as JObject; } }

        public void Ajax(Api api, IFeedback feedback = null)
        {
            _Helper.Ajax(api, feedback);
        }

        public void Ajax(string api, string msgSuccess, string msgFailed = null)
        {
            _Helper.Ajax(api, msgSuccess, msgFailed);
        }

        public void AjaxWithResult(string api)
        {
            _Helper.AjaxWithResult(api);
        }

        /// <summary>
        /// 弹出表单编辑框
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="form">编辑框表单</param>
        /// <param name="data">初始化的数据</param>
        public void Dialog(string title, FormController form, JObject data = null)
        {
            // Unlike the EventAction overload, this one takes no onConfirm callback.
            _Helper.Dialog(title, form, data);
        }

        /// <summary>
        /// 弹出表单编辑框
        /// </summary>
        /// <param name="form">编辑框表单。它的 Text 属性作为对话框标题</param>
        /// <param name="data">初始化的数据</param>
        public void Dialog(FormController form, JObject data = null)
        {
            _Helper.Dialog(null, form, data);
        }

        /// <summary>
        /// 弹出一个已定义的对话框
        /// </summary>
        public void Dialog(DialogController dialog, string title = null)
        {
            // Forwards with null args to the three-argument overload.
            Dialog(dialog, null, title);
        }

        public void Dialog(DialogController dialog, JObject args, string title = null)
        {
            _Helper.Dialog(dialog, args, title);
        }

        /// <summary>
        /// 正常方式弹出一个已定义的抽屉
        /// </summary>
        public void DrawerLeft(DialogController dialog, string title = null)
        {
            // The side strings are the same as in EventAction's drawer methods.
            _Helper.InternalDrawer(dialog, "left", title);
        }

        /// <summary>
        /// 正常方式弹出一个已定义的抽屉
        /// </summary>
        public void DrawerTop(DialogController dialog, string title = null)
        {
            _Helper.InternalDrawer(dialog, "top", title);
        }

        /// <summary>
        /// 正常方式弹出一个已定义的抽屉
        /// </summary>
        public void DrawerRight(DialogController dialog, string title = null)
        {
            _Helper.InternalDrawer(dialog, "right", title);
        }

        /// <summary>
        /// 正常方式弹出一个已定义的抽屉
        /// </summary>
        public void DrawerBottom(DialogController dialog, string title = null)
        {
            _Helper.InternalDrawer(dialog, "bottom", title);
        }

        /// <summary>
        /// 正常方式关闭对话框
        /// </summary>
        public void CloseDialog()
        {
            _Helper.CloseDialog();
        }

        public void GoUrl(string url)
        {
            _Helper.GoUrl(url);
        }

        public void GoLink(string link)
        {
            _Helper.GoLink(link);
        }

        public void Confirm(IFeedback feedback = null)
        {
            _Helper.Confirm(feedback);
        }

        public void Submit(string api)
        {
            _Helper.Submit(api);
        }

        public void Submit(FormController form)
        {
            _Helper.Submit(form);
        }

        /// <summary>
        /// 刷新目标对象
        /// </summary>
        /// <param name="param">追加的参数，会加在 url 后面（作为 query string）</param>
        public void Reload(ICanReload target, string param = null)
        {
            // Uses the helper's ReloadByName with optional query-string text, not the JSON-data
            // Reload that EventAction calls.
            _Helper.ReloadByName(target, param);
        }

        /// <summary>
        /// 关闭当前对话框
        /// </summary>
        public void Close()
        {
            // No target is passed, because the helper acts on the current dialog.
            _Helper.Close();
        }

        /// <summary>
        /// 取消当前对话框
        /// </summary>
        public void Cancel()
        {
            _Helper.Cancel();
        }

        /// <summary>
        /// 跳转到上一条记录，只支持卡片和表格
        /// </summary>
        public void Prev()
        {
            _Helper.Prev();
        }

        /// <summary>
        /// 跳转到下一条记录，只支持卡片和表格
        /// </summary>
        public void Next()
        {
            _Helper.Next();
        }
    }
}
