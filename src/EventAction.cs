/*
 * Offers a script-building API for event handlers. Each method records one client-side action for
 * the owning component by forwarding to a ClientActionHelper created for that owner in the
 * constructor. RenderOwner exposes the helper's JSON array so the owner can render it. Expression
 * and Weight return the same instance so they can be chained, and the action methods return
 * nothing. A few methods build a payload first before handing it to the helper, such as the
 * loading flag on the owner's page or a one-property object for a state item.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;

namespace SynoLio.Amis
{
    /// <summary>
    /// Every public action method goes through the same helper instance, so all actions recorded
    /// through one EventAction land in the same rendered array.
    /// </summary>
    public class EventAction
    {
        /// <summary>
        /// Created once in the constructor for the owner, and every method writes through it.
        /// </summary>
        private ClientActionHelper _Helper;
        /// <summary>
        /// Kept alongside the helper because the loading methods need the owner's Page as their
        /// target.
        /// </summary>
        private Component _Owner;

        internal EventAction(Component owner)
        {
            _Helper = new ClientActionHelper(owner);
            _Owner = owner;
        }

        /// <summary>
        /// Returns the helper's whole JSON array, whereas ExecAction takes only element 0 of the
        /// same property as an object.
        /// </summary>
        internal JArray RenderOwner { get { return _Helper.RenderOwner; } }

        /// <summary>
        /// Passes the expression to the helper and returns this instance so that further calls can
        /// be chained.
        /// </summary>
        public EventAction Expression(string value)
        {
            _Helper.SetExpression(value);
            return this;
        }

        /// <summary>
        /// Uses the same chaining pattern as Expression, but with an integer weight.
        /// </summary>
        public EventAction Weight(int value)
        {
            _Helper.SetWeight(value);
            return this;
        }

        public void SetValue(ICanSetValue target, GenericScriptValue value)
        {
            _Helper.SetCompValue(target, value);
        }

        /// <summary>
        /// A FormController receives the whole Ajax result. Any other target receives only the
        /// result property named after its CompName, so a field named age is set from the result's
        /// age property.
        /// </summary>
        public void SetValueFromResult(ICanSetValue target)
        {
            if (target is FormController)
                _Helper.SetCompValue(target, new AjaxResult());
            else
                _Helper.SetCompValue(target, new AjaxResult().Prop(target.CompName));
        }

        public void SetValue(ICanSetValue target, ClientObject value)
        {
            _Helper.SetCompValue(target, value);
        }

        /// <summary>
        /// A state item contributes its ScriptValue and an input contributes its ClientValue, so
        /// the helper receives that value rather than the item itself.
        /// </summary>
        public void SetValue(ICanSetValue target, StateItem value)
        {
            _Helper.SetCompValue(target, value.ScriptValue);
        }

        public void SetValue(ICanSetValue target, Input value)
        {
            _Helper.SetCompValue(target, value.ClientValue);
        }

        /// <summary>
        /// Raw JSON is passed to the helper unchanged.
        /// </summary>
        public void SetValue(ICanSetValue target, JToken value)
        {
            _Helper.SetCompValue(target, value);
        }

        /// <summary>
        /// Wraps the value in an object keyed by the item's Name and sets it on the item's Owner.
        /// For example, an item named count with value 3 sends { count: 3 }. The as cast yields
        /// null when the owner does not implement ICanSetValue.
        /// </summary>
        public void SetValue(StateItem target, object value)
        {
            ClientObject data = new ClientObject();
            data.Add(target.Name, value);
            _Helper.SetCompValue(target.Owner as ICanSetValue, data);
        }

        public void SetGlobalValue(string path, GenericScriptValue value)
        {
            _Helper.SetGlobalValue(path, value);
        }

        /// <summary>
        /// Sets isLoading to true on the owner's page through the same value-setting path used for
        /// form fields. CloseLoading sends false, which clears the flag set here.
        /// </summary>
        public void OpenLoading()
        {
            ClientObject data = new ClientObject();
            data.Add("isLoading", true);
            _Helper.SetCompValue(_Owner.Page, data);
        }

        public void CloseLoading()
        {
            ClientObject data = new ClientObject();
            data.Add("isLoading", false);
            _Helper.SetCompValue(_Owner.Page, data);
        }

        /// <summary>
        /// 发送 Ajax 请求
        /// </summary>
        /// <param name="api">Api</param>
        /// <param name="feedback">成功/失败回应</param>
        public void Ajax(Api api, IFeedback feedback = null)
        {
            // A null feedback is passed through unchanged to the helper.
            _Helper.Ajax(api, feedback);
        }

        /// <summary>
        /// 发送 Ajax 请求
        /// </summary>
        /// <param name="api">Api</param>
        /// <param name="msgSuccess">成功信息</param>
        /// <param name="msgFailed">失败信息</param>
        public void Ajax(string api, string msgSuccess, string msgFailed = null)
        {
            // msgFailed is optional, and when omitted it is passed to the helper as null.
            _Helper.Ajax(api, msgSuccess, msgFailed);
        }

        public void AjaxWithResult(string api)
        {
            _Helper.AjaxWithResult(api);
        }

        public void ShowTip(CompChart chart, int seriesIndex, int dataIndex)
        {
            _Helper.ShowTip(chart, seriesIndex, dataIndex);
        }

        public void ChangeActiveKey(CompTabs tabs, int activeKey)
        {
            _Helper.ChangeActiveKey(tabs, activeKey);
        }

        public void Expand(InputTree target, int openLevel)
        {
            _Helper.Expand(target, openLevel);
        }

        public void Collapse(InputTree target)
        {
            _Helper.Collapse(target);
        }

        public void SelectAll(InputTransfer target)
        {
            _Helper.SelectAll(target);
        }

        public void SelectAll(CompTable target)
        {
            _Helper.SelectAll(target);
        }

        public void ClearAll(CompTable target)
        {
            _Helper.ClearAll(target);
        }

        public void InitDrag(CompTable target)
        {
            _Helper.InitDrag(target);
        }

        /// <summary>
        /// 选中项目
        /// </summary>
        /// <param name="expr">表格多选模式下行数据被选中的条件，会从表格数据中根据条件进行筛选</param>
        public void Select(CompTable target, string expr)
        {
            // The literal "selected" or "condition" tells the helper which kind of expression expr
            // is. Rows matching it are either selected or have their selection toggled.
            _Helper.Select(target, "selected", expr);
        }

        /// <summary>
        /// 切换选中条件表达式
        /// </summary>
        /// <param name="expr">切换选中状态的条件</param>
        public void SelectCondition(CompTable target, string expr)
        {
            // This uses the same helper call as Select, and only the kind literal differs.
            _Helper.Select(target, "condition", expr);
        }

        public void Prev(CompCarousel target)
        {
            _Helper.Prev(target);
        }

        public void Next(CompCarousel target)
        {
            _Helper.Next(target);
        }

        /// <summary>
        /// 跳转到指定图片
        /// </summary>
        /// <param name="activeIndex">图片索引</param>
        public void GotoImage(CompCarousel target, int activeIndex)
        {
            _Helper.GotoImage(target, activeIndex);
        }

        /// <summary>
        /// Both sides are cleared by default. Pass false for one side to keep its search text.
        /// </summary>
        public void ClearSearch(InputTransfer target, bool left = true, bool right = true)
        {
            _Helper.ClearSearch(target, left, right);
        }

        /// <summary>
        /// 重新构建剖面
        /// </summary>
        public void Rebuild(ServiceController target, string schemaType)
        {
            _Helper.Rebuild(target, schemaType);
        }

        public void Alert(string title, string msg)
        {
            _Helper.Alert(title, msg);
        }

        /// <summary>
        /// 输出普通消息
        /// </summary>
        /// <param name="msg">消息内容</param>
        public void ToastInfo(string msg)
        {
            _Helper.ToastInfo(msg);
        }

        /// <summary>
        /// 输出成功消息
        /// </summary>
        /// <param name="msg">消息内容</param>
        public void ToastSuccess(string msg)
        {
            _Helper.ToastSuccess(msg);
        }

        /// <summary>
        /// 弹出表单编辑框
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="form">编辑框表单</param>
        /// <param name="data">初始化的数据</param>
        public void Dialog(string title, FormController form, JObject data = null, Action<EventAction> onConfirm = null)
        {
            // onConfirm, when given, is a callback that receives an EventAction for the actions to
            // record on confirmation.
            _Helper.Dialog(title, form, data, onConfirm);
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
        /// <param name="dialog">已定义的对话框</param>
        /// <param name="title">可以重设对话框标题，设为 null 表示不重设</param>
        public void Dialog(DialogController dialog, string title = null)
        {
            // Forwards with null args so that both dialog overloads end in a single helper call.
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
            // The four drawer methods differ only in the side string they pass to InternalDrawer:
            // left, top, right or bottom.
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

        /// <summary>
        /// 执行提交表单对话框操作
        /// </summary>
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

        public void GoUrl(string url)
        {
            _Helper.GoUrl(url);
        }

        public void GoLink(string link)
        {
            _Helper.GoLink(link);
        }

        /// <summary>
        /// 清空表单项的值
        /// </summary>
        public void Clear(ICanSetValue target)
        {
            _Helper.Clear(target);
        }

        /// <summary>
        /// 重置表单项的值
        /// </summary>
        public void Reset(ICanSetValue target)
        {
            _Helper.Reset(target);
        }

        /// <summary>
        /// 验证表单项
        /// </summary>
        public void Validate(ICanSetValue target)
        {
            _Helper.Validate(target);
        }

        /// <summary>
        /// 聚焦表单项
        /// </summary>
        public void Focus(Input target)
        {
            _Helper.Focus(target);
        }

        /// <summary>
        /// 表单静态化展示，静态化展示后只能看不能编辑~
        /// </summary>
        public void Static(ICanSetValue target)
        {
            _Helper.Static(target);
        }

        /// <summary>
        /// 取消表单静态化展示
        /// </summary>
        public void NonStatic(ICanSetValue target)
        {
            _Helper.NonStatic(target);
        }

        /// <summary>
        /// 触发组件的点击事件
        /// </summary>
        public void NotifyClick(Component target, ClientObject eventParams = null)
        {
            _Helper.NotifyClick(target, eventParams);
        }

        /// <summary>
        /// Passes optional JSON data to the helper's Reload, unlike ExecAction.Reload, which passes
        /// query-string text to ReloadByName.
        /// </summary>
        public void Reload(ICanReload target, JObject data = null)
        {
            _Helper.Reload(target, data);
        }

        /// <summary>
        /// 显示一个被隐藏的组件
        /// </summary>
        public void Show(Component target)
        {
            _Helper.Show(target);
        }

        /// <summary>
        /// 隐藏一个正在显示的组件
        /// </summary>
        public void Hidden(Component target)
        {
            _Helper.Hidden(target);
        }

        /// <summary>
        /// 禁止输入框
        /// </summary>
        public void Disabled(Component target)
        {
            _Helper.Disabled(target);
        }

        /// <summary>
        /// 启用输入框
        /// </summary>
        public void Enabled(Component target)
        {
            _Helper.Enabled(target);
        }

        /// <summary>
        /// 自定义脚本
        /// </summary>
        public void Custom(string script)
        {
            // The script text is forwarded to the helper without change.
            _Helper.Custom(script);
        }

        /// <summary>
        /// 调用 wind 的 confirm 显示确认信息（原生的，非 amis 的）
        /// </summary>
        public void ConfirmDialog(string msg, string title = null)
        {
            // When the title is omitted, it is forwarded as null.
            _Helper.ConfirmDialog(msg, title);
        }
    }
}
