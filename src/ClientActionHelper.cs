/*
 * Builds an ordered list of client-side actions as Newtonsoft JSON for one owning component. Each
 * builder method creates a fresh JObject holding an "actionType" and, depending on the action, a
 * "componentId", "target", "args", "dialog" or "drawer" entry, then passes it to AddAction.
 * AddAction stamps the pending expression and weight onto the action and appends it to the shared
 * JArray that RenderOwner exposes. The expression stays set across later actions until it is
 * replaced, while the weight is cleared after one action. Dialog and drawer builders call
 * FreeCreate on their controller against the owner's page before rendering it.
 */
using System;
using Newtonsoft.Json.Linq;

namespace SynoLio.Amis {
	internal class ClientActionHelper {
		/// <summary>
		/// The owner is read only for its Page, which is handed to feedback initialisation,
		/// controller FreeCreate calls and the helper Component built for dialog confirm events.
		/// </summary>
		private Component _Owner;
		/// <summary>
		/// Actions are appended in call order, and RenderOwner returns this same array instance, so
		/// actions added after a caller has read it still show up in it.
		/// </summary>
		private JArray _RenderOwner;
		/// <summary>
		/// Stays set across every later action until SetExpression is called again; a null or empty
		/// value stops it from being written.
		/// </summary>
		private String _Expression;
		/// <summary>
		/// Zero means "no weight"; any other value applies to the next action only.
		/// </summary>
		private Int32 _Weight;

		internal ClientActionHelper(Component owner) {
			_Owner = owner;
			_RenderOwner = new JArray();
		}

		private void SetDialogStyle(JObject dialogObj) {
		}

		/// <summary>
		/// JObject.Add throws on a duplicate key, so builders must not put "expression" or "weight"
		/// into the action themselves. Example: SetWeight(5), SetExpression("x"), then Show(a) and
		/// Show(b) gives a with expression "x" and weight 5, and b with expression "x" only.
		/// </summary>
		private void AddAction(JObject action) {
			if (!String.IsNullOrEmpty(_Expression)) {
				action.Add("expression", _Expression);
			}
			if (_Weight != 0) {
				action.Add("weight", _Weight);
				// Reset here so the weight applies to one action; the expression field is not
				// reset.
				_Weight = 0;
			}
			_RenderOwner.Add(action);
		}

		internal JArray RenderOwner => _RenderOwner;

		internal void SetExpression(String value) {
			_Expression = value;
		}

		internal void SetWeight(Int32 value) {
			_Weight = value;
		}

		/// <summary>
		/// A null target gives an action with no componentId. A GenericScriptValue is written as
		/// its string form and a ClientObject as its rendered JSON. Any other value goes through an
		/// "as JToken" cast, so a value that is not already a JToken becomes null.
		/// </summary>
		internal void SetCompValue(ICanSetValue target, object value) {
			JObject action = new JObject();
			action.Add("actionType", "setValue");
			if (target != null)
				action.Add("componentId", target.CompId);
			JObject args = new JObject();
			if (value is GenericScriptValue) {
				args.Add("value", value.ToString());
			} else if (value is ClientObject) {
				args.Add("value", (value as ClientObject).Render());
			} else {
				args.Add("value", value as JToken);
			}
			action.Add("args", args);
			this.AddAction(action);
		}

		/// <summary>
		/// The path is prefixed with "global.": a path of "user.name" is written as
		/// "global.user.name". The value is always written as its string form.
		/// </summary>
		internal void SetGlobalValue(String path, GenericScriptValue value) {
			JObject action = new JObject();
			action.Add("actionType", "setValue");
			JObject args = new JObject();
			args.Add("path", "global." + path);
			args.Add("value", value.ToString());
			action.Add("args", args);
			this.AddAction(action);
		}

		/// <summary>
		/// Unlike the string overload, the api is placed on the action itself through
		/// Common.AddExists rather than inside args. The feedback is initialised with the owner's
		/// page before it is rendered. An empty args object is still added when there is no
		/// feedback.
		/// </summary>
		internal void Ajax(Api api, IFeedback feedback = null) {
			JObject action = new JObject();
			action.Add("actionType", "ajax");
			JObject args = new JObject();
			Common.AddExists(action, "api", api);
			if (feedback != null) {
				feedback.Init(_Owner.Page);
				args.Add("feedback", feedback.Render());
			}
			action.Add("args", args);
			this.AddAction(action);
		}

		/// <summary>
		/// The api string passes through AmisGlobal.Rewrite and goes inside args. Both message
		/// strings are written even when null.
		/// </summary>
		internal void Ajax(String api, String msgSuccess, String msgFailed) {
			JObject action = new JObject();
			action.Add("actionType", "ajax");
			JObject args = new JObject();
			api = AmisGlobal.Rewrite(api);
			args.Add("api", api);
			JObject msgs = new JObject();
			msgs.Add("success", msgSuccess);
			msgs.Add("failed", msgFailed);
			args.Add("messages", msgs);
			action.Add("args", args);
			this.AddAction(action);
		}

		/// <summary>
		/// The response is stored under the output variable "myResult", so later actions in the
		/// same list can refer to that name.
		/// </summary>
		internal void AjaxWithResult(String api) {
			JObject action = new JObject();
			action.Add("actionType", "ajax");
			JObject args = new JObject();
			args.Add("api", AmisGlobal.Rewrite(api));
			action.Add("args", args);
			action.Add("outputVar", "myResult");
			this.AddAction(action);
		}

		internal void Download(Api api) {
			JObject action = new JObject();
			action.Add("actionType", "download");
			Common.AddExists(action, "api", api);
			this.AddAction(action);
		}

		/// <summary>
		/// The action type is repeated as args.type, the name is an empty string, and the series
		/// and data indexes select the tooltip point.
		/// </summary>
		internal void ShowTip(CompChart chart, int seriesIndex, int dataIndex) {
			JObject action = new JObject();
			action.Add("actionType", "showTip");
			action.Add("componentId", chart.CompId);
			JObject args = new JObject();
			args.Add("type", "showTip");
			args.Add("name", "");
			args.Add("seriesIndex", seriesIndex);
			args.Add("dataIndex", dataIndex);
			action.Add("args", args);
			this.AddAction(action);
		}

		internal void ChangeActiveKey(CompTabs tabs, Int32 activeKey) {
			JObject action = new JObject();
			action.Add("actionType", "changeActiveKey");
			action.Add("componentId", tabs.CompId);
			JObject args = new JObject();
			args.Add("activeKey", activeKey);
			action.Add("args", args);
			this.AddAction(action);
		}

		internal void Expand(InputTree target, int openLevel) {
			JObject action = new JObject();
			action.Add("actionType", "expand");
			action.Add("componentId", target.CompId);
			JObject args = new JObject();
			args.Add("openLevel", openLevel);
			action.Add("args", args);
			this.AddAction(action);
		}

		internal void Collapse(InputTree target) {
			JObject action = new JObject();
			action.Add("actionType", "collapse");
			action.Add("componentId", target.CompId);
			this.AddAction(action);
		}

		internal void SelectAll(InputTransfer target) {
			JObject action = new JObject();
			action.Add("actionType", "selectAll");
			action.Add("componentId", target.CompId);
			this.AddAction(action);
		}

		internal void SelectAll(CompTable target) {
			JObject action = new JObject();
			action.Add("actionType", "selectAll");
			action.Add("componentId", target.CompId);
			this.AddAction(action);
		}

		internal void ClearAll(CompTable target) {
			JObject action = new JObject();
			action.Add("actionType", "clearAll");
			action.Add("componentId", target.CompId);
			this.AddAction(action);
		}

		internal void InitDrag(CompTable target) {
			JObject action = new JObject();
			action.Add("actionType", "initDrag");
			action.Add("componentId", target.CompId);
			this.AddAction(action);
		}

		/// <summary>
		/// The caller picks both the argument name and its value. For example, key "selected" and
		/// expr "data.id &gt; 1" give args {"selected": "data.id &gt; 1"}.
		/// </summary>
		internal void Select(CompTable target, String key, String expr) {
			JObject action = new JObject();
			action.Add("actionType", "select");
			action.Add("componentId", target.CompId);
			JObject args = new JObject();
			args.Add(key, expr);
			action.Add("args", args);
			this.AddAction(action);
		}

		internal void Prev(CompCarousel target) {
			JObject action = new JObject();
			action.Add("actionType", "prev");
			action.Add("componentId", target.CompId);
			this.AddAction(action);
		}

		internal void Next(CompCarousel target) {
			JObject action = new JObject();
			action.Add("actionType", "next");
			action.Add("componentId", target.CompId);
			this.AddAction(action);
		}

		internal void GotoImage(CompCarousel target, Int32 activeIndex) {
			JObject action = new JObject();
			action.Add("actionType", "goto-image");
			action.Add("componentId", target.CompId);
			JObject args = new JObject();
			args.Add("activeIndex", activeIndex);
			action.Add("args", args);
			this.AddAction(action);
		}

		/// <summary>
		/// Both sides are cleared unless a caller passes false for one of them.
		/// </summary>
		internal void ClearSearch(InputTransfer target, Boolean left = true, Boolean right = true) {
			JObject action = new JObject();
			action.Add("actionType", "clearSearch");
			action.Add("componentId", target.CompId);
			JObject args = new JObject();
			args.Add("left", left);
			args.Add("right", right);
			action.Add("args", args);
			this.AddAction(action);
		}

		internal void Rebuild(ServiceController target, String schemaType) {
			JObject action = new JObject();
			action.Add("actionType", "rebuild");
			action.Add("componentId", target.CompId);
			JObject args = new JObject();
			args.Add("schemaType", schemaType);
			action.Add("args", args);
			this.AddAction(action);
		}

		/// <summary>
		/// Title and msg go into a "dialog" object through Common.AddExists, and that object is
		/// always added.
		/// </summary>
		internal void Alert(String title, String msg) {
			JObject action = new JObject();
			action.Add("actionType", "alert");
			JObject dialog = new JObject();
			Common.AddExists(dialog, "title", title);
			Common.AddExists(dialog, "msg", msg);
			action.Add("dialog", dialog);
			this.AddAction(action);
		}

		internal void ToastInfo(String msg) {
			JObject action = new JObject();
			action.Add("actionType", "toast");
			JObject args = new JObject();
			args.Add("msgType", "info");
			args.Add("msg", msg);
			action.Add("args", args);
			this.AddAction(action);
		}

		internal void ToastSuccess(String msg) {
			JObject action = new JObject();
			action.Add("actionType", "toast");
			JObject args = new JObject();
			args.Add("msgType", "success");
			args.Add("msg", msg);
			action.Add("args", args);
			this.AddAction(action);
		}

		/// <summary>
		/// The form is given a fresh "form"+auto-id identity and marked InDialog before Render, so
		/// the rendered body reflects both.
		/// </summary>
		internal void Dialog(String title, FormController form, JObject data, Action<EventAction> onConfirm = null) {
			JObject action = new JObject();
			form.FreeCreate(_Owner.Page, null, "form" + AmisGlobal.GetAutoId());
			form.InDialog = true;
			action.Add("actionType", "dialog");
			JObject dObj = new JObject();
			SetDialogStyle(dObj);
			if (title != null)
				dObj.Add("title", title);
			JObject body = form.Render();
			// Size belongs to the dialog, not the body. A body of {"size":"lg",...} gives a dialog
			// with size "lg" and a body without it.
			if (body.ContainsKey("size")) {
				dObj.Add("size", body["size"]);
				body.Remove("size");
			}
			if (data != null) {
				dObj.Add("data", data);
			}
			dObj.Add("body", body);
			// The form then writes its own actions onto the dialog object after the body has been
			// added.
			form.RenderActions(dObj);
			// A throwaway Component is created on the same page only to turn the callback into
			// event JSON; only its "onEvent" value is copied onto the dialog.
			if (onConfirm != null) {
				Component comp = new Component();
				comp.Create(_Owner.Page, null, null, null);
				comp.AddEvent("confirm", onConfirm);
				JObject ca = comp.Render();
				dObj.Add("onEvent", ca.GetValue("onEvent"));
			}
			action.Add("dialog", dObj);
			this.AddAction(action);
		}

		/// <summary>
		/// Unlike the form overload, the dialog JSON comes from the controller itself, and args are
		/// attached to the action rather than to the dialog.
		/// </summary>
		internal void Dialog(DialogController dialog, JObject args, String title = null) {
			JObject action = new JObject();
			dialog.FreeCreate(_Owner.Page, null, "dialog" + AmisGlobal.GetAutoId());
			action.Add("actionType", "dialog");
			// A NextCondition whose Value is null or empty is written as true; otherwise its text
			// is written as the condition.
			if (dialog.NextCondition != null) {
				String ncVal = dialog.NextCondition.Value;
				if (String.IsNullOrEmpty(ncVal)) {
					action.Add("nextCondition", true);
				} else {
					action.Add("nextCondition", ncVal);
				}
			}
			// The title override is set before Render so it appears in the rendered dialog.
			if (title != null)
				dialog.Title = title;
			var dObj = dialog.Render();
			SetDialogStyle(dObj);
			// Depends on the global CloseOnEsc switch and is applied after rendering.
			if (AmisGlobal.CloseOnEsc)
				dObj.Add("closeOnEsc", true);
			action.Add("dialog", dObj);
			if (args != null)
				action.Add("args", args);
			this.AddAction(action);
		}

		/// <summary>
		/// Builds the same rendered controller JSON as the dialog overload, but under a "drawer"
		/// key with a position. No nextCondition or closeOnEsc is written here.
		/// </summary>
		internal void InternalDrawer(DialogController dialog, String position, String title) {
			JObject action = new JObject();
			dialog.FreeCreate(_Owner.Page, null, "dialog" + AmisGlobal.GetAutoId());
			action.Add("actionType", "drawer");
			if (title != null)
				dialog.Title = title;
			var dObj = dialog.Render();
			dObj.Add("position", position);
			action.Add("drawer", dObj);
			AddAction(action);
		}

		internal void CloseDialog() {
			JObject action = new JObject();
			action.Add("actionType", "closeDialog");
			this.AddAction(action);
		}

		/// <summary>
		/// Args are added only when feedback is given; the feedback is initialised with the owner's
		/// page before rendering.
		/// </summary>
		internal void Confirm(IFeedback feedback = null) {
			JObject action = new JObject();
			action.Add("actionType", "confirm");
			if (feedback != null) {
				feedback.Init(_Owner.Page);
				JObject args = new JObject();
				args.Add("feedback", feedback.Render());
				action.Add("args", args);
			}
			this.AddAction(action);
		}

		/// <summary>
		/// The api is rewritten and set directly on the action. The FormController overload instead
		/// targets a form by its componentId.
		/// </summary>
		internal void Submit(String api) {
			JObject action = new JObject();
			action.Add("actionType", "submit");
			action.Add("api", AmisGlobal.Rewrite(api));
			this.AddAction(action);
		}

		internal void Submit(FormController form) {
			JObject action = new JObject();
			action.Add("actionType", "submit");
			action.Add("componentId", form.CompId);
			this.AddAction(action);
		}

		/// <summary>
		/// The url is rewritten through AmisGlobal.Rewrite, while GoLink passes its link through
		/// unchanged.
		/// </summary>
		internal void GoUrl(String url) {
			JObject action = new JObject();
			action.Add("actionType", "url");
			JObject args = new JObject();
			args.Add("url", AmisGlobal.Rewrite(url));
			action.Add("args", args);
			this.AddAction(action);
		}

		internal void GoLink(string link) {
			JObject action = new JObject();
			action.Add("actionType", "link");
			JObject args = new JObject();
			args.Add("link", link);
			action.Add("args", args);
			this.AddAction(action);
		}

		internal void Clear(ICanSetValue target) {
			JObject action = new JObject();
			action.Add("actionType", "clear");
			action.Add("componentId", target.CompId);
			this.AddAction(action);
		}

		internal void Reset(ICanSetValue target) {
			JObject action = new JObject();
			action.Add("actionType", "reset");
			action.Add("componentId", target.CompId);
			this.AddAction(action);
		}

		internal void Validate(ICanSetValue target) {
			JObject action = new JObject();
			action.Add("actionType", "validate");
			action.Add("componentId", target.CompId);
			this.AddAction(action);
		}

		internal void Focus(Input target) {
			JObject action = new JObject();
			action.Add("actionType", "focus");
			action.Add("componentId", target.CompId);
			this.AddAction(action);
		}

		/// <summary>
		/// Produces the same JSON as the Component overload further down; only the parameter type
		/// differs.
		/// </summary>
		internal void Static(ICanSetValue target) {
			JObject action = new JObject();
			action.Add("actionType", "static");
			action.Add("componentId", target.CompId);
			this.AddAction(action);
		}

		internal void NonStatic(ICanSetValue target) {
			JObject action = new JObject();
			action.Add("actionType", "nonstatic");
			action.Add("componentId", target.CompId);
			this.AddAction(action);
		}

		/// <summary>
		/// Optional parameters are rendered into args; without them the action carries only its
		/// type and target.
		/// </summary>
		internal void NotifyClick(Component target, ClientObject eventParams = null) {
			JObject action = new JObject();
			action.Add("actionType", "click");
			action.Add("componentId", target.CompId);
			if (eventParams != null)
				action.Add("args", eventParams.Render());
			this.AddAction(action);
		}

		/// <summary>
		/// Targets by componentId, and the optional data is attached to the action itself.
		/// </summary>
		internal void Reload(ICanReload target, JObject data=null) {
			JObject action = new JObject();
			action.Add("actionType", "reload");
			action.Add("componentId", target.CompId);
			if (data != null)
				action.Add("data", data);
			this.AddAction(action);
		}

		internal void Show(Component target) {
			JObject action = new JObject();
			action.Add("actionType", "show");
			action.Add("componentId", target.CompId);
			this.AddAction(action);
		}

		internal void Hidden(Component target) {
			JObject action = new JObject();
			action.Add("actionType", "hidden");
			action.Add("componentId", target.CompId);
			this.AddAction(action);
		}

		internal void Disabled(Component target) {
			JObject action = new JObject();
			action.Add("actionType", "disabled");
			action.Add("componentId", target.CompId);
			this.AddAction(action);
		}

		internal void Enabled(Component target) {
			JObject action = new JObject();
			action.Add("actionType", "enabled");
			action.Add("componentId", target.CompId);
			this.AddAction(action);
		}

		/// <summary>
		/// Same output as the ICanSetValue overload, for components that are not value holders.
		/// </summary>
		internal void Static(Component target) {
			JObject action = new JObject();
			action.Add("actionType", "static");
			action.Add("componentId", target.CompId);
			this.AddAction(action);
		}

		internal void NonStatic(Component target) {
			JObject action = new JObject();
			action.Add("actionType", "nonstatic");
			action.Add("componentId", target.CompId);
			this.AddAction(action);
		}

		/// <summary>
		/// The script text is copied as given into the action.
		/// </summary>
		internal void Custom(String script) {
			JObject action = new JObject();
			action.Add("actionType", "custom");
			action.Add("script", script);
			this.AddAction(action);
		}

		/// <summary>
		/// Targets by component name instead of id, appending the parameter as a query: a name
		/// "grid1" with param "id=3" gives target "grid1?id=3". A null or empty param leaves the
		/// plain name.
		/// </summary>
		internal void ReloadByName(ICanReload target, string param = null) {
			JObject action = new JObject();
			action.Add("actionType", "reload");
			var compName = target.CompName;
			if (!String.IsNullOrEmpty(param))
				compName += "?" + param;
			action.Add("target", compName);
			this.AddAction(action);
		}

		/// <summary>
		/// These four parameterless actions carry no component target, only their action type.
		/// </summary>
		internal void Close() {
			JObject action = new JObject();
			action.Add("actionType", "close");
			this.AddAction(action);
		}

		internal void Cancel() {
			JObject action = new JObject();
			action.Add("actionType", "cancel");
			this.AddAction(action);
		}

		internal void Prev() {
			JObject action = new JObject();
			action.Add("actionType", "prev");
			this.AddAction(action);
		}

		internal void Next() {
			JObject action = new JObject();
			action.Add("actionType", "next");
			this.AddAction(action);
		}

		/// <summary>
		/// A null or empty title is replaced with a fixed default title; msg is written even when
		/// null.
		/// </summary>
		internal void ConfirmDialog(String msg, String title = null) {
			if (String.IsNullOrEmpty(title))
				title = "系统提示";
			JObject action = new JObject();
			action.Add("actionType", "confirmDialog");
			JObject dialog = new JObject();
			dialog.Add("title", title);
			dialog.Add("msg", msg);
			action.Add("dialog", dialog);
			this.AddAction(action);
		}

		internal void ConfirmDialog(FormController form) {
		}

		internal void ConfirmDialog(DialogController form) {
		}
	}
}
