/*
 * Holds login credentials and a display name (user, pass and name) and converts them to and from a
 * JSON object tagged "8g" under key "C". LiveChatLogIn and LiveChatLogInResult embed this object.
 * Only non-null strings are written and only present keys are read, so a null field round-trips as
 * null on a fresh instance.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
namespace _protocol.liveChat.forLiveChat{

public class LiveChat :JsonProtocol{
		public string user { get; set; }
		public string pass { get; set; }
		public string name { get; set; }
	
		public DorvaLiaJObject exportJSONObject(){
			DorvaLiaJObject jSONObject = new DorvaLiaJObject ();
			jSONObject.Add("C","8g");
			
	        if (user != null) {
	            jSONObject.Add("X",user);
	        }
	        if (pass != null) {
	            jSONObject.Add("2",pass);
	        }
	        if (name != null) {
	            jSONObject.Add("1",name);
	        }
			return jSONObject;
		}
	
		/// <summary>
		/// Returns false on a missing or wrong tag or on any exception while reading. An empty
		/// string is kept as given, not treated as absent.
		/// </summary>
		public bool load(DorvaLiaJObject jSONObject){
			if (!jSONObject.isHasKey ("C")) {
				return false;
			}
			
			try{
				if(!jSONObject.get("C").asString().Equals("8g")){ 
					return false;
				}
				if (jSONObject.isHasKey ("X")) {
					user = jSONObject.get("X").asString();
				}
				if (jSONObject.isHasKey ("2")) {
					pass = jSONObject.get("2").asString();
				}
				if (jSONObject.isHasKey ("1")) {
					name = jSONObject.get("1").asString();
				}
					
				return true;
			}catch(Exception e){
			}
			return false;
		}
	
		public override string ToString () {
			DorvaLiaJObject dorvaLiaJObject = new DorvaLiaJObject();
			dorvaLiaJObject.Add("class", "_protocol.liveChat.forLiveChat.LiveChat");
	        if (user != null) {
	            dorvaLiaJObject.Add("user",user);
	        }
	        if (pass != null) {
	            dorvaLiaJObject.Add("pass",pass);
	        }
	        if (name != null) {
	            dorvaLiaJObject.Add("name",name);
	        }
			return dorvaLiaJObject.ToString();
		}
	}
}
