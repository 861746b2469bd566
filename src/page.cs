/*
 * Defines the top-level page controller, which renders toolbar, body and aside into the page JSON
 * in that order. Subclasses can rearrange the body through OnLayout and a PageLayout, and the body
 * can be wrapped in a loading spinner bound to an isLoading data item. The page title comes from
 * PageTitleAttribute and fills Title when none is set.
 */
using System.Reflection;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using System;

namespace SynoLio.Amis {

    public class PageController : Controller,ICanSetValue {
        private object _Aside;
        List<Component> _ToolbarComps=new List<Component>();
        private string _Toolbar;
        private PageLayout _PageLayout;
        private string _PageTitle ;
       

        public PageController() : base() {
            PageTitleAttribute titleAttr = Attribute.GetCustomAttribute(
                this.GetType(), typeof(PageTitleAttribute)) 
                as PageTitleAttribute;
            if(titleAttr != null) {
                _PageTitle = titleAttr.Value;
            }
            _PageLayout = new PageLayout( this);
        }

        /// <summary>
        /// Controller is checked before Component because a Controller is itself a Component. A
        /// controller aside contributes only its visible body components, and any other object is
        /// written as its ToString text.
        /// </summary>
        private void RenderAside(JObject page){
                if( _Aside!=null)
                {
                    if( _Aside is  Controller  )
                        page.Add("aside"
                        ,Common.GetJsonComps( (_Aside as Controller).BodyComps));
                    else
                    if( _Aside is  Component )
                        page.Add("aside"
                        ,(_Aside as Component).Render());
                    else
                    page.Add("aside",_Aside.ToString());
                }
           
        }

        private void RenderToolBar(JObject page){
          
               // A toolbar string wins over toolbar components. With no string and no visible
               // components, no toolbar key is written.
               if( !string.IsNullOrEmpty (_Toolbar  ) )
                page.Add("toolbar",_Toolbar);
                else
                {
                    Component[] comps= _ToolbarComps.Where(c=>c.Visible).ToArray ();
                        if(comps.Length==0)
                    return;
                    page.Add("toolbar", Common.GetJsonComps( comps));
                }
            
        }

        private bool _OpenLoading=false;
         /// <summary>
         /// With loading on, the default body goes inside a spinner object shown on ${isLoading},
         /// and the layout is skipped. Otherwise OnLayout runs on every render that has visible
         /// body components, and the layout's output replaces the default body only if it has a
         /// body.
         /// </summary>
         private void RenderBody(JObject page){
             if(_OpenLoading){
                 JObject  loading = new JObject();
                 loading.Add("type", "spinner");
                 loading.Add("showOn", "${isLoading}");
                 DefaultRenderBody(loading,null );
                 page.Add("body",loading);             
             }else{
                 if (this.BodyComps.Length != 0) {
                   OnLayout(_PageLayout);
                        if(_PageLayout.HasBody()){
                            page.Add("body", _PageLayout.Render());
                        }else{
                            DefaultRenderBody(page, null);
                        }   	
            } else DefaultRenderBody(page, null);
             }
           
         }

        /// <summary>
        /// Runs in DoCreate, so the attribute title fills Title only if nothing set Title before
        /// creation.
        /// </summary>
        internal   void SetupPageTitle(){
            if(string.IsNullOrEmpty(this.Title))
            this.Title=_PageTitle;
        }

        internal override string GetCompType(){
            return "page";
        }

        internal override void DoCreate() {
            base.DoCreate();
            SetupPageTitle();
        }

        internal override void DoRenderComps(JObject comp)
        {
            RenderToolBar(comp);
            RenderBody(comp);
            RenderAside(comp);
        }

        internal override void DoRenderProps(JObject comp)
        {
            base.DoRenderProps(comp);
            Common.AddExists(comp,"initApi",this.InitApi);
            Common.AddExists(comp,"asideResizor",AsideResizor);
            Common.AddExists(comp,"asideMinWidth",AsideMinWidth);
            Common.AddExists(comp,"asideMaxWidth",AsideMaxWidth);
            Common.AddExists(comp,"asideClassName",AsideClassName);
            
        }

        protected virtual void OnLayout(PageLayout layout) {

        }

        /// <summary>
        /// Accepts a Controller, a Component or any other object; RenderAside decides how each is
        /// written.
        /// </summary>
        public void Aside( object aside){
            _Aside=aside;
        }
        public void Toolbar(string toolbar){
            _Toolbar=toolbar;
        }

        public void Toolbar(params Component [] comps){
            foreach(Component c in comps){
                _ToolbarComps.Add(c);
            }
        }

        public void SetupLoading(){
           
            // isLoading is initialized to false only on the first call; repeated calls do not
            // reset it.
            if(!_OpenLoading)
                this.SetDataItem("isLoading",false);
            _OpenLoading=true;
        }
        public Api InitApi{get;set;}
       
        public void HandleInited(Action<EventAction> action ){
            AddEvent("inited",action);
        }

        /// <summary>
        /// The getter prefers the attribute or explicitly set page title and falls back to Title;
        /// setting it does not change Title.
        /// </summary>
        public string PageTitle  { 
            get{
                if(!string.IsNullOrEmpty(_PageTitle) )
                return _PageTitle;
                else
                return this.Title;
            }
            set{
                _PageTitle=value;
            }
        }
        public bool AsideResizor{get;set;}
        public int AsideMinWidth{get;set;}
        public int AsideMaxWidth{get;set;}
        public string AsideClassName{get;set;}


    }

    public class TodoPage:PageController{
        public TodoPage():base(){}
    }
}
