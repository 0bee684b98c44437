/*
 * Carries the reply to a login: the MemberInfo, logInIP and request id fields of the request, plus
 * a success flag and failure text, in a JSON object tagged "9" under key "C". The wire keys differ
 * from the request's ("x" and "J" rather than "p" and "q"), so each class's export and load must
 * be changed together. A false successful is never written, so a reader finds no "4" and keeps its
 * default of false.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using _protocol.pojo;
namespace _protocol.app{

public class LogInResultJsonProtocol :JsonProtocol{
		public MemberInfo memberInfo { get; set; }
		public long logInIP { get; set; }
		public string requestId { get; set; }
		public bool successful { get; set; }
		public string failMsg { get; set; }
	
		public DorvaLiaJObject exportJSONObject(){
			DorvaLiaJObject jSONObject = new DorvaLiaJObject ();
			jSONObject.Add("C","9");
			
	        if (memberInfo != null) {
	            jSONObject.Add("S",memberInfo.exportJSONObject());
	        }
	        if(logInIP != 0) {
	            jSONObject.Add("x", logInIP);
	        }
	        if (requestId != null) {
	            jSONObject.Add("J",requestId);
	        }
	        if (successful) {
	            jSONObject.Add("4",successful);
	        }
	        if (failMsg != null) {
	            jSONObject.Add("9",failMsg);
	        }
			return jSONObject;
		}
	
		/// <summary>
		/// Fails on a wrong or missing tag or on a nested MemberInfo that will not load. Any thrown
		/// conversion error is caught and also becomes false.
		/// </summary>
		public bool load(DorvaLiaJObject jSONObject){
			if (!jSONObject.isHasKey ("C")) {
				return false;
			}
			
			try{
				if(!jSONObject.get("C").asString().Equals("9")){ 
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
				if (jSONObject.isHasKey ("x")) {
					logInIP = jSONObject.get("x").asLong();
				}
				if (jSONObject.isHasKey ("J")) {
					requestId = jSONObject.get("J").asString();
				}
				if (jSONObject.isHasKey ("4")) {
					successful = jSONObject.get("4").asBool();
				}
				if (jSONObject.isHasKey ("9")) {
					failMsg = jSONObject.get("9").asString();
				}
					
				return true;
			}catch(Exception e){
			}
			return false;
		}
	
		/// <summary>
		/// Builds log text with readable names; the nested MemberInfo is added as an object built
		/// from its own ToString output.
		/// </summary>
		public override string ToString () {
			DorvaLiaJObject dorvaLiaJObject = new DorvaLiaJObject();
			dorvaLiaJObject.Add("class", "_protocol.app.LogInResultJsonProtocol");
	        if (memberInfo != null) {
	            dorvaLiaJObject.Add("memberInfo",new DorvaLiaJObject(memberInfo.ToString()));
	        }
	        if(logInIP != 0) {
	            dorvaLiaJObject.Add("logInIP", logInIP);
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
