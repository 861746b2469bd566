/*
 * Builds the JSON schema object for one UI component, configured from custom attributes on a
 * reflected member. Create records the page, owner, name and member, reads each supported
 * attribute into a private field, and runs before and after hooks around that work. Render turns
 * those fields, the state bag, data, stored event handlers and free-form Props into a JObject.
 * Subclasses fill in through virtual hooks at fixed points, and the finished object may be wrapped
 * in a container. Event handlers are kept as delegates and run only when Render builds the
 * "onEvent" block.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using Newtonsoft.Json.Linq;

namespace SynoLio.Amis
{
    /// <summary>
    /// Create must run before Render, because Render reads fields that Create fills from the
    /// member's attributes; components built without a member keep the defaults below.
    /// </summary>
    public class Component
    {
        /// <summary>
        /// The reflected member whose attributes configure this component; when it is null, Create
        /// skips all attribute reading.
        /// </summary>
        MemberInfo _InternalInfo = null;
        bool _Visible = true;
        string _ClassName = null;
        string _ImageCss = null;
        /// <summary>
        /// Free-form extra keys, copied into the rendered object after every built-in key and
        /// before child components are rendered.
        /// </summary>
        JObject _Props = new JObject();
        string _Mode = null;
        string _Icon = null;
        string _IconPosition = null;
        string _Tpl = null;
        string _Formula = null;
        string _Text = null;
        string _Format = null;
        bool _NoWrapWithPanel = false;
        bool _Draggable = false;
        string _Remark = null;
        string _Wrapper = null;
        int _Span=0;


        /// <summary>
        /// Collects the rendered event blocks, keyed by event name, and is added to the output as
        /// "onEvent" only when it is non-empty.
        /// </summary>
        JObject _OnEvent = new JObject();

        /// <summary>
        /// Event name to handler; handlers run only inside Render, each one against a fresh
        /// EventAction.
        /// </summary>
        Dictionary<string, Action<EventAction>> _Events = new Dictionary<string, Action<EventAction>>();


        private PageController _Page;
        private Controller _Owner;
        private GroupInfo _Group;
        private int _GridColumns;
        private string _Name;
        private string _Id;
        /// <summary>
        /// Set from a name containing "__" in Create, then overridden by a MapAttribute or
        /// SetMapName; when it is empty, MapName falls back to CompName.
        /// </summary>
        private string _MapName;
        private int _Index;
        private bool _Static;
        private string _DescLabel;
        private string _DescDetail;
        private string _DescLabelCss;
        private int _SmValue;
        private string _Hint;
        private bool _IsEmbed;
        private string _Placeholder;
        private string _StaticPlaceholder;
        private string _StaticSchema;
        /// <summary>
        /// Kept only when a HorizontalAttribute is present; its four settings become the
        /// "horizontal" block in Render.
        /// </summary>
        private HorizontalAttribute _HoriAttr;
        private string _ColumnClassName;
        private string _PanelClassName;
        private bool _InlineUse;
        private bool _InlineDis;
        private bool _Multi;
        private string _Service;
        private bool _Resizable;
        /// <summary>
        /// Data set through SetData or SetDataItem; Render merges it into, or stores it as, the
        /// "data" key.
        /// </summary>
        private JToken _Data;

        /// <summary>
        /// Create sets this to the owner, and it can be reassigned later.
        /// </summary>
        internal Component Parent { get; set; }
        /// <summary>
        /// When set, it is rendered recursively and written under "addOn".
        /// </summary>
        internal Component Addon { get; set; }
        public PageController Page { get { return _Page; } }
        public Controller Owner { get { return _Owner; } }
        public int CompIndex { get { return _Index; } }

        public MemberInfo InternalInfo { get { return _InternalInfo; } }

        /// <summary>
        /// Builds an id by prefixing this component's name with each named ancestor controller's
        /// name, nearest ancestor first. Example: "name" owned by controller "form", owned by
        /// "tab", owned by a page gives "form_name", then "tab_form_name", and the walk stops at
        /// the page.
        /// </summary>
        private string GetDefaultId()
        {
            if (this is PageController) return "page";
            else
            {
                string sValue = _Name;
                Controller c = this.Owner;
                while (c != null)
                {
                    // Controllers with an empty name add no prefix, so no doubled underscores
                    // appear.
                    if (!string.IsNullOrEmpty(c._Name) && !(c is PageController))
                        sValue = c._Name + "_" + sValue;
                    c = c.Owner;
                    // Page names are never prefixed, and the walk ends at the first page above,
                    // so a page controller never shows up in a child's id.
                    if (c is PageController) 
                        c = null;
                }
                return sValue;
            }
        }

        /// <summary>
        /// Runs during Create; it sets an id only when the member carries an IdAttribute, using its
        /// value, or the default id when that value is empty. An id already set is kept.
        /// </summary>
        private void SetupId()
        {
            if (!string.IsNullOrEmpty(_Id)) return;
            IdAttribute attr = Attribute.GetCustomAttribute(this.InternalInfo, typeof(IdAttribute)) as IdAttribute;
            if (attr != null)
            {
                if (!string.IsNullOrEmpty(attr.Value))
                {
                    _Id = attr.Value;
                }
                else
                {
                    _Id = GetDefaultId();
                }
            }

        }

        /// <summary>
        /// Builds the id on first request when none is set yet, and stores it. Render writes _Id as
        /// it is stored, so a component gets an "id" key only after an IdAttribute or an earlier
        /// GetId or CompId call has set it.
        /// </summary>
        internal string GetId()
        {
            if (string.IsNullOrEmpty(_Id))
            {
                _Id = GetDefaultId();
            }
            return _Id;
        }
        
        /// <summary>
        /// Each attribute is checked in turn and overwrites _Mode, so when several are present the
        /// last one in this order wins. Example: Horizontal plus Normal gives "normal", but
        /// _HoriAttr is still kept.
        /// </summary>
        internal void SetupMode(MemberInfo info)
        {
            if (Common.AttrExists(info, typeof(HorizontalAttribute)))
            {
                _Mode = "horizontal";
                _HoriAttr = Attribute.GetCustomAttribute(info, typeof(HorizontalAttribute)) as HorizontalAttribute;
            }
            if (Common.AttrExists(info, typeof(VerticalAttribute)))
            {
                _Mode = "vertical";
            }
            if (Common.AttrExists(info, typeof(LineAttribute)))
            {
                _Mode = "line";
            }
            if (Common.AttrExists(info, typeof(ChromeAttribute)))
            {
                _Mode = "chrome";
            }
            if (Common.AttrExists(info, typeof(TiledAttribute)))
            {
                _Mode = "tiled";
            }
            if (Common.AttrExists(info, typeof(CardAttribute)))
            {
                _Mode = "card";
            }
            if (Common.AttrExists(info, typeof(InlineAttribute)))
            {
                _Mode = "inline";
            }
            if (Common.AttrExists(info, typeof(RowAttribute)))
            {
                _Mode = "row";
            }
            if (Common.AttrExists(info, typeof(NormalAttribute)))
            {
                _Mode = "normal";
            }
        }

        /// <summary>
        /// A GroupAttribute creates a fresh GroupInfo; the vertical, toolbar, gap and visible-on
        /// attributes are read only when it is present.
        /// </summary>
        internal void SetupGroup(MemberInfo info)
        {
            GroupAttribute attr = Attribute.GetCustomAttribute(info, typeof(GroupAttribute)) as GroupAttribute;
            if (attr != null)
            {
                _Group = new GroupInfo();
                _Group.Count = attr.Value;
                _Group.Label = attr.Label;
                _Group.LabelCss = attr.LabelCss;
                _Group.Desc = attr.Desc;
                _Group.IsVertical = Common.AttrExists(info, typeof(GroupIsVerticalAttribute));
                _Group.WithToolbar = Common.AttrExists(info, typeof(GroupWithToolbarAttribute));
                GroupGapAttribute gap = Attribute.GetCustomAttribute(info, typeof(GroupGapAttribute)) as GroupGapAttribute;
                if (gap != null) _Group.Gap = gap.Value;

                GroupVisibleOnAttribute vis = Attribute.GetCustomAttribute(info, typeof(GroupVisibleOnAttribute)) as GroupVisibleOnAttribute;
                if (vis != null) _Group.VisibleOn = vis.Value;
            }
        }

        internal void SetupGrid(MemberInfo info)
        {
            GridAttribute attr = Attribute.GetCustomAttribute(info, typeof(GridAttribute)) as GridAttribute;
            if (attr != null)
                _GridColumns = attr.Value;
        }

        internal void SetupRemark(MemberInfo info)
        {
            RemarkAttribute attr = Attribute.GetCustomAttribute(info, typeof(RemarkAttribute)) as RemarkAttribute;
            if (attr != null) _Remark = attr.Value;

        }

        internal void SetupNoWrapWithPanel(MemberInfo info)
        {
            _NoWrapWithPanel = Common.AttrExists(info, typeof(NoWrapWithPanelAttribute));
        }

        /// <summary>
        /// A TitleAttribute with a null Value stores the marker text "NULL". Render treats that
        /// marker as "emit no title", which differs from having no TitleAttribute at all only in
        /// that Title is non-null.
        /// </summary>
        internal void SetupTitle(MemberInfo info)
        {
            TitleAttribute attr = Attribute.GetCustomAttribute(info, typeof(TitleAttribute)) as TitleAttribute;
            if (attr != null)
            {
                if (attr.Value != null)
                {
                    this.Title = attr.Value;
                    this.SubTitle = attr.SubValue;
                }
                else
                {
                    this.Title = "NULL";
                }
            }
        }

        internal void SetupIcon(MemberInfo info)
        {
            IconAttribute attr = Attribute.GetCustomAttribute(info, typeof(IconAttribute)) as IconAttribute;
            if (attr != null)
            {
                _Icon = attr.Value;
                // Only a right-hand position is recorded; otherwise _IconPosition stays null.
                if (attr.Right) _IconPosition = "right";
            }
        }

        internal void SetupSize(MemberInfo info)
        {
            SizeAttribute attr = Attribute.GetCustomAttribute(info, typeof(SizeAttribute)) as SizeAttribute;
            if (attr != null)
                this.CompSize = attr.Value;
        }

        internal void SetupVisibleOn(MemberInfo info)
        {
            VisibleOnAttribute attr = Attribute.GetCustomAttribute(info, typeof(VisibleOnAttribute)) as VisibleOnAttribute;
            if (attr != null)
            {
                this.VisibleOn = attr.Value;
            }
        }

        internal void SetupStatic(MemberInfo info)
        {
            if (Common.AttrExists(info, typeof(StaticAttribute))) _Static = true;
        }

        /// <summary>
        /// Returns the style level from the member's attributes; later checks overwrite earlier
        /// ones, so with several present "link" beats "light", and so on back up the list. It
        /// returns null when none is present or the member is null.
        /// </summary>
        internal string GetLevel()
        {
            string sResult = null;
            if (Common.AttrExists(this.InternalInfo, typeof(PrimaryAttribute))) sResult = "primary";
            if (Common.AttrExists(this.InternalInfo, typeof(SecondaryAttribute))) sResult = "secondary";
            if (Common.AttrExists(this.InternalInfo, typeof(DangerAttribute))) sResult = "danger";
            if (Common.AttrExists(this.InternalInfo, typeof(WarningAttribute))) sResult = "warning";
            if (Common.AttrExists(this.InternalInfo, typeof(InfoAttribute))) sResult = "info";
            if (Common.AttrExists(this.InternalInfo, typeof(SuccessAttribute))) sResult = "success";
            if (Common.AttrExists(this.InternalInfo, typeof(DarkAttribute))) sResult = "dark";
            if (Common.AttrExists(this.InternalInfo, typeof(LightAttribute))) sResult = "light";
            if (Common.AttrExists(this.InternalInfo, typeof(LinkAttribute))) sResult = "link";
            return sResult;
        }

        internal void SetIcon(string icon)
        {
            _Icon = icon;
        }

        /// <summary>
        /// Order matters: page, owner, name, member and index are stored first, then the before
        /// hooks run, then attributes are read, then DoCreate and OnCreate run, so the after hooks
        /// see every attribute-derived field.
        /// </summary>
        internal void Create(PageController page, Controller owner = null, string name = null, MemberInfo info = null, int index = -1)
        {
            _Page = page;
            _Owner = owner;
            if (_Owner != null)
            {
                // Parent is seeded from the owner only when one is given; otherwise it keeps any
                // value it already had.
                this.Parent = this.Owner;
            }

            _Name = name;
            if (!string.IsNullOrEmpty(_Name))
            {
                // A name containing a double underscore derives a map name from the text before
                // the first '-'. Example: "city__0-2" gives "city__0", which Render later cuts at
                // the first '_' to write the name "city".
                if (_Name.IndexOf("__") != -1)
                {
                     _MapName = _Name.Split('-')[0];
                }
            }
            _InternalInfo = info;
            _Index = index;
            // The before hooks run before any attribute is read, so fields they set can still be
            // overwritten by attributes below.
            DoBeforeCreate();
            OnBeforeCreate();
            if (_InternalInfo != null)
            {

                // The id is set up first, before any of the other attributes are read.
                SetupId();


                MapAttribute map = Attribute.GetCustomAttribute(_InternalInfo, typeof(MapAttribute)) as MapAttribute;
                if (map != null)
                {
                    // An explicit MapAttribute replaces a map name derived from a "__" name.
                    _MapName = map.Value;
                }


                DescAttribute desc = Attribute.GetCustomAttribute(_InternalInfo, typeof(DescAttribute)) as DescAttribute;
                if (desc != null)
                {
                    _DescLabel = desc.Label;
                    _DescDetail = desc.Detail;
                    _DescLabelCss = desc.Css;
                }

                TextAttribute txt = Attribute.GetCustomAttribute(_InternalInfo, typeof(TextAttribute)) as TextAttribute;
                if (txt != null) _Text = txt.Value;

                FormatAttribute fmt = Attribute.GetCustomAttribute(_InternalInfo, typeof(FormatAttribute)) as FormatAttribute;
                if (fmt != null) _Format = fmt.Value;

                FormulaAttribute frm = Attribute.GetCustomAttribute(_InternalInfo, typeof(FormulaAttribute)) as FormulaAttribute;
                if (frm != null) _Formula = frm.Value;

                TplAttribute tpl = Attribute.GetCustomAttribute(_InternalInfo, typeof(TplAttribute)) as TplAttribute;
                if (tpl != null) _Tpl = tpl.Value;

                WrapperAttribute wr = Attribute.GetCustomAttribute(_InternalInfo, typeof(WrapperAttribute)) as WrapperAttribute;
                if (wr != null) _Wrapper = wr.Value;

                CssAttribute css = Attribute.GetCustomAttribute(_InternalInfo, typeof(CssAttribute)) as CssAttribute;
                if (css != null) _ClassName = css.Value;

                SmAttribute sm = Attribute.GetCustomAttribute(_InternalInfo, typeof(SmAttribute)) as SmAttribute;
                if (sm != null) _SmValue = sm.Value;

                ColumnCssAttribute colCss = Attribute.GetCustomAttribute(_InternalInfo, typeof(ColumnCssAttribute)) as ColumnCssAttribute;
                if (colCss != null) _ColumnClassName = colCss.Value;

                PanelCssAttribute panCss = Attribute.GetCustomAttribute(_InternalInfo, typeof(PanelCssAttribute)) as PanelCssAttribute;
                if (panCss != null) _PanelClassName = panCss.Value;



                ImageCssAttribute imgCss = Attribute.GetCustomAttribute(_InternalInfo, typeof(ImageCssAttribute)) as ImageCssAttribute;
                if (imgCss != null) _ImageCss = imgCss.Value;

                PlaceholderAttribute phd = Attribute.GetCustomAttribute(this.InternalInfo, typeof(PlaceholderAttribute)) as PlaceholderAttribute;
                if (phd != null)
                {
                    _Placeholder = phd.Value;
                }

                LabelRemarkAttribute lr = Attribute.GetCustomAttribute(this.InternalInfo, typeof(LabelRemarkAttribute)) as LabelRemarkAttribute;
                if (lr != null)
                {
                    this.LabelRemark = lr.Value;
                }

                StaticPlaceholderAttribute staPhd = Attribute.GetCustomAttribute(this.InternalInfo, typeof(StaticPlaceholderAttribute)) as StaticPlaceholderAttribute;
                if (staPhd != null)
                {
                    _StaticPlaceholder = staPhd.Value;
                }

                StaticSchemaAttribute staSc = Attribute.GetCustomAttribute(this.InternalInfo, typeof(StaticSchemaAttribute)) as StaticSchemaAttribute;
                if (staSc != null)
                {
                    _StaticSchema = staSc.Value;
                }

                ServiceAttribute srv = Attribute.GetCustomAttribute(this.InternalInfo, typeof(ServiceAttribute)) as ServiceAttribute;
                if (srv != null)
                {
                    _Service = srv.Api;
                }


                SourceAttribute src = Attribute.GetCustomAttribute(this.InternalInfo, typeof(SourceAttribute)) as SourceAttribute;
                if (src != null)
                {
                    this.Source = src.Value;
                }

                DisabledOnAttribute dis = Attribute.GetCustomAttribute(this.InternalInfo, typeof(DisabledOnAttribute)) as DisabledOnAttribute;
                if (dis != null)
                {
                    this.DisabledOn = dis.Value;
                }

                HintAttribute hint = Attribute.GetCustomAttribute(this.InternalInfo, typeof(HintAttribute)) as HintAttribute;
                if (hint != null)
                {
                    _Hint = hint.Value;
                }

                SpanAttribute spa = Attribute.GetCustomAttribute(this.InternalInfo, typeof(SpanAttribute)) as SpanAttribute;
                if (spa != null)
                {
                    _Span = spa.Value;
                }

                // These helpers run after the single-attribute reads above, so where both set the
                // same field, such as Source, Title or VisibleOn, the values here win.
                SetupMode(_InternalInfo);
                SetupRemark(_InternalInfo);
                SetupGroup(_InternalInfo);
                SetupGrid(_InternalInfo);
                SetupTitle(_InternalInfo);
                SetupStatic(_InternalInfo);
                SetupSize(_InternalInfo);

                SetupVisibleOn(_InternalInfo);
                SetupIcon(_InternalInfo);
                SetupNoWrapWithPanel(_InternalInfo);

                
                _IsEmbed = Common.AttrExists(_InternalInfo, typeof(EmbedAttribute));
                _InlineUse = Common.AttrExists(_InternalInfo, typeof(InlineUseAttribute));
                _InlineDis = Common.AttrExists(_InternalInfo, typeof(InlineDisAttribute));
                _Multi = Common.AttrExists(this.InternalInfo, typeof(MultiAttribute));
                _Resizable = Common.AttrExists(this.InternalInfo, typeof(ResizableAttribute));


                // VBottomAttribute is read last and replaces any ColumnCssAttribute value with
                // "v-bottom".
                if (Common.AttrExists(_InternalInfo, typeof(VBottomAttribute)))
                    _ColumnClassName = "v-bottom";

            }

            // The after hooks run whether or not a member was given.
            DoCreate();
            OnCreate();
        }

        /// <summary>
        /// Runs the stored handler against a new EventAction bound to this component, then records
        /// its RenderOwner as the "actions" array under the event name.
        /// </summary>
        private void RenderEvent(Action<EventAction> eventAction, string eventName)
        {
            if (eventAction != null)
            {
                EventAction ea = new EventAction(this);
                eventAction.Invoke(ea);
                JObject evtJson = new JObject();
                evtJson.Add("actions", ea.RenderOwner);
                _OnEvent.Add(eventName, evtJson);
            }
        }

        /// <summary>
        /// Fixed order: DoBeforeRender, then built-in keys, then DoRenderProps and OnRenderProps,
        /// then events, addOn and Props, then DoRenderComps, and finally DoWrapRender, which may
        /// return a different, wrapping object.
        /// </summary>
        internal JObject Render()
        {
            this.DoBeforeRender();
            JObject json = new JObject();
            // A subclass's render type takes precedence; the component type is the fallback when
            // it is null or empty.
            string type = this.GetRenderType();
            if (string.IsNullOrEmpty(type))
            {
                type = this.GetCompType();
            }
            Common.AddExists(json, "type", type);

            Common.AddExists(json, "id", _Id);

            // The name is written only for subclasses that opt in, and only the text before the
            // first '_' of MapName is used.
            if (DefaultRenderName())
                if (!string.IsNullOrEmpty(this.MapName))
                    Common.AddExists(json, "name", this.MapName.Split('_')[0]);

            List<StateItem> stas = this.GetStateBag();
            if (stas != null)
            {
                JObject stateData = new JObject();
                foreach (StateItem sta in stas)
                {
                    JToken value = null;
                    // A state item whose value is null is still added under its name, as a JSON
                    // null.
                    if (sta.GetValue() != null)
                        value = JToken.FromObject(sta.GetValue());
                    stateData.Add(sta.Name, value);
                }
                // Both the state bag and SetData write "data"; SetData's items join the state items.
                json.Add("data", stateData);
            }

            // When "data" already exists as an object from the state bag, _Data is merged into it;
            // otherwise _Data becomes "data" as it stands.
            if (_Data != null)
                if (json["data"] is JObject data) data.Merge(_Data);
                else json.Add("data", _Data);

            Common.AddExists(json, "static", _Static);

            if (this.Title != null)
            {
                // Checking for the "NULL" marker set by SetupTitle keeps both "title" and
                // "subTitle" out of the output.
                if (this.Title != "NULL")
                {                    
                    json.Add("title", this.Title);
                    Common.AddExists(json, "subTitle", this.SubTitle);
                }
            }

            // Label keys are written only for types that implement IFormItem. An empty DescLabel
            // is written as false, while other values, null included, go through Common.AddExists.
            if (typeof(IFormItem).IsAssignableFrom(this.GetType()))
            {
                if (this.DescLabel == "")
                    json.Add("label", false);
                else
                    Common.AddExists(json, "label", this.DescLabel);
                Common.AddExists(json, "description", this.DescDetail);
                Common.AddExists(json, "labelClassName", _DescLabelCss);
            }

            Common.AddExists(json, "multiple", _Multi);

            // These two flags each add "inline" on their own; one member should carry only one of
            // them, because JObject.Add throws if the key is already present.
            if (_InlineUse) json.Add("inline", true);
            if (_InlineDis) json.Add("inline", false);

            Common.AddExists(json, "className", _ClassName);
            Common.AddExists(json, "sm", _SmValue);
            Common.AddExists(json, "imageClassName", _ImageCss);
            Common.AddExists(json, "columnClassName", _ColumnClassName);
            Common.AddExists(json, "panelClassName", _PanelClassName);
            Common.AddExists(json, "staticPlaceholder", _StaticPlaceholder);
            Common.AddExists(json, "labelRemark", LabelRemark);
            Common.AddExists(json, "resizable", _Resizable);
            Common.AddExists(json, "source", Source);
            Common.AddExists(json, "wrapperComponent", _Wrapper);

            // A static schema string is wrapped as a template schema of type "tpl", not written as
            // plain text.
            if (!string.IsNullOrEmpty(_StaticSchema))
            {
                JObject sts = new JObject();
                sts["type"] = "tpl";
                sts["tpl"] = _StaticSchema;
                json.Add("staticSchema", sts);
            }

            Common.AddExists2(json, "size", CompSize);

            Common.AddExists(json, "visibleOn", VisibleOn);
            Common.AddExists(json, "disabledOn", DisabledOn);
            Common.AddExists(json, "hint", _Hint);

            // The "horizontal" block is added only when at least one of the four settings has
            // landed in hori.
            if (_HoriAttr != null)
            {
                JObject hori = new JObject();
                Common.AddExists(hori, "leftFixed", _HoriAttr.LeftFixed);
                Common.AddExists(hori, "left", _HoriAttr.Left);
                Common.AddExists(hori, "right", _HoriAttr.Right);
                Common.AddExists(hori, "offset", _HoriAttr.Offset);

                if (hori.Count != 0)
                {
                    json.Add("horizontal", hori);
                }
            }

            Common.AddExists(json, "mode", _Mode);
            Common.AddExists(json, "remark", _Remark);
            Common.AddExists(json, "icon", _Icon);
            Common.AddExists(json, "iconPosition", _IconPosition);
            Common.AddExists(json, "format", _Format);
            Common.AddExists(json, "tpl", _Tpl);
            Common.AddExists(json, "draggable", _Draggable);
            if (_NoWrapWithPanel) json.Add("wrapWithPanel", false);


            // Subclass props are added after the common keys and before events, so they cannot add
            // a key that is already present; JObject.Add throws on a duplicate name.
            this.DoRenderProps(json);
            this.OnRenderProps(json);

            // Handlers run here, at render time, not when they are registered, so they see the
            // component's state as it is at this point.
            foreach (string evt in _Events.Keys)
            {
                this.RenderEvent(this._Events[evt], evt);
            }

            if (_OnEvent.Count != 0)
            {
                json.Add("onEvent", _OnEvent);
            }

            // The addon goes through its own full Render, including its own wrapping.
            if (this.Addon != null)
            {
                json.Add("addOn", this.Addon.Render());
            }

            // Props are added last among the plain keys. String values that are empty are dropped,
            // and any other key must not repeat one already written.
            foreach (KeyValuePair<string, JToken> item in _Props)
            {
                if (item.Value.Type == JTokenType.String && string.IsNullOrEmpty(item.Value.ToString()))
                {

                }
                else
                    json.Add(item.Key, item.Value);
            }

            // Child components are rendered after all of this component's own keys; wrapping comes
            // last so the wrapper holds the finished object.
            this.DoRenderComps(json);
            json = DoWrapRender(json);

            return json;
        }

        /// <summary>
        /// Both default to null; a subclass must override at least one of them to give "type" a
        /// value.
        /// </summary>
        virtual internal string GetCompType() { return null; }
        virtual internal string GetRenderType() { return null; }

        /// <summary>
        /// Defaults to false, so no "name" key is written unless a subclass overrides this.
        /// </summary>
        virtual internal bool DefaultRenderName() { return false; }
        internal bool IsEmbed { get { return _IsEmbed; } }
        /// <summary>
        /// Returning null means no "data" block comes from state; a non-null list, even an empty
        /// one, produces a "data" object.
        /// </summary>
        virtual internal List<StateItem> GetStateBag()
        {
            return null;
        }

        virtual internal void DoBeforeRender()
        {

        }

        internal string GetMode() { return _Mode; }

        virtual internal void DoRenderProps(JObject comp)
        {

        }

        virtual internal void OnRenderProps(JObject comp)
        {

        }

        virtual internal void DoRenderComps(JObject comp)
        {

        }

        /// <summary>
        /// Returns either comp itself or a new object holding comp as the only item of "body".
        /// </summary>
        virtual internal JObject DoWrapRender(JObject comp)
        {
            if (this is IStaticView)
            {
                // A static view with a non-empty label is wrapped in a "control" that carries the
                // label; this returns before the service check, so such a view never gets a
                // service wrapper.
                if (!string.IsNullOrEmpty(DescLabel))
                {
                    JObject json = new JObject();
                    json.Add("type", "control");
                    json.Add("label", DescLabel);
                    Common.AddExists(json, "description", DescDetail);
                    JArray body = new JArray();
                    body.Add(comp);
                    json.Add("body", body);
                    return json;
                }
            }

            // A ServiceAttribute wraps the component in a "service" whose api is passed through
            // AmisGlobal.Rewrite; the description is copied onto the wrapper too.
            if (!string.IsNullOrEmpty(_Service))
            {
                JObject json = new JObject();
                json.Add("type", "service");
                json.Add("api", AmisGlobal.Rewrite(_Service));
                Common.AddExists(json, "description", DescDetail);
                JArray body = new JArray();
                body.Add(comp);
                json.Add("body", body);
                return json;
            }
            else
                return comp;
        }

        virtual internal void DoBeforeCreate()
        {

        }

        virtual protected void OnBeforeCreate()
        {

        }

        virtual internal void DoCreate()
        {

        }

        virtual protected void OnCreate()
        {

        }

        internal int GridColumns { get { return _GridColumns; } set { _GridColumns = value; } }
        internal int Span { get { return _Span; } }
        internal string Text { get { return _Text; } set { _Text = value; } }
        internal string Format { get { return _Format; } }
        


        /// <summary>
        /// Replaces any map name set by Create; an empty value makes MapName fall back to CompName.
        /// </summary>
        public void SetMapName(string value)
        {
            _MapName = value;
        }

        /// <summary>
        /// Stored from a PlaceholderAttribute in Create.
        /// </summary>
        public string Placeholder { get { return _Placeholder; } set { _Placeholder = value; } }

        ///<summary>
        ///组件名称
        ///</summary>
        public string CompName { get { return _Name; }
        set { _Name = value; }
        }
        ///<summary>
        ///组件ID
        ///</summary>
        public string CompId { get { return this.GetId(); } }
        ///<summary>
        ///映射名称，用于组装数据传输对象
        ///</summary>
        public string MapName { get { if (!string.IsNullOrEmpty(_MapName)) { return _MapName; } else { return CompName; } } }

        ///<summary>
        ///描述标签
        ///</summary>
        public string DescLabel { get { return _DescLabel; } set { _DescLabel = value; } }
        ///<summary>
        ///维度标签Css
        ///</summary>
        public string DescLabelCss { get { return _DescLabelCss; } set { _DescLabelCss = value; } }
        ///<summary>
        ///描述细节
        ///</summary>
        public string DescDetail { get { return _DescDetail; } set { _DescDetail = value; } }

        ///<summary>
        ///是否可视
        ///</summary>
        public bool Visible { get { return _Visible; } set { _Visible = value; } }

        ///<summary>
        //Size
        ///</summary>
        public object CompSize { get; set; }

        ///<summary>
        //VisibleOn
        ///</summary>
        public string VisibleOn { get; set; }
        ///<summary>
        //DisabledOn
        ///</summary>
        public string DisabledOn { get; set; }


        /// <summary>
        /// Set by a SourceAttribute during Create, or directly; written as "source" in Render.
        /// </summary>
        public string Source { get; set; }
        ///<summary>
        ///公式
        ///</summary>
        public string Formula { get { return _Formula; } set { _Formula = value; } }

        public string Tpl { get { return _Tpl; } }
        /// <summary>
        /// Null unless a GroupAttribute was found or a value was assigned.
        /// </summary>
        public GroupInfo Group { get { return _Group; } set { _Group = value; } }

        public string Remark { get { return _Remark; } set { _Remark = value; } }
        public string LabelRemark { get; set; }
        public string Title { get; set; }
        public string SubTitle { get; set; }
        public bool IsMulti { get { return _Multi; } }

        /// <summary>
        /// The live object is returned, so callers add keys to it directly; they appear in the
        /// output through the Props loop in Render.
        /// </summary>
        public JObject Props { get { return _Props; } }

        /// <summary>
        /// The click handler is stored through AddEvent and runs when the component renders.
        /// </summary>
        public void OnClick(Action<EventAction> action)
        {
            AddEvent("click", action);
        }
        public void OnMouseEnter(Action<EventAction> action)
        {
            AddEvent("mouseenter", action);
        }
        public void OnMouseLeave(Action<EventAction> action)
        {
            AddEvent("mouseleave", action);
        }


        /// <summary>
        /// The handler is first passed to Common.TestAction with this component. Registering the
        /// same event name twice throws, because Dictionary.Add rejects duplicate keys.
        /// </summary>
        internal void AddEvent(string eventName, Action<EventAction> action)
        {
            Common.TestAction(this, action);
            _Events.Add(eventName, action);
        }


        /// <summary>
        /// A JToken is stored as given, a ClientObject is rendered to a token, and anything else is
        /// converted with JToken.FromObject; each call replaces any earlier data.
        /// </summary>
        public void SetData(object data)
        {
            if (data is JToken) _Data = data as JToken;
            else if (data is ClientObject)
            {
                _Data = (data as ClientObject).Render();
            }
            else _Data = JToken.FromObject(data);

        }

        /// <summary>
        /// When _Data is not a JSON object, whether null, an array or a plain value, it is replaced
        /// by a new empty object before the item is added. Adding a key that already exists throws.
        /// </summary>
        public void SetDataItem(string key, object value)
        {
            JObject json = _Data as JObject;
            if (json == null)
            {
                json = new JObject();
                _Data = json;
            }

            json.Add(key, JToken.FromObject(value));

        }
    }

    ///<summary>
    ///动态组件，用于动态添加组件
    ///</summary>

    public class DynComponent : Component
    {
        /// <summary>
        /// Only this class stores the target component; SetDest sets it and it is read internally.
        /// </summary>
        internal Component Dest { get; private set; }
        /// <summary>
        /// Each call replaces the previous target; null is accepted.
        /// </summary>
        public void SetDest(Component c)
        {
            this.Dest = c;
        }
    } 
}
