/*
 * Defines a plain component that renders only its base properties plus a colSpan key, written only
 * when Span is nonzero.
 */
using Newtonsoft.Json.Linq;
using System;
using Newtonsoft.Json;
using System.ComponentModel;

namespace SynoLio.Amis {
    public class Quiet:Component {


        internal override void DoRenderProps(JObject comp)
        {
            base.DoRenderProps(comp);
             if(this.Span!=0){
                    comp.Add( "colSpan" ,Span );
                }
        }



        public Quiet ( ):base() { }
    }
}
