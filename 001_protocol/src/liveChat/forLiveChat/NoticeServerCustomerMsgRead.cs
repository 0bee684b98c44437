/*
 * Reports that a customer's messages have been read up to a given message id, pairing a nested
 * Customer with lastReadMsgId in a JSON object tagged "8F" under key "C". The Customer travels
 * under "h" through its own export and load, and the id travels under "V".
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
namespace _protocol.liveChat.forLiveChat{

public class NoticeServerCustomerMsgRead :JsonProtocol{
		public Customer customer { get; set; }
		public int lastReadMsgId { get; set; }
	
		public DorvaLiaJObject exportJSONObject(){
			DorvaLiaJObject jSONObject = new DorvaLiaJObject ();
			jSONObject.Add("C","8F");
			
	        if (customer != null) {
	            jSONObject.Add("h",customer.exportJSONObject());
	        }
	        // An id of 0 is not sent, so 0 cannot be told apart from no value, and loading such a
	        // message leaves lastReadMsgId at its current value.
	        if(lastReadMsgId != 0) {
	            jSONObject.Add("V", lastReadMsgId);
	        }
			return jSONObject;
		}
	
		public bool load(DorvaLiaJObject jSONObject){
			if (!jSONObject.isHasKey ("C")) {
				return false;
			}
			
			try{
				if(!jSONObject.get("C").asString().Equals("8F")){ 
					return false;
				}
				if (jSONObject.isHasKey ("h")) {
					DorvaLiaJObject jg = jSONObject.get("h").asDorvaLiaJObject();
					Customer j = new Customer();
					if(j.load(jg)){
						customer = j;
					}else{
						return false;
					}
				}
				if (jSONObject.isHasKey ("V")) {
					lastReadMsgId = jSONObject.get("V").asInt();
				}
					
				return true;
			}catch(Exception e){
			}
			return false;
		}
	
		public override string ToString () {
			DorvaLiaJObject dorvaLiaJObject = new DorvaLiaJObject();
			dorvaLiaJObject.Add("class", "_protocol.liveChat.forLiveChat.NoticeServerCustomerMsgRead");
	        if (customer != null) {
	            dorvaLiaJObject.Add("customer",new DorvaLiaJObject(customer.ToString()));
	        }
	        if(lastReadMsgId != 0) {
	            dorvaLiaJObject.Add("lastReadMsgId", lastReadMsgId);
	        }
			return dorvaLiaJObject.ToString();
		}
	}
}
