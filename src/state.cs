/*
 * Holds named state values bound to a controller. Each name yields a ${name} script expression,
 * and typed subclasses cast the stored value.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace SynoLio.Amis {
    public  class StateItem {
        private object _Value;
        private string _Name;

        private Controller _Owner;
        internal Controller Owner{get{
            return  this._Owner;
        }}

        

        /// <summary>
        /// One leading underscore is dropped, so field _count binds as count and gives ${count}.
        /// </summary>
        internal void Bind(Controller owner,string name){
            _Owner=owner;
            _Name=name;
            if(name.StartsWith("_"))
            _Name=name.Substring(1);
        }

        internal  object GetValue (){
            return _Value;
        }

        internal void SetValue( object value) {
            _Value=value;
        }

        public ScriptValue ScriptValue{get {
            return new ScriptValue("${"+Name+"}");
        }}
        public string Name{get{
            return _Name;
        }}
        

    }

    public class StateItem<T> :StateItem{
         public T Value {
            // Casts the stored object. On value-type items such as StateNum the value must be set
            // before it is read, because null cannot be unboxed.
            get { return (T)this.GetValue()  ; }
            set { this.SetValue(value)  ; }
        }
        
    }

    
    public class StateNum: StateItem<double>{
       
    }

    public class StateBool: StateItem<bool>{
       
    }

    public class StateStr: StateItem<string>{
       
    }

    public class StateObj: StateItem<object>{
       
    }

    public class StateArr: StateItem<object[]>{
    }
    
}
