/*
 * Produces JSON fragments for the client. ClientObject gathers named values into one object that
 * Render returns. The two FeedBack types implement IFeedback: the plain one renders a fixed title
 * and body. The generic one builds a controller of type T in Init and renders that controller's
 * output.
 */
using Newtonsoft.Json.Linq;

namespace SynoLio.Amis
{
    public class ClientObject
    {
        private JObject _Value = new JObject();

        internal JObject Render()
        {
            return _Value;
        }

        public void Add(string name, object value)
        {
            // A script value is stored as its script and null as a JSON null; anything else is
            // serialized with JToken.FromObject. A repeated name throws, because JObject.Add
            // rejects duplicate keys.
            if (value is GenericScriptValue) _Value.Add(name, value.ToString()); else _Value.Add(name, value == null ? null : JToken.FromObject(value));
        }
        /// <summary>
        /// These overloads use the component's CompName or the state item's Name as the key.
        /// </summary>
        public void Add(DynValue comp, object value) { Add(comp.CompName, value); }
        public void Add(StateItem item, object value) { Add(item.Name, value); }
    }
    public class FeedBack : IFeedback
    {
        private string _Title;
        private string _Body;
        private string _VisibleOn;
        public FeedBack(string title,string body,string visibleOn=null) {
            _Title = title;
            _Body = body;
            _VisibleOn = visibleOn;
        }
        JObject IFeedback.Render()
        {
            JObject ret = new JObject();
            ret["title"] = _Title;
            ret["body"] = _Body;
            Common.AddExists(ret, "visibleOn", _VisibleOn);
            return ret;
        }

        void IFeedback.Init(PageController page)
        {
        }
    }

    public class FeedBack<T>:IFeedback where T:Controller
    {
        private Controller _Controller;
        private bool _SkipRestOnCancel;

        public FeedBack(bool skipRestOnCancel=false)
        {
            _SkipRestOnCancel = skipRestOnCancel;
        }
        /// <summary>
        /// Render depends on the controller created here, so Init has to run first. Each call
        /// creates a new instance of T.
        /// </summary>
        void IFeedback.Init(PageController page)
        {
            _Controller =System.Activator.CreateInstance<T>();
            _Controller.FreeCreate(page,null,null);
        }

        JObject IFeedback.Render()
        {
            // The skipRestOnCancel flag is added to the controller's own rendered object.
            JObject ret = _Controller.Render();
            Common.AddExists(ret, "skipRestOnCancel", _SkipRestOnCancel);
            return ret;
        }
    }

    public class ClientArgs
    {
        public void SetValue(Output comp, ScriptValue value)
		{

		}
    }
}
