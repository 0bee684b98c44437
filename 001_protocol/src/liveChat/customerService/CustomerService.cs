/*
 * Holds a customer service account (id, user name, password, nickname and a string field named
 * male) and converts it to and from a JSON object tagged "8o" under key "C". Strings are written
 * only when non-null and the id only when non-zero. Load copies each key that is present and
 * returns false on a wrong tag or a failed conversion.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
namespace _protocol.liveChat.customerService{

public class CustomerService :JsonProtocol{
		public long customerServiceId { get; set; }
		public string userName { get; set; }
		public string password { get; set; }
		public string nickName { get; set; }
		public string male { get; set; }
	
		public DorvaLiaJObject exportJSONObject(){
			DorvaLiaJObject jSONObject = new DorvaLiaJObject ();
			jSONObject.Add("C","8o");
			
	        if(customerServiceId != 0) {
	            jSONObject.Add("m", customerServiceId);
	        }
	        if (userName != null) {
	            jSONObject.Add("q",userName);
	        }
	        if (password != null) {
	            jSONObject.Add("9",password);
	        }
	        if (nickName != null) {
	            jSONObject.Add("R",nickName);
	        }
	        if (male != null) {
	            jSONObject.Add("c",male);
	        }
			return jSONObject;
		}
	
		/// <summary>
		/// Any exception from get or the as* conversions is caught and becomes false; fields
		/// assigned before it keep their new values.
		/// </summary>
		public bool load(DorvaLiaJObject jSONObject){
			if (!jSONObject.isHasKey ("C")) {
				return false;
			}
			
			try{
				if(!jSONObject.get("C").asString().Equals("8o")){ 
					return false;
				}
				if (jSONObject.isHasKey ("m")) {
					customerServiceId = jSONObject.get("m").asLong();
				}
				if (jSONObject.isHasKey ("q")) {
					userName = jSONObject.get("q").asString();
				}
				if (jSONObject.isHasKey ("9")) {
					password = jSONObject.get("9").asString();
				}
				if (jSONObject.isHasKey ("R")) {
					nickName = jSONObject.get("R").asString();
				}
				if (jSONObject.isHasKey ("c")) {
					male = jSONObject.get("c").asString();
				}
					
				return true;
			}catch(Exception e){
			}
			return false;
		}
	
		/// <summary>
		/// The password field is included in the text by name, like the others, whenever it is
		/// non-null.
		/// </summary>
		public override string ToString () {
			DorvaLiaJObject dorvaLiaJObject = new DorvaLiaJObject();
			dorvaLiaJObject.Add("class", "_protocol.liveChat.customerService.CustomerService");
	        if(customerServiceId != 0) {
	            dorvaLiaJObject.Add("customerServiceId", customerServiceId);
	        }
	        if (userName != null) {
	            dorvaLiaJObject.Add("userName",userName);
	        }
	        if (password != null) {
	            dorvaLiaJObject.Add("password",password);
	        }
	        if (nickName != null) {
	            dorvaLiaJObject.Add("nickName",nickName);
	        }
	        if (male != null) {
	            dorvaLiaJObject.Add("male",male);
	        }
			return dorvaLiaJObject.ToString();
		}
	}
}
