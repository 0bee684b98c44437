/*
 * Sends one chat message with a request id, nesting a Msg object under key "Z" in a JSON object
 * tagged "8w" under key "C". Load rebuilds the Msg through Msg.load, which checks its own "8N" tag
 * and loads its nested Customer, so a failure at any depth rejects the whole message.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
namespace _protocol.liveChat.forLiveChat{

public class SendMsg :JsonProtocol{
		public Msg msg { get; set; }
		public string requestId { get; set; }
	
		public DorvaLiaJObject exportJSONObject(){
			DorvaLiaJObject jSONObject = new DorvaLiaJObject ();
			jSONObject.Add("C","8w");
			
	        if (msg != null) {
	            jSONObject.Add("Z",msg.exportJSONObject());
	        }
	        if (requestId != null) {
	            jSONObject.Add("e",requestId);
	        }
			return jSONObject;
		}
	
		/// <summary>
		/// The request id is read only after the Msg has loaded, so a failed Msg leaves requestId
		/// unchanged.
		/// </summary>
		public bool load(DorvaLiaJObject jSONObject){
			if (!jSONObject.isHasKey ("C")) {
				return false;
			}
			
			try{
				if(!jSONObject.get("C").asString().Equals("8w")){ 
					return false;
				}
				if (jSONObject.isHasKey ("Z")) {
					DorvaLiaJObject jg = jSONObject.get("Z").asDorvaLiaJObject();
					Msg j = new Msg();
					if(j.load(jg)){
						msg = j;
					}else{
						return false;
					}
				}
				if (jSONObject.isHasKey ("e")) {
					requestId = jSONObject.get("e").asString();
				}
					
				return true;
			}catch(Exception e){
			}
			return false;
		}
	
		public override string ToString () {
			DorvaLiaJObject dorvaLiaJObject = new DorvaLiaJObject();
			dorvaLiaJObject.Add("class", "_protocol.liveChat.forLiveChat.SendMsg");
	        if (msg != null) {
	            dorvaLiaJObject.Add("msg",new DorvaLiaJObject(msg.ToString()));
	        }
	        if (requestId != null) {
	            dorvaLiaJObject.Add("requestId",requestId);
	        }
			return dorvaLiaJObject.ToString();
		}
	}
}
