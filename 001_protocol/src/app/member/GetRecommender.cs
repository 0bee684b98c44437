/*
 * Carries only a login object and a request id. exportJSONObject writes them under "A" and "a"
 * beside the fixed type code in "C", and load reads those keys after checking that code. The two
 * keys differ only by letter case, so they must not be confused.
 */
using System;
using System.Diagnostics;
using Assets.DorvaLia.socket;
using Assets.DorvaLia.json;

namespace _protocol.app.member
{
	/// <summary>
	/// 获取介绍人
	/// </summary>
	public class GetRecommender : JsonProtocol {


		/// <summary>
		/// When "A" is present but LogInResultJsonProtocol.load rejects it, this load returns false
		/// before reading the request id.
		/// </summary>
		public  _protocol.app.LogInResultJsonProtocol logInResultJsonProtocol{ get;set;}

		/// <summary>
		/// 用于线程回调.客户端发送的请求Id原样返回
		/// </summary>
		public  String requestId{ get;set;}

		public DorvaLiaJObject exportJSONObject(){
			DorvaLiaJObject jSONObject = new DorvaLiaJObject ();
			jSONObject.Add("C","7t");
			if(logInResultJsonProtocol != null){
				jSONObject.Add("A",logInResultJsonProtocol.exportJSONObject());
			}
			if(requestId != null){
				jSONObject.Add("a",requestId);
			}
			return jSONObject;

		}

		public Boolean load(DorvaLiaJObject jSONObject){
			if(!jSONObject.isHasKey ("C")) {
				return false;
			}
			try {
				if(!jSONObject.get ("C").asString().Equals("7t")) {
					return false;
				}
				if(jSONObject.isHasKey("A")){
					DorvaLiaJObject datjSONObject = jSONObject.get("A").asDorvaLiaJObject();
					_protocol.app.LogInResultJsonProtocol newdata = new _protocol.app.LogInResultJsonProtocol();
					if(newdata.load(datjSONObject)){
						logInResultJsonProtocol = newdata;
					}else{
						return false;
					}
				}
				if(jSONObject.isHasKey("a")){
					requestId = jSONObject.get("a").asString();
				}
				return true;
			} catch (Exception e)
			{
			    // Exceptions are reduced to debug output and a false result.
			    Debug.WriteLine(e.Message);
				Debug.Write(e.StackTrace);
			}
			return false;
		}

		public override String ToString() {
			DorvaLiaJObject jSONObject = new DorvaLiaJObject ();
			jSONObject.Add("class","_protocol.app.member.GetRecommender");
			if(logInResultJsonProtocol != null){
				jSONObject.Add("logInResultJsonProtocol",new DorvaLiaJObject(logInResultJsonProtocol.ToString()));
			}
			if(requestId != null){
				jSONObject.Add("requestId",requestId);
			}
			return jSONObject +"" ;
		}



	}
}
