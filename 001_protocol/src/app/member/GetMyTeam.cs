/*
 * Represents a paged team request carrying the login object, a start offset, a page length and a
 * request id. exportJSONObject writes them under "M", "V", "3" and "k" beside the fixed type code
 * in "C". load reads the same keys after checking that code, so any key change must be made in
 * both.
 */
using System;
using System.Diagnostics;
using Assets.DorvaLia.socket;
using Assets.DorvaLia.json;

namespace _protocol.app.member
{
	/// <summary>
	/// 获取我的团队
	/// </summary>
	public class GetMyTeam : JsonProtocol {


		/// <summary>
		/// Nested login object, exported through its own exportJSONObject and restored through its
		/// load; a failure there fails this load.
		/// </summary>
		public  _protocol.app.LogInResultJsonProtocol logInResultJsonProtocol{ get;set;}

		/// <summary>
		/// 起始位置 0
		/// </summary>
		public  int limitStart{ get;set;}

		/// <summary>
		/// 数量20
		/// </summary>
		public  int limitLength{ get;set;}

		/// <summary>
		/// 用于线程回调.客户端发送的请求Id原样返回
		/// </summary>
		public  String requestId{ get;set;}

		/// <summary>
		/// The 0 and 20 named in the comments are not filled in here: a new object exports neither
		/// value, and limitLength must be set to 20 to appear as "3":20.
		/// </summary>
		public DorvaLiaJObject exportJSONObject(){
			DorvaLiaJObject jSONObject = new DorvaLiaJObject ();
			jSONObject.Add("C","5O");
			if(logInResultJsonProtocol != null){
				jSONObject.Add("M",logInResultJsonProtocol.exportJSONObject());
			}
			if(limitStart != 0){
				jSONObject.Add("V",limitStart);
			}
			if(limitLength != 0){
				jSONObject.Add("3",limitLength);
			}
			if(requestId != null){
				jSONObject.Add("k",requestId);
			}
			return jSONObject;

		}

		public Boolean load(DorvaLiaJObject jSONObject){
			if(!jSONObject.isHasKey ("C")) {
				return false;
			}
			try {
				if(!jSONObject.get ("C").asString().Equals("5O")) {
					return false;
				}
				if(jSONObject.isHasKey("M")){
					DorvaLiaJObject datjSONObject = jSONObject.get("M").asDorvaLiaJObject();
					_protocol.app.LogInResultJsonProtocol newdata = new _protocol.app.LogInResultJsonProtocol();
					if(newdata.load(datjSONObject)){
						logInResultJsonProtocol = newdata;
					}else{
						return false;
					}
				}
				if(jSONObject.isHasKey("V")){
					limitStart = jSONObject.get("V").asInt();
				}
				if(jSONObject.isHasKey("3")){
					limitLength = jSONObject.get("3").asInt();
				}
				if(jSONObject.isHasKey("k")){
					requestId = jSONObject.get("k").asString();
				}
				return true;
			} catch (Exception e)
			{
			    // Errors go to debug output only; the caller gets false.
			    Debug.WriteLine(e.Message);
				Debug.Write(e.StackTrace);
			}
			return false;
		}

		public override String ToString() {
			DorvaLiaJObject jSONObject = new DorvaLiaJObject ();
			jSONObject.Add("class","_protocol.app.member.GetMyTeam");
			if(logInResultJsonProtocol != null){
				jSONObject.Add("logInResultJsonProtocol",new DorvaLiaJObject(logInResultJsonProtocol.ToString()));
			}
			if(limitStart != 0){
				jSONObject.Add("limitStart",limitStart);
			}
			if(limitLength != 0){
				jSONObject.Add("limitLength",limitLength);
			}
			if(requestId != null){
				jSONObject.Add("requestId",requestId);
			}
			return jSONObject +"" ;
		}



	}
}
