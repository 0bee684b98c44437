/*
 * Wraps a single Announcement sent as a notice, converting it to and from a JSON object tagged "P"
 * under key "C", with the announcement nested under "v".
 */
using Assets.DorvaLia.socket;
using Assets.DorvaLia.json;
using System;

namespace _protocol.app.announcement
{
    public class NoticeAnnouncement: JsonProtocol
    {
        public _protocol.pojo.Announcement announcement{get;set;}
        
        public DorvaLiaJObject exportJSONObject(){
            DorvaLiaJObject jSONObject = new DorvaLiaJObject();
            jSONObject.Add("C", "P");
            // With no announcement only the tag is written, and load then accepts the object and
            // leaves announcement null.
            if(this.announcement != null){
                jSONObject.Add("v",this.announcement.exportJSONObject());
            }
            return jSONObject;
        }
        /// <summary>
        /// Fails on a missing or wrong tag, on a nested Announcement.load failure, or on any
        /// exception, which is caught and turned into false.
        /// </summary>
        public bool load(DorvaLiaJObject jSONObject){
            if(!jSONObject.isHasKey("C")){
                return false;
            }
            try{
                if(!jSONObject.get("C").asString().Equals("P")){
                    return false;
                }
                if(jSONObject.isHasKey("v")){
                    DorvaLiaJObject class_ = jSONObject.get("v").asDorvaLiaJObject();
                    _protocol.pojo.Announcement class_property = new _protocol.pojo.Announcement();
                    if(class_property.load(class_)){
                        this.announcement = class_property;
                    }else{
                        return false;
                    }
                }
                return true;
            }catch(Exception){
            }
            return false;
        }
        public override string ToString(){
            DorvaLiaJObject jSONObject = new DorvaLiaJObject();
            jSONObject.Add("class","_protocol.app.announcement.NoticeAnnouncement");
            if(this.announcement != null){
                // The nested readable form is parsed back from Announcement.ToString, not from its
                // wire export.
                jSONObject.Add("announcement",new DorvaLiaJObject(this.announcement.ToString()));
            }
            return jSONObject.ToString();
        
        }
    }
}
