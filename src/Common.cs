/*
 * Static helpers for building component JSON with Newtonsoft JObject, reflecting over types and
 * fields, and formatting strings. The AddExists overloads add a property only when its value is
 * non-empty, non-zero, true or non-null, so default values stay out of the output. GetJsonComps
 * and GetPropComps turn component arrays into a JArray by calling each component's Render.
 * ExecAction runs a caller's delegate on a fresh ExecAction and copies what it rendered into a
 * target object. The remaining helpers work on their own: escaping, name casing, reflection
 * lookups and parsing a semicolon list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace SynoLio.Amis
{
    public static class Common
    {
        /// <summary>
        /// Serializes any non-null object with JToken.FromObject; unlike the string overload, an
        /// empty string is still added.
        /// </summary>
        public static void AddExists2(this Newtonsoft.Json.Linq.JObject comp, string prop, object value)
        {
            if (value != null)
            {
                comp.Add(prop, Newtonsoft.Json.Linq.JToken.FromObject(value));
            }
        }

        /// <summary>
        /// Skips null and empty strings. JObject.Add throws if prop is already present, so each
        /// name may be added only once.
        /// </summary>
        public static void AddExists(this Newtonsoft.Json.Linq.JObject comp, string prop, string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                comp.Add(prop, value);
            }
        }


        /// <summary>
        /// Adds the Api's rendered form, not a serialization of the Api object.
        /// </summary>
        public static void AddExists(this Newtonsoft.Json.Linq.JObject comp, string prop, Api value)
        {
            if (value != null)
            {
                comp.Add(prop, value.Render());
            }
        }


        /// <summary>
        /// Zero counts as unset, so a real value of 0 is never written.
        /// </summary>
        public static void AddExists(this Newtonsoft.Json.Linq.JObject comp, string prop, int value)
        {
            if (value != 0)
            {
                comp.Add(prop, value);
            }
        }


        /// <summary>
        /// Only true is written; false is dropped.
        /// </summary>
        internal static void AddExists(this Newtonsoft.Json.Linq.JObject comp, string prop, bool value)
        {
            if (value)
            {
                comp.Add(prop, value);
            }
        }


        /// <summary>
        /// Parses "value=label" segments separated by ';'. Example: "a=Apple;b" gives (a, Apple)
        /// and (b, b), because the label falls back to the value. Text after a second '=' is
        /// ignored, an empty segment such as one from a trailing ';' yields an item with empty
        /// value and label, and data must not be null.
        /// </summary>
        internal static List<ListItem> ConvertFrom(string data)
        {
            List<ListItem> items = new List<ListItem>();

            string[] itemStrings = data.Split(';');

            foreach (string itemString in itemStrings)
            {
                ListItem item = new ListItem();
                string[] keyValue = itemString.Split('=');

                item.Value = keyValue[0];
                item.Label = keyValue.Length > 1 ? keyValue[1] : keyValue[0];

                items.Add(item);
            }

            return items;
        }

        /// <summary>
        /// Non-generic types give FullName, generic parameters give their bare name, and generic
        /// types recurse into their arguments. Example: List&lt;int&gt; becomes
        /// System.Collections.Generic.List&lt;System.Int32&gt;, after the "`1" arity suffix is cut
        /// from "List`1".
        /// </summary>
        public static string GetFriendlyTypeName(Type type)
        {
            if (type.IsGenericParameter)
            {
                return type.Name;
            }

            if (!type.IsGenericType)
                return type.FullName;

            StringBuilder builder = new StringBuilder();
            var name = type.Name;
            var index = name.IndexOf("`");
            builder.AppendFormat("{0}.{1}", type.Namespace, name.Substring(0, index));
            builder.Append('<');
            var first = true;
            foreach (var arg in type.GetGenericArguments())
            {
                if (!first)
                {
                    builder.Append(',');
                }
                builder.Append(GetFriendlyTypeName(arg));
                first = false;
            }
            builder.Append('>');
            return builder.ToString();
        }

        /// <summary>
        /// Null, DBNull and strings that are only whitespace are empty; any other value, including
        /// 0, is not.
        /// </summary>
        public static bool IsEmpty(object avalue)
        {
            if (avalue is string)
            {
                return avalue.ToString().Trim() == "";
            }
            else
            {
                return (avalue == null || avalue == DBNull.Value);
            }
        }

        static bool NeedEscape(string src, int i)
        {
            char c = src[i];
            return c < 32 || c == '"' || c == '\\'
                // Broken lead surrogate
                || (c >= '\uD800' && c <= '\uDBFF' &&
                    (i == src.Length - 1 || src[i + 1] < '\uDC00' || src[i + 1] > '\uDFFF'))
                // Broken tail surrogate
                || (c >= '\uDC00' && c <= '\uDFFF' &&
                    (i == 0 || src[i - 1] < '\uD800' || src[i - 1] > '\uDBFF'))
                // To produce valid JavaScript
                || c == '\u2028' || c == '\u2029'
                // Escape "</" for <script> tags
                || (c == '/' && i > 0 && src[i - 1] == '<');
        }

        public static string EscapeString(string src)
        {
            var sb = new StringBuilder();
            int start = 0;
            for (int i = 0; i < src.Length; i++)
                if (NeedEscape(src, i))
                {
                    sb.Append(src, start, i - start);
                    switch (src[i])
                    {
                        case '\b': sb.Append("\\b"); break;
                        case '\f': sb.Append("\\f"); break;
                        case '\n': sb.Append("\\n"); break;
                        case '\r': sb.Append("\\r"); break;
                        case '\t': sb.Append("\\t"); break;
                        case '\"': sb.Append("\\\""); break;
                        case '\\': sb.Append("\\\\"); break;
                        case '/': sb.Append("\\/"); break;
                        default:
                            sb.Append("\\u");
                            sb.Append(((int)src[i]).ToString("x04")); break;
                    }
                    start = i + 1;
                }
            sb.Append(src, start, src.Length - start);
            return sb.ToString();
        }

        /// <summary>
        /// Only the first character is lowercased; null or empty input returns "".
        /// </summary>
        public static string FirstLowerCase(string s)
        {
            if (string.IsNullOrEmpty(s))
                return "";

            return (s[0].ToString().ToLower() + s.Substring(1));
        }

        /// <summary>
        /// Appends CRLF after every element, so the result ends with a line break; null elements
        /// become empty lines, and a null or empty array returns null.
        /// </summary>
        public static string GetText(string[] strings)
        {
            if (strings == null)
                return null;
            if (strings.Length == 0)
                return null;

            string result = "";
            foreach (var s in strings)
            {
                result += Convert.ToString(s) + "\r\n";
            }

            return result;

        }

        /// <summary>
        /// Numbers the type 0 and each ancestor 1, 2 and so on upward, then sorts descending by the
        /// declaring type's number, so base-class fields come first. The sort is stable, so fields
        /// from one type keep the order GetFields returned.
        /// </summary>
        internal static IEnumerable<FieldInfo> GetOrderedFields(Type type)
        {
            var lookup = new Dictionary<Type, int>();
            var count = 0;

            // Set lookup to account for inheritors
            // with unique property names
            lookup[type] = count++;
            for (var parent = type.BaseType;
                parent != null;
                parent = parent.BaseType)
            {
                lookup[parent] = count;
                count++;
            }

            // Order the properties by the lookup items
            return type.GetFields()
                .OrderByDescending(prop => lookup[prop.DeclaringType]);
        }

        /// <summary>
        /// Runs the delegate on a new EventAction owned by owner and discards it.
        /// </summary>
        internal static void TestAction(Component owner, Action<EventAction> action)
        {
            EventAction act = new EventAction(owner);
            action(act);
        }

        internal static void TestExecAction(Component owner, Action<ExecAction> action)
        {
            ExecAction act = new ExecAction(owner);
            action(act);
        }


        /// <summary>
        /// Does nothing when execAction is null. Otherwise every property of RenderOwner is copied
        /// into comp, or, when actionKey is given, into a new object stored under that key. Entries
        /// of a nested args object are lifted to the same level and the args key is removed, so
        /// args names must not clash with the other names.
        /// </summary>
        internal static void ExecAction(Component owner, Newtonsoft.Json.Linq.JObject comp, Action<ExecAction> execAction, string actionKey)
        {
            if (execAction != null)
            {

                ExecAction act = new ExecAction(owner);
                execAction(act);
                Newtonsoft.Json.Linq.JObject actionRender = act.RenderOwner;

                Newtonsoft.Json.Linq.JObject actionOwner = comp;

                if (!string.IsNullOrEmpty(actionKey))
                {
                    actionOwner = new Newtonsoft.Json.Linq.JObject();
                }
                foreach (var prop in actionRender)
                {
                    actionOwner.Add(prop.Key, prop.Value);
                }
                if (actionRender.ContainsKey("args"))
                {
                    foreach (var prop in actionRender["args"] as Newtonsoft.Json.Linq.JObject)
                    {
                        actionOwner.Add(prop.Key, prop.Value);
                    }
                    actionOwner.Remove("args");
                }


                if (!string.IsNullOrEmpty(actionKey))
                {
                    comp.Add(actionKey, actionOwner);
                }

            }
        }

        internal static bool AttrExists(MemberInfo e, Type attrtype)
        {
            if (e == null)
                return false;
            Attribute attr = Attribute.GetCustomAttribute(e, attrtype);
            return (attr != null);
        }

        /// <summary>
        /// Besides string and CLR primitives, any type whose full name starts with "System."
        /// counts, so DateTime, decimal and Guid also qualify.
        /// </summary>
        internal static bool IsPrimitive(Type t)
        {
            if (t == typeof(string))
                return true;
            if (t.IsPrimitive)
                return true;
            if (t.FullName.StartsWith("System."))
                return true;
            return false;
        }

        /// <summary>
        /// A DynComponent is replaced by its Dest before rendering; the output keeps the input
        /// order.
        /// </summary>
        internal static Newtonsoft.Json.Linq.JArray GetJsonComps(params Component[] comps)
        {
            Newtonsoft.Json.Linq.JArray arr = new Newtonsoft.Json.Linq.JArray();
            foreach (var comp in comps)
            {
                var rc = comp;
                if (comp is DynComponent)
                {
                    rc = (comp as DynComponent).Dest;
                }


                arr.Add(rc.Render());
            }


            return arr;
        }


        /// <summary>
        /// A QItem is rendered as it is. Any other component's render output is split: its label
        /// moves to a wrapper and the rest becomes the wrapper's content. A non-zero Span is added
        /// to either form.
        /// </summary>
        internal static Newtonsoft.Json.Linq.JArray GetPropComps(Component[] comps)
        {
            Newtonsoft.Json.Linq.JArray arr = new Newtonsoft.Json.Linq.JArray();
            Newtonsoft.Json.Linq.JObject last = null;
            foreach (var comp in comps)
            {
                Newtonsoft.Json.Linq.JObject wrap;

                if (comp is QItem)
                {
                    wrap = comp.Render();
                }
                else
                {
                    wrap = new Newtonsoft.Json.Linq.JObject();

                    last = comp.Render();
                    wrap.Add("label", last.GetValue("label"));
                    last.Remove("label");
                    wrap.Add("content", last);

                }

                if (comp.Span != 0)
                    wrap.Add("span", comp.Span);


                arr.Add(wrap);
            }


            return arr;
        }

        /// <summary>
        /// Example: "LabelWidth" gives "label-width"; each capital after the first is split
        /// separately, so "ID" gives "i-d".
        /// </summary>
        internal static string ToKebabCase(string str)
        {
            return string.Concat(str.Select((x, i) => i > 0 && char.IsUpper(x) ? "-" + x.ToString() : x.ToString())).ToLower();
        }
    }
}
