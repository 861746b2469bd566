/*
 * Builds the JSON for an "each" component that repeats content over an array. SetBody creates the
 * body controller, and DoRenderComps writes the base fields before letting that controller render
 * its body under the "items" key.
 */
using Newtonsoft.Json.Linq;
using System;

namespace SynoLio.Amis
{
    /// <summary>
    /// 通过数组生成循环渲染的组件。
    /// </summary>
    public class CompEach : Component, ICanSetValue
    {
        Controller _Body;

        internal override bool DefaultRenderName() => true;

        internal override string GetCompType()
        {
            return "each";
        }

        internal override void DoRenderComps(JObject comp)
        {
            base.DoRenderComps(comp);
            // Without a prior SetBody call, "items" is left out.
            if (_Body != null) _Body.DefaultRenderBody(comp, "items");
        }

        /// <summary>
        /// 指定追加的Body部分。
        /// </summary>
        /// <typeparam name="T"></typeparam>
        public void SetBody<T>() where T : Controller
        {
            _Body = Activator.CreateInstance<T>();
            _Body.FreeCreate(Page, null, null);
        }

        public CompEach() { }
    }
}
