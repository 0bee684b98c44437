/*
 * Defines a logout message with no fields: export writes only the "8j" tag under key "C". Load
 * succeeds only when that tag is present and equal to "8j", and returns false otherwise or on any
 * exception.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
namespace _protocol.liveChat.forLiveChat{

public class LiveChatLogOut :JsonProtocol{
	
		public DorvaLiaJObject exportJSONObject(){
			DorvaLiaJObject jSONObject = new DorvaLiaJObject ();
			jSONObject.Add("C","8j");
			
			return jSONObject;
		}
	
		public bool load(DorvaLiaJObject jSONObject){
			if (!jSONObject.isHasKey ("C")) {
				return false;
			}
			
			try{
				if(!jSONObject.get("C").asString().Equals("8j")){ 
					return false;
				}
					
				return true;
			}catch(Exception e){
			}
			return false;
		}
	
		public override string ToString () {
			DorvaLiaJObject dorvaLiaJObject = new DorvaLiaJObject();
			dorvaLiaJObject.Add("class", "_protocol.liveChat.forLiveChat.LiveChatLogOut");
			return dorvaLiaJObject.ToString();
		}
	}
}
