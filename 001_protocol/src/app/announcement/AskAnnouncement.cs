/*
 * Maps an announcement request to and from a compact JSON object, where key "C" holds the type tag
 * "K" and each other field sits under a one-character key. exportJSONObject writes only the fields
 * that differ from their defaults. load reads those fields back and hands the nested
 * LogInResultJsonProtocol to that type's own load. ToString builds a second, readable form keyed
 * by property names.
 */
using Assets.DorvaLia.socket;
using Assets.DorvaLia.json;
using System;

namespace _protocol.app.announcement
{
    public class AskAnnouncement: JsonProtocol
    {
        public long lastUpdateTime{get;set;}
        public LogInResultJsonProtocol logInResultJsonProtocol{get;set;}
        public string requestId{get;set;}
        
        public DorvaLiaJObject exportJSONObject(){
            DorvaLiaJObject jSONObject = new DorvaLiaJObject();
            jSONObject.Add("C", "K");
            // A zero time is left out, and load leaves an absent key at the default 0, so a zero
            // value survives a round trip unchanged.
            if(lastUpdateTime != 0){
                jSONObject.Add("V",lastUpdateTime);
            }
            if(logInResultJsonProtocol != null){
                jSONObject.Add("j",logInResultJsonProtocol.exportJSONObject());
            }
            if(requestId != null){
                jSONObject.Add("8",requestId);
            }
            return jSONObject;
        }
        /// <summary>
        /// Returns false when the tag is missing or is not "K", when the nested login result fails
        /// its own load, or when any read throws. Fields read before a failure stay set on this
        /// object.
        /// </summary>
        public bool load(DorvaLiaJObject jSONObject){
            if(!jSONObject.isHasKey("C")){
                return false;
            }
            try{
                if(!jSONObject.get("C").asString().Equals("K")){
                    return false;
                }
                if(jSONObject.isHasKey("V")){
                    lastUpdateTime = jSONObject.get("V").asLong();
                }
                if(jSONObject.isHasKey("j")){
                    DorvaLiaJObject class_ = jSONObject.get("j").asDorvaLiaJObject();
                    LogInResultJsonProtocol class_property = new LogInResultJsonProtocol();
                    if(class_property.load(class_)){
                        logInResultJsonProtocol = class_property;
                    }else{
                        return false;
                    }
                }
                if(jSONObject.isHasKey("8")){
                    requestId = jSONObject.get("8").asString();
                }
                return true;
            }catch(Exception){
            }
            return false;
        }
        public override string ToString(){
            DorvaLiaJObject jSONObject = new DorvaLiaJObject();
            jSONObject.Add("class","_protocol.app.announcement.AskAnnouncement");
            if(lastUpdateTime != 0){
                jSONObject.Add("lastUpdateTime",lastUpdateTime);
            }
            if(logInResultJsonProtocol != null){
                jSONObject.Add("logInResultJsonProtocol",new DorvaLiaJObject(logInResultJsonProtocol.ToString()));
            }
            if(requestId != null){
                jSONObject.Add("requestId",requestId);
            }
            return jSONObject.ToString();
        
        }
    }
}
