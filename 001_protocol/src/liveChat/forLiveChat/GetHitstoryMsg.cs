/*
 * Asks for a customer's message history: a nested Customer, a start time, a count and a request
 * id, in a JSON object tagged "88" under key "C". The Customer goes under "c" through its own
 * exportJSONObject and is rebuilt on load through Customer.load. A Customer that fails to load
 * makes the whole load fail.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
namespace _protocol.liveChat.forLiveChat{

public class GetHitstoryMsg :JsonProtocol{
		public Customer customer { get; set; }
		public long startTime { get; set; }
		public int len { get; set; }
		public string requestId { get; set; }
	
		public DorvaLiaJObject exportJSONObject(){
			DorvaLiaJObject jSONObject = new DorvaLiaJObject ();
			jSONObject.Add("C","88");
			
	        if (customer != null) {
	            jSONObject.Add("c",customer.exportJSONObject());
	        }
	        // A startTime or len of 0 is not written, so the receiver cannot tell 0 from an absent
	        // value.
	        if(startTime != 0) {
	            jSONObject.Add("X", startTime);
	        }
	        if(len != 0) {
	            jSONObject.Add("y", len);
	        }
	        if (requestId != null) {
	            jSONObject.Add("B",requestId);
	        }
			return jSONObject;
		}
	
		public bool load(DorvaLiaJObject jSONObject){
			if (!jSONObject.isHasKey ("C")) {
				return false;
			}
			
			try{
				if(!jSONObject.get("C").asString().Equals("88")){ 
					return false;
				}
				if (jSONObject.isHasKey ("c")) {
					DorvaLiaJObject jg = jSONObject.get("c").asDorvaLiaJObject();
					Customer j = new Customer();
					if(j.load(jg)){
						customer = j;
					}else{
						return false;
					}
				}
				if (jSONObject.isHasKey ("X")) {
					startTime = jSONObject.get("X").asLong();
				}
				if (jSONObject.isHasKey ("y")) {
					len = jSONObject.get("y").asInt();
				}
				if (jSONObject.isHasKey ("B")) {
					requestId = jSONObject.get("B").asString();
				}
					
				return true;
			}catch(Exception e){
			}
			return false;
		}
	
		/// <summary>
		/// The nested Customer appears as an object made from its ToString output, which keeps
		/// names readable throughout.
		/// </summary>
		public override string ToString () {
			DorvaLiaJObject dorvaLiaJObject = new DorvaLiaJObject();
			dorvaLiaJObject.Add("class", "_protocol.liveChat.forLiveChat.GetHitstoryMsg");
	        if (customer != null) {
	            dorvaLiaJObject.Add("customer",new DorvaLiaJObject(customer.ToString()));
	        }
	        if(startTime != 0) {
	            dorvaLiaJObject.Add("startTime", startTime);
	        }
	        if(len != 0) {
	            dorvaLiaJObject.Add("len", len);
	        }
	        if (requestId != null) {
	            dorvaLiaJObject.Add("requestId",requestId);
	        }
			return dorvaLiaJObject.ToString();
		}
	}
}
