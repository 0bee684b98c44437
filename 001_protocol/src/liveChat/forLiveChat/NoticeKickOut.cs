/*
 * Carries a kick-out notice whose only field, msg, travels under key "i" in a JSON object tagged
 * "8y" under key "C". A null msg is left out, so the notice may hold only the tag; load then
 * accepts it and keeps msg as it was.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
namespace _protocol.liveChat.forLiveChat{

public class NoticeKickOut :JsonProtocol{
		public string msg { get; set; }
	
		public DorvaLiaJObject exportJSONObject(){
			DorvaLiaJObject jSONObject = new DorvaLiaJObject ();
			jSONObject.Add("C","8y");
			
	        if (msg != null) {
	            jSONObject.Add("i",msg);
	        }
			return jSONObject;
		}
	
		public bool load(DorvaLiaJObject jSONObject){
			if (!jSONObject.isHasKey ("C")) {
				return false;
			}
			
			try{
				if(!jSONObject.get("C").asString().Equals("8y")){ 
					return false;
				}
				if (jSONObject.isHasKey ("i")) {
					msg = jSONObject.get("i").asString();
				}
					
				return true;
			}catch(Exception e){
			}
			return false;
		}
	
		public override string ToString () {
			DorvaLiaJObject dorvaLiaJObject = new DorvaLiaJObject();
			dorvaLiaJObject.Add("class", "_protocol.liveChat.forLiveChat.NoticeKickOut");
	        if (msg != null) {
	            dorvaLiaJObject.Add("msg",msg);
	        }
			return dorvaLiaJObject.ToString();
		}
	}
}
