/*
 * Represents one chat message: an id, the Customer it belongs to, the text, a time value and two
 * flags for own and system messages, in a JSON object tagged "8N" under key "C". SendMsg nests
 * this object, and its Customer is nested in turn through Customer's own export and load. Zero
 * numbers, null references and false flags are omitted, so the receiver keeps its defaults for
 * them.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
namespace _protocol.liveChat.forLiveChat{

public class Msg :JsonProtocol{
		public int id { get; set; }
		public Customer customer { get; set; }
		public string msg { get; set; }
		public long time { get; set; }
		public bool isSelf { get; set; }
		public bool isSystem { get; set; }
	
		public DorvaLiaJObject exportJSONObject(){
			DorvaLiaJObject jSONObject = new DorvaLiaJObject ();
			jSONObject.Add("C","8N");
			
	        if(id != 0) {
	            jSONObject.Add("w", id);
	        }
	        if (customer != null) {
	            jSONObject.Add("T",customer.exportJSONObject());
	        }
	        if (msg != null) {
	            jSONObject.Add("8",msg);
	        }
	        if(time != 0) {
	            jSONObject.Add("s", time);
	        }
	        // Both flags are sent only when true, so a reused instance whose isSelf was true keeps
	        // it when a later load finds no "z".
	        if (isSelf) {
	            jSONObject.Add("z",isSelf);
	        }
	        if (isSystem) {
	            jSONObject.Add("h",isSystem);
	        }
			return jSONObject;
		}
	
		public bool load(DorvaLiaJObject jSONObject){
			if (!jSONObject.isHasKey ("C")) {
				return false;
			}
			
			try{
				if(!jSONObject.get("C").asString().Equals("8N")){ 
					return false;
				}
				if (jSONObject.isHasKey ("w")) {
					id = jSONObject.get("w").asInt();
				}
				// A nested Customer that fails to load returns false, leaving id already set from
				// "w" if that key was present.
				if (jSONObject.isHasKey ("T")) {
					DorvaLiaJObject jg = jSONObject.get("T").asDorvaLiaJObject();
					Customer j = new Customer();
					if(j.load(jg)){
						customer = j;
					}else{
						return false;
					}
				}
				if (jSONObject.isHasKey ("8")) {
					msg = jSONObject.get("8").asString();
				}
				if (jSONObject.isHasKey ("s")) {
					time = jSONObject.get("s").asLong();
				}
				if (jSONObject.isHasKey ("z")) {
					isSelf = jSONObject.get("z").asBool();
				}
				if (jSONObject.isHasKey ("h")) {
					isSystem = jSONObject.get("h").asBool();
				}
					
				return true;
			}catch(Exception e){
			}
			return false;
		}
	
		/// <summary>
		/// Field names replace the wire keys, and the Customer is nested as an object made from its
		/// ToString output.
		/// </summary>
		public override string ToString () {
			DorvaLiaJObject dorvaLiaJObject = new DorvaLiaJObject();
			dorvaLiaJObject.Add("class", "_protocol.liveChat.forLiveChat.Msg");
	        if(id != 0) {
	            dorvaLiaJObject.Add("id", id);
	        }
	        if (customer != null) {
	            dorvaLiaJObject.Add("customer",new DorvaLiaJObject(customer.ToString()));
	        }
	        if (msg != null) {
	            dorvaLiaJObject.Add("msg",msg);
	        }
	        if(time != 0) {
	            dorvaLiaJObject.Add("time", time);
	        }
	        if (isSelf) {
	            dorvaLiaJObject.Add("isSelf", isSelf);
	        }
	        if (isSystem) {
	            dorvaLiaJObject.Add("isSystem", isSystem);
	        }
			return dorvaLiaJObject.ToString();
		}
	}
}
