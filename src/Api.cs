/*
 * Describes a backend call for a rendered page through fluent setters that each return the same
 * instance, and turns it into JSON in Render. Render emits a bare URL string when only a URL and
 * method were given, and a config object otherwise. A row mapping passed to MapRow is kept until
 * Render, which turns it into adaptor script before deciding the output shape.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SynoLio.Amis
{
    public class Api
    {
        private string _Method;
        private string _Url;

        /// <summary>
        /// Both objects start empty, and Render adds them only when they hold at least one key.
        /// </summary>
        private JObject _Data = new JObject();
        private string _SendOn;
        private JObject _Response = new JObject();
        private string _Adaptor;
        private bool _Silent;
        private string _TrackExpression;
        public Api(string url)
        {
            this._Url = url;
        }
        /// <summary>
        /// Builds script that copies the payload and spreads each row of payload.data.rows, then
        /// appends every key:value pair verbatim as a script expression. For example, {"full":
        /// "row.a + row.b"} gives "return { ...payload, data: payload.data.rows.map(row =&gt; ({
        /// ...row,full:row.a + row.b })) }". It replaces any script set through Adaptor.
        /// </summary>
        private void CheckMapRow()
        {
            if (this._MapRowValues != null)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("return { ...payload, data: payload.data.rows.map(row => ({ ...row");
                foreach (var kv in this._MapRowValues)
                {
                    sb.Append("," + kv.Key + ":" + kv.Value);
                }
                sb.Append(" })) }");
                this._Adaptor = sb.ToString();
            }
        }
        internal JToken Render()
        {
            // This must run before the checks below, so that an adaptor generated from MapRow
            // rules out the bare string form.
            CheckMapRow();
            bool onlyUrl = true;
            if (_Data.Count > 0) onlyUrl = false;
            if (_Response.Count > 0) onlyUrl = false;
            if (!String.IsNullOrEmpty(this._SendOn)) onlyUrl = false;
            if (!String.IsNullOrEmpty(this._TrackExpression)) onlyUrl = false;
            if (!String.IsNullOrEmpty(this._Adaptor)) onlyUrl = false;
            if (_Silent) onlyUrl = false;
            // In this form the method becomes a prefix, so Post with url "/items" gives "post:"
            // followed by the rewritten URL.
            if (onlyUrl)
            {
                string fullUrl = AmisGlobal.Rewrite(this._Url);
                if (!String.IsNullOrEmpty(this._Method))
                {
                    fullUrl = this._Method + ":" + fullUrl;
                }
                return JToken.FromObject(fullUrl);
            }
            JObject config = new JObject();
            config.Add("url", AmisGlobal.Rewrite(this._Url));
            Common.AddExists(config, "method", this._Method);
            Common.AddExists(config, "sendOn", this._SendOn);
            Common.AddExists(config, "adaptor", this._Adaptor);
            Common.AddExists(config, "silent", this._Silent);
            Common.AddExists(config, "trackExpression", this._TrackExpression);
            if (this._Data.Count > 0) config.Add("data", this._Data);
            if (this._Response.Count > 0) config.Add("responseData", this._Response);
            return config;
        }
        public Api Get() { this._Method = "get"; return this; }
        public Api Post() { this._Method = "post"; return this; }
        public Api Put() { this._Method = "put"; return this; }
        public Api Delete() { this._Method = "delete"; return this; }
        /// <summary>
        /// JObject.Add throws if the key is already present, so each data key can be added only
        /// once; the same holds for Response.
        /// </summary>
        public Api Data(string item, string value) { this._Data.Add(item, value); return this; }
        public Api DataOld() { this._Data.Add("&", JToken.FromObject("$$")); return this; }
        public Api SendOn(string value) { this._SendOn = value; return this; }
        public Api TrackExpression(string value) { this._TrackExpression = value; return this; }
        public Api Response(string key, object value) { this._Response.Add(key, JToken.FromObject(value)); return this; }
        public Api ResponseOld() { return this.Response("&", "$$"); }
        public Api Adaptor(string adaptor) { this._Adaptor = adaptor; return this; }

        /// <summary>
        /// Stays null until MapRow is called, and only a non-null value makes CheckMapRow build an
        /// adaptor.
        /// </summary>
        private Dictionary<string, string> _MapRowValues;
        public Api MapRow(Dictionary<string, string> values)
        {
            this._MapRowValues = values;
            return this;
        }

        /// <summary>
        /// Nothing resets this flag, and setting it forces the object form in Render.
        /// </summary>
        public Api Silent()
        {
            this._Silent = true;
            return this;
        }
    }
}
