/*
 * Represents a paged order-details request with the same shape as GetMyIncome but its own type
 * code and keys. The login object goes under "y", start and length under "l" and "t", and the
 * request id under "r". exportJSONObject and load must agree on these keys, and load rejects any
 * object whose "C" differs from this class's code.
 */
using System;
using System.Diagnostics;
using Assets.DorvaLia.socket;
using Assets.DorvaLia.json;

namespace _protocol.app.member
{
	/// <summary>
	/// 获取我的订单明细
	/// </summary>
	public class GetMyOrderDetails : JsonProtocol {


		/// <summary>
		/// 发送请求的用户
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
		/// Properties at 0 or null are skipped; with limitStart 10 and limitLength 0 only "C" and
		/// "l":10 are written.
		/// </summary>
		public DorvaLiaJObject exportJSONObject(){
			DorvaLiaJObject jSONObject = new DorvaLiaJObject ();
			jSONObject.Add("C","9A");
			if(logInResultJsonProtocol != null){
				jSONObject.Add("y",logInResultJsonProtocol.exportJSONObject());
			}
			if(limitStart != 0){
				jSONObject.Add("l",limitStart);
			}
			if(limitLength != 0){
				jSONObject.Add("t",limitLength);
			}
			if(requestId != null){
				jSONObject.Add("r",requestId);
			}
			return jSONObject;

		}

		/// <summary>
		/// A nested "y" that fails LogInResultJsonProtocol.load fails the whole load before the
		/// limits and id are read, so they stay untouched in that case.
		/// </summary>
		public Boolean load(DorvaLiaJObject jSONObject){
			if(!jSONObject.isHasKey ("C")) {
				return false;
			}
			try {
				if(!jSONObject.get ("C").asString().Equals("9A")) {
					return false;
				}
				if(jSONObject.isHasKey("y")){
					DorvaLiaJObject datjSONObject = jSONObject.get("y").asDorvaLiaJObject();
					_protocol.app.LogInResultJsonProtocol newdata = new _protocol.app.LogInResultJsonProtocol();
					if(newdata.load(datjSONObject)){
						logInResultJsonProtocol = newdata;
					}else{
						return false;
					}
				}
				if(jSONObject.isHasKey("l")){
					limitStart = jSONObject.get("l").asInt();
				}
				if(jSONObject.isHasKey("t")){
					limitLength = jSONObject.get("t").asInt();
				}
				if(jSONObject.isHasKey("r")){
					requestId = jSONObject.get("r").asString();
				}
				return true;
			} catch (Exception e)
			{
			    // Any exception during reading is logged to debug output and reported as false.
			    Debug.WriteLine(e.Message);
				Debug.Write(e.StackTrace);
			}
			return false;
		}

		public override String ToString() {
			DorvaLiaJObject jSONObject = new DorvaLiaJObject ();
			jSONObject.Add("class","_protocol.app.member.GetMyOrderDetails");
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
