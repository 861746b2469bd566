/*
 * Builds a tree of UI components from a controller subclass and renders it to JSON. The
 * constructor reads class-level attributes. FreeCreate then calls Create, runs CreateAutoFields
 * and walks the init chain down the nested controllers; CreateAutoFields scans the fields, sorts
 * components into body, title, embed and action lists, and binds state items. At render time
 * DefaultRenderBody turns the visible body list into JSON, wrapping runs of components into group
 * or grid controllers and optionally inserting dividers. Dialog controllers add an actions array,
 * and SimpleDialog fills title, body text and size directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Reflection;


namespace  SynoLio.Amis{
   
    public class Controller : Component
    {
        /// <summary>
        /// Created lazily on the first StateItem field, so GetStateBag returns null for a
        /// controller without state fields.
        /// </summary>
        private List<StateItem> _StateBag;

        private string _Body;
        private bool _IsAutoDivider;
        //一旦使用了Body 就不渲染Fields的声明部分了
        
        private int _ComponentIndex=0;
        /// <summary>
        /// Holds components whose Title is the string "NULL"; DoRenderProps renders them under the
        /// "title" key instead of the body.
        /// </summary>
        private List<Component> _TitleComps = new List<Component>();
        private List<Component> _BodyComps = new List<Component>();

        private List<Component> _EmbedComps = new List<Component>();
        private List<Command> _ActionComps=new List<Command>();

        /// <summary>
        /// Holds the nested controllers found among the fields. InternalInit cascades into them,
        /// and CompTabs.Setup receives this list.
        /// </summary>
        private List<Controller> _PartList = new List<Controller>();

        private bool _Debug=false;

        /// <summary>
        /// Field initializers of a subclass run before this base constructor, but the subclass
        /// constructor body runs after it. DoConstructor overrides can therefore use initialized
        /// fields, but nothing the subclass constructor sets. The Setup calls read attributes of
        /// the runtime type.
        /// </summary>
        public Controller(){
            //字段初始化之后 会进行构造
            DoConstructor();
            SetupMode(this.GetType());
            SetupRemark(this.GetType());
            SetupTitle(this.GetType());
            SetupIcon(this.GetType());
            SetupStatic(this.GetType());
            SetupSize(this.GetType());
            SetupVisibleOn(this.GetType());
            SetupNoWrapWithPanel(this.GetType());
            //控制状态
            _Debug=Common.AttrExists(this.GetType(),typeof(DebugAttribute));
            _IsAutoDivider=Common.AttrExists(this.GetType(),typeof(AutoDividerAttribute));
            BodyAttribute body= Attribute.GetCustomAttribute(this.GetType(),typeof(BodyAttribute)) as BodyAttribute;
            if(body!=null)
            _Body=body.Value;
        }
 
        /// <summary>
        /// The passed components enter the body list now, so they come before any components
        /// CreateAutoFields adds later during FreeCreate.
        /// </summary>
        public Controller(params Component [] comps):this(){
             AddComps( comps);
        }

        /// <summary>
        /// Hidden inputs and formula outputs bypass the group and go straight to the outer body
        /// list, where they land before the group that is still being collected.
        /// </summary>
        private void AddCompToGroup(Component c,List<Component>groupComps,List<Component> newComps){
             if( (c is InputHidden)||(c is OutputFormula)   ){   
                    newComps.Add(c);
                }else{
                    groupComps.Add(c);
                }
        }
        /// <summary>
        /// Runs this controller's hooks in a fixed order and only then descends into nested
        /// controllers, so a parent's OnAfterInit runs before any child's DoInit.
        /// </summary>
        internal void InternalInit(){
            DoInit();
            OnBeforeInit();
            OnInit();
            OnAfterInit();
            foreach(Controller c in _PartList){
                c.InternalInit();
            }
        }
        /// <summary>
        /// When there is neither a string body nor a visible body component, the Title, or else the
        /// class name, becomes the string body. Because it is stored in _Body, later renders keep
        /// emitting that string even if components are added afterwards. A string body is written
        /// under GetBodyTag(), a component list under bodyTag.
        /// </summary>
        internal void DefaultRenderBody(JObject comp ,string bodyTag){
            if(string.IsNullOrEmpty(bodyTag))
            bodyTag=GetBodyTag();
            if(string.IsNullOrEmpty(_Body)){
                if( BodyComps.Length==0 ){
                    string t=this.Title;
                    if(string.IsNullOrEmpty(t)){
                        t=this.GetType().Name;
                    }
                    _Body=t;
                }
            }
            if(!string.IsNullOrEmpty(_Body)){
                    comp.Add(GetBodyTag (),_Body);
            }else{
                    List<Component> newBody = new List<Component>();
                    //解决Group包围的问题
                    //变量函数一定提前
                    List<Component> groupComps=null;
                    List<Command> toolbarCmds=null;
                    GroupInfo currentGroup=null;

                    List<Component> gridChildComps=null;
                    int gridColumns=0;
                    
                    Component[] comps=this.BodyComps;
                    foreach(Component c in comps ){
                        // Group and GridColumns are cleared on the component itself, so a later
                        // render of the same controller treats it as a plain item. With
                        // DisabledLayout set, group markers are ignored but grid markers still
                        // apply.
                        if(DisabledLayout==false  && c.Group!=null ){
                            //进入group组
                             currentGroup=c.Group;
                             c.Group=null;
                             groupComps=new List<Component>();
                             toolbarCmds=new List<Command>();
                        }
                        // A grid marker starts collecting even inside an open group. The group
                        // branch below takes precedence, though, so grid collection only proceeds
                        // once no group is open.
                        if(c.GridColumns !=0){
                            gridColumns=c.GridColumns;
                            c.GridColumns=0;
                            gridChildComps=new List<Component>();
                        }

                        if(currentGroup!=null && DisabledLayout==false ){
                            //处于groupJSON构造中
                            if(c is Command){
                                // With WithToolbar, commands become the group's toolbar instead of
                                // its content, and they still count toward the group's Count.
                                if(currentGroup.WithToolbar)
                                toolbarCmds.Add(c as Command);
                                else
                                AddCompToGroup(c,groupComps,newBody);
                            }else
                            AddCompToGroup(c,groupComps,newBody);

                            // The group closes once components plus toolbar commands reach Count.
                            // Items passed to newBody by AddCompToGroup are not counted, so with
                            // Count 3 and one hidden input inside, the group takes in four items.
                            // If the body ends first, or the next item opens a group of its own,
                            // the group closes with what it has.
                            int next=Array.IndexOf(comps,c)+1;
                            if(groupComps.Count+toolbarCmds.Count==currentGroup.Count || next==comps.Length || comps[next].Group!=null){
                                //成型
                                GroupController g=new GroupController();
                                g.FreeCreate(this.Page,this,null);
                                g.DescLabel=currentGroup.Label;
                                g.DescLabelCss=currentGroup.LabelCss;
                                g.DescDetail=currentGroup.Desc;
                                g.Gap=currentGroup.Gap;
                                
                                g.VisibleOn=currentGroup.VisibleOn;
                                g.Vertical=currentGroup.IsVertical;

                                if(groupComps.Count!=0){
                                      g.AddComps(groupComps.ToArray());
                                }
                                if(toolbarCmds.Count!=0){
                                    g.Toolbar(toolbarCmds.ToArray());
                                }
                               
                                currentGroup=null;
                                groupComps=null;
                                toolbarCmds=null;
                                newBody.Add(g);
                            }
                        }else if( gridColumns !=0 ){
                         
                            gridChildComps.Add(c);
                            // Example: GridColumns 3 on a component gathers it and the next two
                            // items into one GridController, which then takes their place in the
                            // body.
                            if(gridChildComps.Count == gridColumns)                          {
                                  GridController g=new GridController();
                                  g.AddComps(gridChildComps.ToArray());
                                  newBody.Add(g);
                                  gridColumns=0;
                                  gridChildComps=null;  
                            }
                        }else{
                             newBody.Add(c);
                        }
                    }

                    // A divider goes before each item, other than the first, that is not a hidden
                    // input or formula output. For [A, hidden, B] the result is [A, hidden,
                    // divider, B].
                    if(IsAutoDivider){
                        List<Component> dividerList=new List<Component>();
                        int index=-1;
                        foreach(Component c in newBody){
                            if(!(c is InputHidden) && !(c is OutputFormula))
                            {
                                    index++;
                                    if(index!=0)
                                    dividerList.Add(new QDivider());
                            }
                            dividerList.Add(c);
                                    
                        }
                        newBody=dividerList;
                    }
                    comp.Add(bodyTag ,Common.GetJsonComps(newBody.ToArray()));
            }
        }


        /// <summary>
        /// Walks the fields in the order Common.GetOrderedFields gives. Null Component and
        /// StateItem fields are instantiated with their parameterless constructor and written back,
        /// so later code can read the fields directly, and any other field type throws. Each
        /// component gets the next _ComponentIndex, which keeps counting across calls on the same
        /// controller.
        /// </summary>
        private void CreateAutoFields(PageController page){
            Component lastComp=null;
            //目前只支持Tabs作为容易
            int tabsCounter=-1;//containerCounter
            int anchorCounter=-1;
            foreach(FieldInfo fi in Common.GetOrderedFields(this.GetType() )){
                if(fi.FieldType.IsSubclassOf( typeof(Component) ) ){
                    Component c= fi.GetValue(this) as  Component;
                    if(c==null){
                        c= Activator.CreateInstance(fi.FieldType)  as Component;
                        fi.SetValue(this, c);   
                    }
                    c.Create(page,this,fi.Name,fi,_ComponentIndex++);
                    // A nested controller scans its own fields and joins _PartList at this point.
                    // When a CompTabs field is set up, _PartList therefore holds only the
                    // controllers from fields before it, and tabsCounter gives each tabs field its
                    // ordinal.
                    if( c is Controller ) {
                        (c as Controller).CreateAutoFields(page);
                        _PartList.Add(c as Controller);
                    }
                    if(c is CompTabs){
                         tabsCounter++;
                         (c as CompTabs).Setup(tabsCounter,this._PartList);
                    } 
                    if(c is CompAnchorNav){
                         anchorCounter++;
                         (c as  CompAnchorNav).Setup(anchorCounter);
                    }

                    // A component with a formula gets a separate OutputFormula that shares its
                    // field name. That output is added to the body before the component itself is
                    // sorted into a list.
                    if(!string.IsNullOrEmpty(c.Formula)){
                        if(!(c is OutputFormula)){
                            OutputFormula f= new OutputFormula();
                            f.Create(this.Page,this,fi.Name,null,0);
                            f.Formula=c.Formula;
                            _BodyComps.Add(f);
                        }
                    }
                    bool isAddOn= Common.AttrExists(fi,typeof(AddOnAttribute) );
                    // An add-on field is attached to the previous component and placed in no list.
                    // lastComp still moves to it, so a second consecutive add-on attaches to the
                    // first add-on. An add-on in the first field attaches to nothing.
                    if(isAddOn){
                       if(lastComp!=null)
                         {
                             lastComp.Addon=c;
                         }
                    }else{
                        //处理ActionComps
                        bool isAction= Common.AttrExists(fi,typeof(ActionAttribute) );
                        // An action field that is not a Command is placed in no list.
                        if(isAction)
                        {
                            if(c is Command )
                            {
                                _ActionComps.Add(c as Command);
                            }
                        }else
                        {
                            if(c.IsEmbed==false)
                            {
                                // The literal title "NULL" routes a component to the title list
                                // instead of the body.
                                if(c.Title!="NULL")
                                _BodyComps.Add(c);
                                else
                                _TitleComps.Add(c);
                            }else{
                                _EmbedComps.Add(c);
                            }
                        }
                    }
                    lastComp=c;
                    
                }else if(fi.FieldType.IsSubclassOf( typeof(StateItem) ) ){
                    StateItem si = fi.GetValue(this) as  StateItem;
                    if(si==null){
                        si= Activator.CreateInstance(fi.FieldType) as StateItem;
                        fi.SetValue(this, si);
                    }
                    si.Bind(this,fi.Name);
                    if(_StateBag==null)
                    _StateBag=new List<StateItem>();
                    _StateBag.Add(si);
                }else{
                     throw new Exception( "Controller "+(this.GetType()).Name +"未支持的公用字段"+fi.Name );
                }
            }
        }


        /// <summary>
        /// Calls Create with no field info and index -1, then scans the fields, then runs the init
        /// chain. FreeCreateNoInit stops before the init chain and leaves InternalInit to the
        /// caller.
        /// </summary>
        public void FreeCreate(PageController page, Controller  owner,string name=null){
            this.Create(page,owner,name,null,-1);
            CreateAutoFields(page);
            InternalInit();
        }

        public void FreeCreateNoInit(PageController page, Controller  owner,string name){
            this.Create(page,owner,name,null,-1);
            CreateAutoFields(page);
        }

        internal bool IsAutoDivider{get{
            return _IsAutoDivider;
        }}

        internal string InternalBody {get{
            return _Body;
        }}


        /// <summary>
        /// These getters return fresh arrays of only the visible items, so changes to the arrays do
        /// not reach the lists. GetBodyComps instead returns the live list, hidden items included.
        /// </summary>
        public  Component[] EmbedComps {get{
            return _EmbedComps.Where(c=>c.Visible).ToArray();
        }}
        public  Command[] ActionComps{get{
            return _ActionComps.Where(c=>c.Visible).ToArray();
        }}
        public void  ClearEmbedComps(){
            _EmbedComps.Clear();
        }
        public void  ClearBodyComps(){
            _BodyComps.Clear();
        }
        public  Component[] BodyComps{get{
            return _BodyComps.Where(c=>c.Visible).ToArray();
        }}

        public List<Component> GetBodyComps(){
            return _BodyComps;
        }

        internal void RenderActions(JObject comp){
           
                 // No actions key is written when there are no visible actions.
                 if(this.ActionComps.Length==0)return;
                 JArray acts=new JArray();
                 foreach(Component c in this.ActionComps){
                     if(c is Command){
                        acts.Add(c.Render());
                     }
                 }
                 comp.Add( "actions" ,acts );
           
        }

        public Controller CreateController(string name, Type cType){
                    Controller c= Activator.CreateInstance(cType)  as Controller;
                    c.FreeCreate(this.Page,this,name);
                    return c;
        }

        internal override void DoCreate(){
            base.DoCreate();
        }

        internal override string GetCompType(){
            return "";
        }

        internal override List<StateItem> GetStateBag(){
            return this._StateBag;
        }

        internal override void DoRenderProps(JObject comp)
        {
            base.DoRenderProps(comp);
            Common.AddExists(comp,"debug",Debug);
            if(this._TitleComps.Count!=0){
                   comp["title"] =
                       Common.GetJsonComps(this._TitleComps.ToArray());
            }
        }
       

        

        internal override void DoRenderComps(JObject comp)
        {
            DefaultRenderBody(comp,null);
        }
        protected virtual void DoInit(){
            
        }

        internal virtual string GetBodyTag(){
            return "body";
        }

        public void Body(string body){
            _Body = body;
        }

        //*****这个时候只初始化自动字段*****
        protected virtual void DoConstructor(){
        }

        protected virtual void OnBeforeInit() {

        }

        protected virtual void OnInit() {

        }

        protected virtual void OnAfterInit() {

        }

        public bool Debug {
            get => _Debug;
            set => _Debug = value;
        }

        /// <summary>
        /// Appends without visibility checks or grouping; DefaultRenderBody applies Group and
        /// GridColumns at render time.
        /// </summary>
        public void AddComps(params Component[] comps) {
            foreach(Component c in comps) {
                _BodyComps.Add(c);
            }
        }
        //规避组件扫描
        public bool DisabledLayout{get;set;}
        
    }

    public class DialogController:Controller,ICanSetValue{
       
        NextConditionAttribute _NextCondition;
        private bool _UseEmptyActions=false;
        public DialogController(){
            _NextCondition= Attribute.GetCustomAttribute(this.GetType(),typeof(NextConditionAttribute)) as NextConditionAttribute;
        }

        /// <summary>
        /// After UseEmptyActions the dialog renders an empty actions array in place of any action
        /// commands from fields.
        /// </summary>
        internal override void DoRenderComps(JObject comp)
        {
            DefaultRenderBody(comp,null);
            if(_UseEmptyActions){
                 comp.Add("actions",new JArray());
            }else{
                 RenderActions(comp);
            }
        }

        internal NextConditionAttribute NextCondition{get{return _NextCondition;}}
        public void UseEmptyActions(){
            _UseEmptyActions=true;
        }
        
    }

    public class SimpleDialog: DialogController{
       /// <summary>
       /// The body text is stored as the string body, so field components of the subclass are not
       /// rendered in the body.
       /// </summary>
       public  SimpleDialog(string title,string body, string size=null){
           Title=title;
           Body(body);
           this.CompSize=size;
       }
    }
}
