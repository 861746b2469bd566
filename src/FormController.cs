/*
 * Renders a form, or a "property" sheet when the class carries a PropertyGrid attribute. The
 * constructor reads that attribute and builds the layout once. At render time the property-sheet
 * branch emits title, column and items and stops. The form branch instead lets OnLayout fill the
 * layout, and falls back to the default body when the layout stays empty. Class attributes such as
 * AutoFocus and LabelWidth are read again on every render.
 */
using Newtonsoft.Json.Linq;
using System;

namespace SynoLio.Amis
{
    /// <summary>
    /// Form of inputs; its Action commands become "actions", unless it opens in a dialog, which
    /// carries them instead. A PropertyGrid marker shows it as a property sheet.
    /// </summary>
    public class FormController : Controller, ICanSetValue
    {
        private FormLayout _FormLayout;
        private PropertyGridAttribute _PropertyGrid;

        public FormController() : base()
        {
            // GetType gives the derived class, so the attribute is looked up on the concrete form,
            // not on FormController.
            _PropertyGrid = Attribute.GetCustomAttribute(this.GetType(), typeof(PropertyGridAttribute)) as PropertyGridAttribute;
            _FormLayout = new FormLayout(this);
        }

        internal override string GetCompType()
        {
            return _PropertyGrid != null ? "property" : "form";
        }

        internal override void DoRenderProps(JObject comp)
        {
            base.DoRenderProps(comp);
            Common.AddExists(comp, "api", Api);
            Common.AddExists(comp, "initApi", InitApi);
            Common.AddExists(comp, "autoFocus", Common.AttrExists(this.GetType(), typeof(AutoFocusAttribute)));
            Common.AddExists(comp, "submitOnInit", Common.AttrExists(this.GetType(), typeof(SubmitOnInitAttribute)));
            InitFetchOnAttribute fetchOn = Attribute.GetCustomAttribute(this.GetType(), typeof(InitFetchOnAttribute)) as InitFetchOnAttribute;
            // These optional attributes add their keys only when the class carries them.
            if (fetchOn != null) Common.AddExists(comp, "initFetchOn", fetchOn.Value);
            LabelWidthAttribute labelWidth = Attribute.GetCustomAttribute(this.GetType(), typeof(LabelWidthAttribute)) as LabelWidthAttribute;
            if (labelWidth != null) Common.AddExists(comp, "labelWidth", labelWidth.Value);
        }

        internal override void DoRenderComps(JObject comp)
        {
            if (_PropertyGrid != null)
            {
                Common.AddExists(comp, "title", _PropertyGrid.Title);
                Common.AddExists(comp, "column", _PropertyGrid.Column);
                comp.Add("items", Common.GetPropComps(BodyComps));
                // Returning here skips OnLayout and RenderActions, so the property sheet gets no
                // actions.
                return;
            }
            OnLayout(_FormLayout);
            if (_FormLayout.HasBody())
                comp.Add("body", _FormLayout.FormRender());
            else
                DefaultRenderBody(comp, null);
            // Inside a dialog the actions are left out here.
            if (!InDialog) RenderActions(comp);
        }

        protected virtual void OnLayout(FormLayout layout)
        {
        }

        public bool InDialog { get; set; }
        public bool IsBrowseMode { get; set; }
        public Api Api { get; set; }
        public Api InitApi { get; set; }
    }
}
