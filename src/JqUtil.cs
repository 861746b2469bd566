/*
 * Static helpers that build jQuery statement strings for an element id, to show, hide, read and
 * write values, text, html and attributes. The id is spliced into the selector as it stands.
 * Setter values go through JsUtil.VarToJsonValue, and the double quotes are then changed to single
 * quotes so the literal fits inside the generated call.
 */
using System;
using Newtonsoft.Json;

namespace SynoLio.Amis
{
    public class JqUtil
    {
        public static string Show(string id)
        {
            return "$('#" + id + "').show()";
        }
       
        public static string Hide(string id)
        {
            return "$('#" + id + "').hide()";
        }
        public static string Visible(string id, bool value)
        {
            if (value)
                return Show(id);
            else return Hide(id);
        }
        public static string Val(string id)
        {
            return string.Format("$('#{0}').val()", id);

        }
        public static string Val(string id, object value)
        {

            // For example, Val("a", "x") gives $('#a').val('x'); an empty value gives .val('')
            // because VarToJsonValue returns a pair of quotes.
            return "$('#" + id + "').val(" +JsUtil.VarToJsonValue(value).Replace("\"","'") + ");";
        }

        public static string Text(string id)
        {

            // The Text and Html getters end with a semicolon while the Val getter does not, so
            // only Val's output can be embedded inside a larger expression.
            return "$('#" + id + "').text();";
        }
        public static string Text(string id, object value)
        {

            return "$('#" + id + "').text(" + JsUtil.VarToJsonValue(value).Replace("\"", "'") + ");";
        }
        public static string Html(string id)
        {

            return "$('#" +id+ "').html();";
        }
        public static string Html(string id, string value)
        { 
            if (value == null)
                value = "";
            // Html is the only setter here that keeps double-quoted JSON escaping, with
            // HTML-sensitive characters escaped; null is written as an empty string.
            return "$('#" + id + "').html(" + JsonConvert.ToString(value, '"', StringEscapeHandling.EscapeHtml) + ");";
        }
  
        public static string Readonly(string id, bool value)
        {
            return "$('#" + id + "').attr('readonly'," + JsUtil.VarToJsonValue(value) + ");";
        }
        public static string Disabled(string id, bool value)
        {
            return "$('#" + id + "').attr('disabled'," + JsUtil.VarToJsonValue(value) + ");";
        }

        public static string DisabledInput(string id, bool value)
        {
            // Targets the input elements inside the element with this id, not the element itself.
            return "$('#" + id + " input').attr('disabled'," + JsUtil.VarToJsonValue(value) + ");";
        }
        public static string Checked(string id,Object value)
        { 
            // Checked sets the property through prop, while Readonly and Disabled set attributes
            // through attr.
            return "$('#" + id + "').prop('checked'," + JsUtil.VarToJsonValue(value) + ");";
        }
    }
}
