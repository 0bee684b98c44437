/*
 * Acknowledges a sent message with the request id, a success flag and failure text in a JSON
 * object tagged "8i" under key "C". It carries no Msg, only these three fields, and its keys ("h",
 * "V", "N") differ from those in SendMsg.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
namespace _protocol.liveChat.forLiveChat{

public class SendMsgResult :JsonProtocol{
		public string requestId { get; set; }
		public bool successful { get; set; }
		public string failMsg { get; set; }
	
		public DorvaLiaJObject exportJSONObject(){
			DorvaLiaJObject jSONObject = new DorvaLiaJObject ();
			jSONObject.Add("C","8i");
			
	        if (requestId != null) {
	            jSONObject.Add("h",requestId);
	        }
	        // Only a true flag is written under "V". A failure reply carries just the request id
	        // and, if set, the text, and a fresh reader sees successful as false.
	        if (successful) {
	            jSONObject.Add("V",successful);
	        }
	        if (failMsg != null) {
	            jSONObject.Add("N",failMsg);
	        }
			return jSONObject;
		}
	
		/// <summary>
		/// Returns false on a missing or wrong tag or when any read throws.
		/// </summary>
		public bool load(DorvaLiaJObject jSONObject){
			if (!jSONObject.isHasKey ("C")) {
				return false;
			}
			
			try{
				if(!jSONObject.get("C").asString().Equals("8i")){ 
					return false;
				}
				if (jSONObject.isHasKey ("h")) {
					requestId = jSONObject.get("h").asString();
				}
				if (jSONObject.isHasKey ("V")) {
					successful = jSONObject.get("V").asBool();
				}
				if (jSONObject.isHasKey ("N")) {
					failMsg = jSONObject.get("N").asString();
				}
					
				return true;
			}catch(Exception e){
			}
			return false;
		}
	
		public override string ToString () {
			DorvaLiaJObject dorvaLiaJObject = new DorvaLiaJObject();
			dorvaLiaJObject.Add("class", "_protocol.liveChat.forLiveChat.SendMsgResult");
	        if (requestId != null) {
	            dorvaLiaJObject.Add("requestId",requestId);
	        }
	        if (successful) {
	            dorvaLiaJObject.Add("successful", successful);
	        }
	        if (failMsg != null) {
	            dorvaLiaJObject.Add("failMsg",failMsg);
	        }
			return dorvaLiaJObject.ToString();
		}
	}
}
