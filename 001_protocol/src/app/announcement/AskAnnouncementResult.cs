/*
 * Carries the reply to an announcement request: a list of Announcement objects, an update time, an
 * update flag, the request id, and a success flag with a failure message. exportJSONObject tags
 * the object "7" and writes each non-default field under a one-character key. load rejects any
 * other tag and rebuilds the list element by element through Announcement.load. ToString gives a
 * readable form keyed by property names.
 */
using Assets.DorvaLia.socket;
using Assets.DorvaLia.json;
using System;
using System.Collections.Generic;

namespace _protocol.app.announcement
{
    public class AskAnnouncementResult: JsonProtocol
    {
        public List<_protocol.pojo.Announcement> announcements{get;set;}
        public long updateTime{get;set;}
        public bool update{get;set;}
        public string requestId{get;set;}
        public bool successful{get;set;}
        public string failMsg{get;set;}
        
        public DorvaLiaJObject exportJSONObject(){
            DorvaLiaJObject jSONObject = new DorvaLiaJObject();
            jSONObject.Add("C", "7");
            // A null or empty list writes no "v" key, so after a round trip an empty list comes
            // back as null rather than empty.
            if(announcements != null && announcements.Count > 0){
                DorvaLiaJArray class_jSONArray = new DorvaLiaJArray();
                foreach(_protocol.pojo.Announcement i in announcements){
                    class_jSONArray.Add(i.exportJSONObject());
                }
                jSONObject.Add("v",class_jSONArray);
            }
            if(updateTime != 0){
                jSONObject.Add("M",updateTime);
            }
            // False flags are left out just as zero times are, and load leaves an absent flag
            // false, so the value is kept either way.
            if(update != false){
                jSONObject.Add("4",update);
            }
            if(requestId != null){
                jSONObject.Add("m",requestId);
            }
            if(successful != false){
                jSONObject.Add("r",successful);
            }
            if(failMsg != null){
                jSONObject.Add("p",failMsg);
            }
            return jSONObject;
        }
        /// <summary>
        /// Returns false on a missing or wrong tag, on any element that fails Announcement.load, or
        /// on any exception caught below.
        /// </summary>
        public bool load(DorvaLiaJObject jSONObject){
            if(!jSONObject.isHasKey("C")){
                return false;
            }
            try{
                if(!jSONObject.get("C").asString().Equals("7")){
                    return false;
                }
                if(jSONObject.isHasKey("v")){
                    DorvaLiaJArray class_jSONArray = jSONObject.get("v").asDorvaLiaJArray();
                    List<_protocol.pojo.Announcement> class_ = new List<_protocol.pojo.Announcement>();
                    // A single bad element ends the whole load before announcements is assigned,
                    // so the property keeps its earlier value. For a three-element array whose
                    // second element fails, nothing from the array is stored.
                    for(int i = 0;i < class_jSONArray.size();i++){
                        _protocol.pojo.Announcement class_property = new _protocol.pojo.Announcement();
                        if(class_property.load(class_jSONArray.get(i).asDorvaLiaJObject())){
                            class_.Add(class_property);
                        }else{
                            return false;
                        }
                    }
                    announcements = class_;
                }
                // Keys are read in order, so a throw while reading "r" leaves updateTime, update
                // and requestId already assigned even though load returns false.
                if(jSONObject.isHasKey("M")){
                    updateTime = jSONObject.get("M").asLong();
                }
                if(jSONObject.isHasKey("4")){
                    update = jSONObject.get("4").asBool();
                }
                if(jSONObject.isHasKey("m")){
                    requestId = jSONObject.get("m").asString();
                }
                if(jSONObject.isHasKey("r")){
                    successful = jSONObject.get("r").asBool();
                }
                if(jSONObject.isHasKey("p")){
                    failMsg = jSONObject.get("p").asString();
                }
                return true;
            }catch(Exception){
            }
            return false;
        }
        public override string ToString(){
            DorvaLiaJObject jSONObject = new DorvaLiaJObject();
            jSONObject.Add("class","_protocol.app.announcement.AskAnnouncementResult");
            if(announcements != null && announcements.Count > 0){
                DorvaLiaJArray class_jSONArray = new DorvaLiaJArray();
                foreach(_protocol.pojo.Announcement i in announcements){
                    // Each element is rebuilt by parsing its own ToString text, so the readable
                    // form nests property names rather than wire keys.
                    class_jSONArray.Add(new DorvaLiaJObject(i.ToString()));
                }
                jSONObject.Add("announcements",class_jSONArray);
            }
            if(updateTime != 0){
                jSONObject.Add("updateTime",updateTime);
            }
            if(update != false){
                jSONObject.Add("update",update);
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
