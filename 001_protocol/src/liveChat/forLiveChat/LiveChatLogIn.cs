/*
 * Wraps a LiveChat record and a request id into a login message tagged "8E" under key "C", nesting
 * the LiveChat's own JSON under "V". On load the nested object must pass LiveChat.load, including
 * its own "8g" tag check, or the whole message is rejected.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
namespace _protocol.liveChat.forLiveChat{

public class LiveChatLogIn :JsonProtocol{
		public LiveChat liveChat { get; set; }
		public string requestId { get; set; }
	
		public DorvaLiaJObject exportJSONObject(){
			DorvaLiaJObject jSONObject = new DorvaLiaJObject ();
			jSONObject.Add("C","8E");
			
	        if (liveChat != null) {
	            jSONObject.Add("V",liveChat.exportJSONObject());
	        }
	        // Key "4" here is the request id, while other classes use "4" for other fields, so a
	        // key only has meaning together with the tag.
	        if (requestId != null) {
	            jSONObject.Add("4",requestId);
	        }
			return jSONObject;
		}
	
		public bool load(DorvaLiaJObject jSONObject){
			if (!jSONObject.isHasKey ("C")) {
				return false;
			}
			
			try{
				if(!jSONObject.get("C").asString().Equals("8E")){ 
					return false;
				}
				if (jSONObject.isHasKey ("V")) {
					DorvaLiaJObject jg = jSONObject.get("V").asDorvaLiaJObject();
					LiveChat j = new LiveChat();
					if(j.load(jg)){
						liveChat = j;
					}else{
						return false;
					}
				}
				if (jSONObject.isHasKey ("4")) {
					requestId = jSONObject.get("4").asString();
				}
					
				return true;
			}catch(Exception e){
			}
			return false;
		}
	
		public override string ToString () {
			DorvaLiaJObject dorvaLiaJObject = new DorvaLiaJObject();
			dorvaLiaJObject.Add("class", "_protocol.liveChat.forLiveChat.LiveChatLogIn");
	        if (liveChat != null) {
	            dorvaLiaJObject.Add("liveChat",new DorvaLiaJObject(liveChat.ToString()));
	        }
	        if (requestId != null) {
	            dorvaLiaJObject.Add("requestId",requestId);
	        }
			return dorvaLiaJObject.ToString();
		}
	}
}
