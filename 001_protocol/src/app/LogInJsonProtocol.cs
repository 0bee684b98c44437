/*
 * Converts a login request, made of an optional MemberInfo, a logInIP number and a request id, to
 * and from a JSON object. The object carries the type tag "I" under key "C" and one-letter keys
 * for the fields. Zero and null fields are left out on export and absent keys are skipped on load,
 * so those fields come back as defaults on a fresh instance.
 */
using Assets;
using Assets.DorvaLia;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using System;
using _protocol.pojo;

namespace _protocol.app{
public class LogInJsonProtocol :JsonProtocol{
		public MemberInfo memberInfo { get; set; }
		public long logInIP { get; set; }
		public string requestId { get; set; }
	
		public DorvaLiaJObject exportJSONObject(){
			DorvaLiaJObject jSONObject = new DorvaLiaJObject ();
			jSONObject.Add("C","I");
			
	        if (memberInfo != null) {
	            jSONObject.Add("S",memberInfo.exportJSONObject());
	        }
	        if(logInIP != 0) {
	            jSONObject.Add("p", logInIP);
	        }
	        if (requestId != null) {
	            jSONObject.Add("q",requestId);
	        }
			return jSONObject;
		}
	
		/// <summary>
		/// Returns false if "C" is missing or is not "I", if the nested "S" object fails
		/// MemberInfo.load, or if any read throws. Fields set before the failure keep their new
		/// values.
		/// </summary>
		public bool load(DorvaLiaJObject jSONObject){
			if (!jSONObject.isHasKey ("C")) {
				return false;
			}
			
			try{
				if(!jSONObject.get("C").asString().Equals("I")){ 
					return false;
				}
				if (jSONObject.isHasKey ("S")) {
					DorvaLiaJObject memberInfoJg = jSONObject.get("S").asDorvaLiaJObject();
					MemberInfo memberInfoJ = new MemberInfo();
					if(memberInfoJ.load(memberInfoJg)){
						memberInfo = memberInfoJ;
					}else{
						return false;
					}
				}
				if (jSONObject.isHasKey ("p")) {
					logInIP = jSONObject.get("p").asLong();
				}
				if (jSONObject.isHasKey ("q")) {
					requestId = jSONObject.get("q").asString();
				}
					
				return true;
			}catch(Exception e){
			}
			return false;
		}
	
		/// <summary>
		/// Builds a readable form for logs, using field names instead of the wire keys.
		/// </summary>
		public override string ToString () {
			DorvaLiaJObject dorvaLiaJObject = new DorvaLiaJObject();
			dorvaLiaJObject.Add("class", "_protocol.app.LogInJsonProtocol");
	        if (memberInfo != null) {
	            dorvaLiaJObject.Add("memberInfo",new DorvaLiaJObject(memberInfo.ToString()));
	        }
	        if(logInIP != 0) {
	            dorvaLiaJObject.Add("logInIP", logInIP);
	        }
	        if (requestId != null) {
	            dorvaLiaJObject.Add("requestId",requestId);
	        }
			return dorvaLiaJObject.ToString();
		}
	}
}
