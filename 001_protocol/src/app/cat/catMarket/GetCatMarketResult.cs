/*
 * Carries the reply that lists cat market entries as CatMarketVo objects, plus the request id, a
 * success flag and a failure message. The JSON form is tagged "4j" under "C". exportJSONObject
 * writes the list under "h" and leaves out default fields. load checks the tag and rebuilds each
 * entry through CatMarketVo.load, and ToString builds a readable copy keyed by property names.
 */
using Assets.DorvaLia.socket;
using Assets.DorvaLia.json;
using System;
using System.Collections.Generic;

namespace _protocol.app.cat.catMarket
{
    public class GetCatMarketResult: JsonProtocol
    {
        public List<_protocol.pojo.CatMarketVo> catMarketVo{get;set;}
        public string requestId{get;set;}
        public bool successful{get;set;}
        public string failMsg{get;set;}
        
        public DorvaLiaJObject exportJSONObject(){
            DorvaLiaJObject jSONObject = new DorvaLiaJObject();
            jSONObject.Add("C", "4j");
            if(catMarketVo != null && catMarketVo.Count > 0){
                DorvaLiaJArray class_jSONArray = new DorvaLiaJArray();
                foreach(_protocol.pojo.CatMarketVo i in catMarketVo){
                    class_jSONArray.Add(i.exportJSONObject());
                }
                jSONObject.Add("h",class_jSONArray);
            }
            if(requestId != null){
                jSONObject.Add("m",requestId);
            }
            // The success flag and message use keys "N" and "R" here, unlike the announcement
            // reply, so each class has to be read by its own load. A false flag is left out and
            // read back as the default false.
            if(successful != false){
                jSONObject.Add("N",successful);
            }
            if(failMsg != null){
                jSONObject.Add("R",failMsg);
            }
            return jSONObject;
        }
        /// <summary>
        /// Returns true when the tag matches and every present field reads cleanly. An object
        /// holding only the tag yields a result with a null list, null strings and successful
        /// false.
        /// </summary>
        public bool load(DorvaLiaJObject jSONObject){
            if(!jSONObject.isHasKey("C")){
                return false;
            }
            try{
                if(!jSONObject.get("C").asString().Equals("4j")){
                    return false;
                }
                if(jSONObject.isHasKey("h")){
                    DorvaLiaJArray class_jSONArray = jSONObject.get("h").asDorvaLiaJArray();
                    List<_protocol.pojo.CatMarketVo> class_ = new List<_protocol.pojo.CatMarketVo>();
                    // Entries are collected into a fresh list that is assigned only after all of
                    // them load. The first failing entry returns false and leaves catMarketVo
                    // unchanged.
                    for(int i = 0;i < class_jSONArray.size();i++){
                        _protocol.pojo.CatMarketVo class_property = new _protocol.pojo.CatMarketVo();
                        if(class_property.load(class_jSONArray.get(i).asDorvaLiaJObject())){
                            class_.Add(class_property);
                        }else{
                            return false;
                        }
                    }catMarketVo = class_;
                }
                if(jSONObject.isHasKey("m")){
                    requestId = jSONObject.get("m").asString();
                }
                if(jSONObject.isHasKey("N")){
                    successful = jSONObject.get("N").asBool();
                }
                if(jSONObject.isHasKey("R")){
                    failMsg = jSONObject.get("R").asString();
                }
                return true;
            }catch(Exception){
            }
            return false;
        }
        public override string ToString(){
            DorvaLiaJObject jSONObject = new DorvaLiaJObject();
            jSONObject.Add("class","_protocol.app.cat.catMarket.GetCatMarketResult");
            // An empty list is treated like null here too, so the key is also left out of the
            // readable form.
            if(catMarketVo != null && catMarketVo.Count > 0){
                DorvaLiaJArray class_jSONArray = new DorvaLiaJArray();
                foreach(_protocol.pojo.CatMarketVo i in catMarketVo){
                    class_jSONArray.Add(new DorvaLiaJObject(i.ToString()));
                }
                jSONObject.Add("catMarketVo",class_jSONArray);
            }
            if(requestId != null){
                jSONObject.Add("requestId",requestId);
            }
            if(successful != false){
                jSONObject.Add("successful",successful);
            }
            if(failMsg != null){
                jSONObject.Add("failMsg",failMsg);
            }
            return jSONObject.ToString();
        
        }
    }
}
