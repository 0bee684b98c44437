/*
 * Converts a paged income query to a compact JSON object and back, and renders it as readable JSON
 * for logs. exportJSONObject writes the fixed type code under "C" and each set property under a
 * single-letter key. load accepts only an object with that same code, then reads each optional key
 * back. The two methods must use the same key for each property; ToString uses property names
 * instead, so its output does not match what load reads.
 */
using System;
using System.Diagnostics;
using Assets.DorvaLia.socket;
using Assets.DorvaLia.json;

namespace _protocol.app.member
{
	/// <summary>
	/// 获取我的收益
	/// </summary>
	public class GetMyIncome : JsonProtocol {


		/// <summary>
		/// 协议对象
		/// </summary>
		public  _protocol.app.LogInResultJsonProtocol logInResultJsonProtocol{ get;set;}

		/// <summary>
		/// 起始位置
		/// </summary>
		public  int limitStart{ get;set;}

		/// <summary>
		/// 数量
		/// </summary>
		public  int limitLength{ get;set;}

		/// <summary>
		/// 用于线程回调.客户端发送的请求Id原样返回
		/// </summary>
		public  String requestId{ get;set;}

		/// <summary>
		/// Zero and null values are left out, so limitStart 0 with limitLength 20 exports only "C"
		/// and "D":20; loading that object leaves limitStart at its default 0, which round-trips
		/// the same values.
		/// </summary>
		public DorvaLiaJObject exportJSONObject(){
			DorvaLiaJObject jSONObject = new DorvaLiaJObject ();
			jSONObject.Add("C","5w");
			if(logInResultJsonProtocol != null){
				jSONObject.Add("X",logInResultJsonProtocol.exportJSONObject());
			}
			if(limitStart != 0){
				jSONObject.Add("a",limitStart);
			}
			if(limitLength != 0){
				jSONObject.Add("D",limitLength);
			}
			if(requestId != null){
				jSONObject.Add("K",requestId);
			}
			return jSONObject;

		}

		/// <summary>
		/// Returns false when "C" is absent or holds another code, when a nested login object fails
		/// to load, or when any read throws; an absent key leaves its property as it was.
		/// </summary>
		public Boolean load(DorvaLiaJObject jSONObject){
			if(!jSONObject.isHasKey ("C")) {
				return false;
			}
			try {
				if(!jSONObject.get ("C").asString().Equals("5w")) {
					return false;
				}
				if(jSONObject.isHasKey("X")){
					DorvaLiaJObject datjSONObject = jSONObject.get("X").asDorvaLiaJObject();
					_protocol.app.LogInResultJsonProtocol newdata = new _protocol.app.LogInResultJsonProtocol();
					if(newdata.load(datjSONObject)){
						logInResultJsonProtocol = newdata;
					}else{
						return false;
					}
				}
				if(jSONObject.isHasKey("a")){
					limitStart = jSONObject.get("a").asInt();
				}
				if(jSONObject.isHasKey("D")){
					limitLength = jSONObject.get("D").asInt();
				}
				if(jSONObject.isHasKey("K")){
					requestId = jSONObject.get("K").asString();
				}
				return true;
			} catch (Exception e)
			{
			    // Exceptions go only to debug output and become a false result, so the caller gets
			    // no error detail.
			    Debug.WriteLine(e.Message);
				Debug.Write(e.StackTrace);
			}
			return false;
		}

		public override String ToString() {
			DorvaLiaJObject jSONObject = new DorvaLiaJObject ();
			jSONObject.Add("class","_protocol.app.member.GetMyIncome");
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
			// Concatenating with "" calls the object's ToString to produce the text.
			return jSONObject +"" ;
		}



	}
}
