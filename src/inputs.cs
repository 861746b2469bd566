/*
 * Defines value-carrying components and the base classes for form inputs and read-only outputs.
 * DynValue stores one raw value and renders it under "value". In DoCreate, Input reads validation
 * and behavior attributes from the field it was created from. At render time it switches to a
 * static view when its owner form is in browse mode, and otherwise writes those settings as JSON
 * properties. Output reads a copyable setting from its field and renders it as a nested object.
 */
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Linq;
using System;
using System.ComponentModel.DataAnnotations;

namespace SynoLio.Amis {

    //办的是输出
    public class DynValue:Component,ICanSetValue{
        private object _Value;

        internal  object GetValue ()
        {
            return _Value;
        }

        /// <summary>
        /// The value is stored as given and rendered under "value" by DoRenderProps through
        /// Common.AddExists2.
        /// </summary>
        internal void SetValue( object value) {
            _Value=value;
        }

        internal override bool DefaultRenderName() {
            return true;
        }

         internal override void DoRenderProps(JObject comp)
        {
            base.DoRenderProps(comp);
            Common.AddExists2(comp,"value",_Value);
        }
        
    }
    

    public interface IFormItem {

    }

    public abstract class Input : DynValue,IFormItem {

        private bool _Searchable;
        private string _MenuTpl;
       private bool _SubmitOnChange;
        List<string> _Validations=new List<string>();
        JObject _ValidationsObj=new JObject();
        JObject _ValidationErrors=new JObject();
        private RangeAttribute _RangeAttr;

        private JObject _AutoFill;
        
        /// <summary>
        /// String rules go into _Validations and are later joined with commas; date rules go into
        /// _ValidationsObj under a key built from GetDateTimeTag. isInt, isNumeric and
        /// isAlphanumeric are exclusive and checked in that order, so a field with both IsInt and
        /// IsNumeric gets only isInt. Example: IsInt with MinLen 2 and MaxLen 10 yields
        /// "isInt,minLength:2,maxLength:10".
        /// </summary>
        private void SetupValidations(){
          
           if( Common.AttrExists(this.InternalInfo, typeof(IsIntAttribute))){
                 _Validations.Add("isInt");
           }else
            if( Common.AttrExists(this.InternalInfo, typeof(IsNumericAttribute))){
                 _Validations.Add("isNumeric");
           }else if( Common.AttrExists(this.InternalInfo, typeof(IsAlphanumericAttribute))){
                 _Validations.Add("isAlphanumeric");
           }

           MinLenAttribute minLen= Attribute.GetCustomAttribute(this.InternalInfo, typeof(MinLenAttribute)) as MinLenAttribute ;
           if(minLen!=null){
               _Validations.Add("minLength:"+minLen.Value.ToString());
           }

           MaxLenAttribute maxLen= Attribute.GetCustomAttribute(this.InternalInfo, typeof(MaxLenAttribute)) as MaxLenAttribute ;
           if(maxLen!=null){
               _Validations.Add("maxLength:"+maxLen.Value.ToString());
           }

            MinimumAttribute min= Attribute.GetCustomAttribute(this.InternalInfo, typeof(MinimumAttribute)) as MinimumAttribute ;
           if(min!=null){
               _Validations.Add("minimum:"+min.Value.ToString());
           }
           
           MaximumAttribute max= Attribute.GetCustomAttribute(this.InternalInfo, typeof(MaximumAttribute)) as MaximumAttribute ;
           if(max!=null){
               _Validations.Add("maximum:"+max.Value.ToString());
           }

           MatchRegAttribute matchReg= Attribute.GetCustomAttribute(this.InternalInfo,typeof(MatchRegAttribute)) as MatchRegAttribute ;
           if(matchReg!=null){
                _Validations.Add("matchRegexp:"+matchReg.Expr);
                _ValidationErrors.Add("matchRegexp",matchReg.Error);
           }

           IsDateTimeSameAttribute isDtSame=  Attribute.GetCustomAttribute(this.InternalInfo,typeof(IsDateTimeSameAttribute)) as IsDateTimeSameAttribute ;
           if(isDtSame!=null){
                // Unlike the date rules below, this key is fixed and does not use GetDateTimeTag.
                _ValidationsObj.Add("isDateTimeSame",isDtSame.Value);
                Common.AddExists(_ValidationErrors,"isDateTimeSame",isDtSame.Error);
           }

            IsDateTimeBeforeAttribute isDtBefore=  Attribute.GetCustomAttribute(this.InternalInfo,typeof(IsDateTimeBeforeAttribute)) as IsDateTimeBeforeAttribute ;
           if(isDtBefore!=null){
                // The key embeds the subclass's date tag: tag "Date" gives isDateBefore, and the
                // base tag null concatenates to isBefore.
                _ValidationsObj.Add("is"+this.GetDateTimeTag()+"Before",isDtBefore.Value);
                Common.AddExists(_ValidationErrors,"is"+this.GetDateTimeTag()+"Before",isDtBefore.Error);
           }

            IsDateTimeAfterAttribute isDtAfter=  Attribute.GetCustomAttribute(this.InternalInfo,typeof(IsDateTimeAfterAttribute)) as IsDateTimeAfterAttribute ;
           if(isDtAfter!=null){
                _ValidationsObj.Add("is"+this.GetDateTimeTag()+"After",isDtAfter.Value);

                Common.AddExists(_ValidationErrors,"is"+this.GetDateTimeTag()+"After",isDtAfter.Error);
           }

            IsDateTimeSameOrBeforeAttribute isDtSameOrBefore=  Attribute.GetCustomAttribute(this.InternalInfo,typeof(IsDateTimeSameOrBeforeAttribute)) as IsDateTimeSameOrBeforeAttribute ;
           if(isDtSameOrBefore!=null){
                _ValidationsObj.Add("is"+this.GetDateTimeTag()+"SameOrBefore",isDtSameOrBefore.Value);

                Common.AddExists(_ValidationErrors,"is"+this.GetDateTimeTag()+"SameOrBefore",isDtSameOrBefore.Error);
           }

            IsDateTimeSameOrAfterAttribute isDtSameOrAfter=  Attribute.GetCustomAttribute(this.InternalInfo,typeof(IsDateTimeSameOrAfterAttribute)) as IsDateTimeSameOrAfterAttribute ;
           if(isDtSameOrAfter!=null){
                _ValidationsObj.Add("is"+this.GetDateTimeTag()+"SameOrAfter",isDtSameOrAfter.Value);

                Common.AddExists(_ValidationErrors,"is"+this.GetDateTimeTag()+"SameOrAfter",isDtSameOrAfter.Error);
           }

            IsDateTimeBetweenAttribute isDtBetween=  Attribute.GetCustomAttribute(this.InternalInfo,typeof(IsDateTimeBetweenAttribute)) as IsDateTimeBetweenAttribute ;
           if(isDtBetween!=null){
                // The rule value is a four-element array: Min, Max, then the fixed strings
                // "second" and "[]".
                var jarr=new JArray();
                jarr.Add(isDtBetween.Min);
                jarr.Add(isDtBetween.Max);
                jarr.Add("second");
                jarr.Add("[]");
                _ValidationsObj.Add("is"+this.GetDateTimeTag()+"Between",jarr);

                Common.AddExists(_ValidationErrors,"is"+this.GetDateTimeTag()+"Between",isDtBetween.Error);
           }
           

        }

         /// <summary>
         /// Browse mode comes only from an owning FormController; inputs under any other owner
         /// always render as editable.
         /// </summary>
         internal  bool IsBrowse {get{
            return this.Owner is FormController && ((this.Owner as FormController).IsBrowseMode);
        }}

        //自动解析static browse页面 对复杂组件来说 自动解析通常是不对的
        //这时候需要复写IsAutoStatic为false 主动解析Static属性
        internal  virtual bool IsAutoStatic (){
            return true;
        }

        /// <summary>
        /// Consulted only when IsAutoStatic is false. Returning true suppresses the "static": true
        /// flag, and the full editing property set is rendered instead.
        /// </summary>
        internal virtual bool IsCustomStatic() {
            return false;
        }

        //Date DateTime Month Week Year
        internal virtual string GetDateTimeTag (){
            return null;
        }

       

        /// <summary>
        /// Attributes are read only when the input was created from a field. Inputs made without
        /// field info keep the property values set in code, and this method does not overwrite
        /// them.
        /// </summary>
        internal  override void DoCreate(){
            base.DoCreate();
            
            if(this.InternalInfo!=null){
                this.Required=Common.AttrExists(this.InternalInfo,typeof(RequiredAttribute));
                this.ValidateOnChange=Common.AttrExists(this.InternalInfo,typeof(ValidateOnChangeAttribute));

                _RangeAttr= Attribute.GetCustomAttribute(this.InternalInfo,typeof(RangeAttribute)) as RangeAttribute;              
                
                Clearable=Common.AttrExists(this.InternalInfo,typeof(ClearableAttribute));
                _Searchable=Common.AttrExists(this.InternalInfo,typeof(SearchableAttribute));
                _SubmitOnChange=Common.AttrExists(this.InternalInfo,typeof(SubmitOnChangeAttribute));
                MenuTplAttribute menu= Attribute.GetCustomAttribute(this.InternalInfo,typeof(MenuTplAttribute)) as MenuTplAttribute ;
                if(menu!=null)
                _MenuTpl=menu.Value;
                SetupValidations();
            }
            
        }

        /// <summary>
        /// There are three cases. Browse mode with automatic static renders none of the editing
        /// properties, because GetRenderType already switches the type to static. Browse mode
        /// without automatic or custom static adds "static": true and nothing else. Every other
        /// case, including browse mode with custom static, renders the full editing set.
        /// </summary>
        internal override void DoRenderProps(JObject comp)
        {
            base.DoRenderProps(comp);
           if(IsBrowse && IsAutoStatic()){
               //自动渲染Static模式
           }else if (IsBrowse && !IsAutoStatic() && !IsCustomStatic() ){
               comp.Add("static",true);
           }else{
                Common.AddExists(comp,"disabled",this.Disabled);
                Common.AddExists(comp,"required",Required);
                Common.AddExists(comp,"placeholder",this.Placeholder);
                Common.AddExists(comp,"validateOnChange",this.ValidateOnChange);
                Common.AddExists(comp,"clearable",Clearable);
                Common.AddExists(comp,"searchable",_Searchable);
                Common.AddExists(comp,"submitOnChange",_SubmitOnChange);
                Common.AddExists(comp,"menuTpl",_MenuTpl);
                Common.AddExists(comp,"embed",Embed);
                Common.AddExists(comp,"valueFormat",ValueFormat);
                if(_AutoFill!=null){
                    comp.Add("autoFill",_AutoFill);
                }
                if(_RangeAttr!=null){
                    comp.Add("min",_RangeAttr.Min);
                    comp.Add("max",_RangeAttr.Max);
                }

                  // String validations take precedence: when any exist, the date rules in
                  // _ValidationsObj are not rendered, though their messages in _ValidationErrors
                  // still are.
                  if(_Validations.Count>0){ 
                      comp.Add("validations",string.Join(",",_Validations) ); 
                  }else{
                      if(_ValidationsObj.Count>0){
                            comp.Add("validations",_ValidationsObj);
                      }
                  }

                  if(_ValidationErrors.Count>0){
                      comp.Add("validationErrors",_ValidationErrors);
                  }

               Common.AddExists(comp,"inputFormat",this.Format);
           }
          
           
        }

        internal override string GetRenderType() {
            if(IsBrowse && IsAutoStatic()) return "static";
            else
            return  base.GetRenderType();
        }

        /// <summary>
        /// Maps the target's CompName to a ${...} expression over the result property; target
        /// "city" with "cityName" gives {"city": "${cityName}"}. JObject.Add throws on a duplicate
        /// key, so the same target cannot be registered twice.
        /// </summary>
        public void AutoFill(DynValue target ,string resultValueProp){
            if(_AutoFill==null)
            _AutoFill=new JObject();
            _AutoFill.Add(target.CompName,"${"+resultValueProp+"}");
        }

        public bool Disabled{get;set;}
        //设置为隐藏组件 表示只有在满足条件的情况下才输出内容
        public bool Embed{get;set;}
        public string ValueFormat{get;set;}
       
        //required
        public bool Required { get; set;}
        //validateOnChange
        public bool ValidateOnChange  { get; set; }

        //以下属性都是根据InInfo自动设置的
        
        public bool Clearable { get;set;}

         /// <summary>
         /// Uses the part of MapName before the first underscore, so "user_name" yields ${user}; a
         /// MapName without underscores is used whole.
         /// </summary>
         public ScriptValue ClientValue{get {
            return new ScriptValue("${"+MapName.Split('_')[0]+"}");
        }}
        
        protected Input() : base() { }

        /// <summary>
        /// Each handler registers through AddEvent under the client event name change, enter, blur
        /// or focus.
        /// </summary>
        public void OnChange(Action<EventAction> action){
            AddEvent("change",action);
        }

        public void OnEnter(Action<EventAction> action){
            AddEvent("enter",action);
        }

        public void OnBlur(Action<EventAction> action){
            AddEvent("blur",action);
        }
        public void OnFocus(Action<EventAction> action ){
            AddEvent("focus",action);
        }

    }
    

 

    public abstract class Output : DynValue {
       
        //可复制属性
       public string Copyable  { get; set;}
        
        /// <summary>
        /// Copyable is taken from the field's CopyableAttribute only when the output came from a
        /// field; otherwise the value set in code stays.
        /// </summary>
        protected override void OnCreate() {
            base.OnCreate();
              if(this.InternalInfo!=null){
                CopyableAttribute  copyable= Attribute.GetCustomAttribute(this.InternalInfo,typeof(CopyableAttribute)) as CopyableAttribute ;
                if(copyable!=null){
                    this.Copyable=copyable.Value;
                }
            }
            
        }

        internal override void DoRenderProps(JObject comp)
        {
            base.DoRenderProps(comp);
            // Rendered as {"copyable": {"content": ...}}; an empty or null value writes nothing.
            if(!string.IsNullOrEmpty(Copyable)){
                var row=new JObject();
                row.Add("content",Copyable);
                comp.Add("copyable",row);
            }
        }
       

        protected Output() : base() { }

     
    }

   
}
