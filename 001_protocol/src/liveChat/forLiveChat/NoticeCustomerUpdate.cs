/*
 * Carries one updated Customer in a notice tagged "8q" under key "C", with the Customer's own JSON
 * under key "5". Load accepts a message without "5" and leaves customer unchanged, but rejects one
 * whose "5" does not pass Customer.load. ToString nests the Customer's ToString output under
 * "customer".
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
namespace _protocol.liveChat.forLiveChat{

public class NoticeCustomerUpdate :JsonProtocol{
		public Customer customer { get; set; }
	
		public DorvaLiaJObject exportJSONObject(){
			DorvaLiaJObject jSONObject = new DorvaLiaJObject ();
			jSONObject.Add("C","8q");
			
	        // A null customer yields a message that holds only the tag.
	        if (customer != null) {
	            jSONObject.Add("5",customer.exportJSONObject());
	        }
			return jSONObject;
		}
	
		public bool load(DorvaLiaJObject jSONObject){
			if (!jSONObject.isHasKey ("C")) {
				return false;
			}
			
			try{
				if(!jSONObject.get("C").asString().Equals("8q")){ 
					return false;
				}
				if (jSONObject.isHasKey ("5")) {
					DorvaLiaJObject jg = jSONObject.get("5").asDorvaLiaJObject();
					Customer j = new Customer();
					if(j.load(jg)){
						customer = j;
					}else{
						return false;
					}
				}
					
				return true;
			}catch(Exception e){
			}
			return false;
		}
	
		public override string ToString () {
			DorvaLiaJObject dorvaLiaJObject = new DorvaLiaJObject();
			dorvaLiaJObject.Add("class", "_protocol.liveChat.forLiveChat.NoticeCustomerUpdate");
	        if (customer != null) {
	            dorvaLiaJObject.Add("customer",new DorvaLiaJObject(customer.ToString()));
	        }
			return dorvaLiaJObject.ToString();
		}
	}
}
