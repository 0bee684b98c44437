/*
 * Answers a live chat login with the LiveChat record, a list of Customer records, the request id,
 * a success flag and failure text, in a JSON object tagged "85" under key "C". The customer list
 * is written as a JSON array under "Q" in list order and rebuilt element by element on load. Null
 * or empty lists, false flags and null strings are omitted, so an empty list comes back as null
 * rather than as an empty list.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using System.Collections.Generic;

namespace _protocol.liveChat.forLiveChat{

public class LiveChatLogInResult :JsonProtocol{
		public LiveChat liveChat { get; set; }
		public List<Customer> customers { get; set; }
		public string requestId { get; set; }
		public bool successful { get; set; }
		public string failMsg { get; set; }
	
		public DorvaLiaJObject exportJSONObject(){
			DorvaLiaJObject jSONObject = new DorvaLiaJObject ();
			jSONObject.Add("C","85");
			
	        if (liveChat != null) {
	            jSONObject.Add("4",liveChat.exportJSONObject());
	        }
	        // The Count check keeps an empty array off the wire; for two customers the array holds
	        // their two exported objects in order.
	        if (customers!=null && customers.Count>0) {
	            DorvaLiaJArray jg= new DorvaLiaJArray();
	            foreach (Customer o in customers) {
	                jg.Add(o.exportJSONObject());
	            }
	            jSONObject.Add("Q",jg);
	        }
	        if (requestId != null) {
	            jSONObject.Add("h",requestId);
	        }
	        if (successful) {
	            jSONObject.Add("B",successful);
	        }
	        if (failMsg != null) {
	            jSONObject.Add("j",failMsg);
	        }
			return jSONObject;
		}
	
		public bool load(DorvaLiaJObject jSONObject){
			if (!jSONObject.isHasKey ("C")) {
				return false;
			}
			
			try{
				if(!jSONObject.get("C").asString().Equals("85")){ 
					return false;
				}
				if (jSONObject.isHasKey ("4")) {
					DorvaLiaJObject jg = jSONObject.get("4").asDorvaLiaJObject();
					LiveChat j = new LiveChat();
					if(j.load(jg)){
						liveChat = j;
					}else{
						return false;
					}
				}
				// Each element must load as a Customer. One bad element returns false at once and
				// customers is not assigned, though liveChat may already be set.
				if (jSONObject.isHasKey ("Q")) {
					DorvaLiaJArray jg = jSONObject.get("Q").asDorvaLiaJArray();
					List<Customer> o = new List<Customer>();
					for(int i=0;i<jg.size();i++){
							Customer opi1 = new Customer();
							if(opi1.load(jg.get(i).asDorvaLiaJObject())){
								o.Add(opi1);
							}else{
								return false;
							}
					}
					customers = o;
				}
				if (jSONObject.isHasKey ("h")) {
					requestId = jSONObject.get("h").asString();
				}
				if (jSONObject.isHasKey ("B")) {
					successful = jSONObject.get("B").asBool();
				}
				if (jSONObject.isHasKey ("j")) {
					failMsg = jSONObject.get("j").asString();
				}
					
				return true;
			}catch(Exception e){
			}
			return false;
		}
	
		public override string ToString () {
			DorvaLiaJObject dorvaLiaJObject = new DorvaLiaJObject();
			dorvaLiaJObject.Add("class", "_protocol.liveChat.forLiveChat.LiveChatLogInResult");
	        if (liveChat != null) {
	            dorvaLiaJObject.Add("liveChat",new DorvaLiaJObject(liveChat.ToString()));
	        }
	        // Mirrors the export array, but fills it with objects built from each Customer's
	        // ToString output.
	        if (customers!=null && customers.Count>0) {
	            DorvaLiaJArray jg= new DorvaLiaJArray();
	            foreach (Customer o in customers) {
	                jg.Add(new DorvaLiaJObject(o.ToString()));
	            }
	            dorvaLiaJObject.Add("customers",jg);
	        }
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
