/*
 * Builds the JSON for a "list" component. DoRenderComps writes the base fields, then assembles a
 * "listItem" object from the optional body controller and optional action commands.
 */
using Newtonsoft.Json.Linq;
using System;

namespace SynoLio.Amis
{
    /// <summary>
    /// 列表展示组件。
    /// </summary>
    public class CompList : Component, ICanSetValue
    {
        Controller _Body;
        Command[] _BodyActions;

        internal override bool DefaultRenderName() => false;

        internal override string GetCompType()
        {
            return "list";
        }

        internal override void DoRenderComps(JObject comp)
        {
            base.DoRenderComps(comp);

            JObject jListItem = new JObject();
            if (_Body != null)
            {
                // A direct subclass of Controller renders its body straight into listItem with no
                // key, while deeper subclasses are rendered whole and stored under "body".
                if (_Body.GetType().BaseType == typeof(Controller)) _Body.DefaultRenderBody(jListItem, null);
                else jListItem.Add("body", _Body.Render());
            }
            if (_BodyActions != null) jListItem.Add("actions", Common.GetJsonComps(_BodyActions));
            // Assigned even when neither body nor actions is set, giving an empty object, and
            // replaces any "listItem" the base wrote.
            comp["listItem"] = jListItem;
        }

        /// <summary>
        /// 指定列表项的内容部分。
        /// </summary>
        /// <typeparam name="T"></typeparam>
        public void SetBody<T>() where T : Controller
        {
            _Body = Activator.CreateInstance<T>();
            _Body.FreeCreate(Page, null, null);
        }

        /// <summary>
        /// 列表项操作。
        /// </summary>
        /// <param name="actionList"></param>
        public void SetActionList(params Command[] actionList)
        {
            // Calling with no arguments stores an empty array, which is not null, so an "actions"
            // entry is still written.
            _BodyActions = actionList;
        }

        /// <summary>
        /// 列表项点击事件。
        /// </summary>
        /// <param name="action"></param>
        public void OnItemClick(Action<Amis.EventAction> action)
        {
            // The handler is registered under the "itemClick" event name.
            AddEvent("itemClick", action);
        }

        public CompList() { }
    }
}
