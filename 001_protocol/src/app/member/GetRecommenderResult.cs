/*
 * Holds a nickname, phone number, echoed request id, success flag and failure text, all flat
 * values with no nested objects. exportJSONObject and load share the keys "E", "X", "z", "K" and
 * "9" plus the fixed type code in "C". ToString renders the same values under property names with
 * a "class" entry.
 */
using System;
using System.Diagnostics;
using Assets.DorvaLia.socket;
using Assets.DorvaLia.json;

namespace _protocol.app.member
{
	public class GetRecommenderResult : JsonProtocol {


		public  String nickName{ get;set;}

		public  String phoneNum{ get;set;}

		/// <summary>
		/// 用于线程回调.客户端发送的请求Id原样返回
		/// </summary>
		public  String requestId{ get;set;}

		/// <summary>
		/// 请求是否成功
		/// </summary>
		public  Boolean successful{ get;set;}

		/// <summary>
		/// 失败原因
		/// </summary>
		public  String failMsg{ get;set;}

		/// <summary>
		/// Strings are written only when non-null and successful only when true, so a failure reply
		/// with only failMsg set exports just "C" and "9".
		/// </summary>
		public DorvaLiaJObject exportJSONObject(){
			DorvaLiaJObject jSONObject = new DorvaLiaJObject ();
			jSONObject.Add("C","7s");
			if(nickName != null){
				jSONObject.Add("E",nickName);
			}
			if(phoneNum != null){
				jSONObject.Add("X",phoneNum);
			}
			if(requestId != null){
				jSONObject.Add("z",requestId);
			}
			if(successful){
				jSONObject.Add("K",successful);
			}
			if(failMsg != null){
				jSONObject.Add("9",failMsg);
			}
			return jSONObject;

		}

		/// <summary>
		/// A missing key leaves its property unchanged, so loading a second reply into the same
		/// instance keeps nickName or phoneNum from the first if the second lacks them.
		/// </summary>
		public Boolean load(DorvaLiaJObject jSONObject){
			if(!jSONObject.isHasKey ("C")) {
				return false;
			}
			try {
				if(!jSONObject.get ("C").asString().Equals("7s")) {
					return false;
				}
				if(jSONObject.isHasKey("E")){
					nickName = jSONObject.get("E").asString();
				}
				if(jSONObject.isHasKey("X")){
					phoneNum = jSONObject.get("X").asString();
				}
				if(jSONObject.isHasKey("z")){
					requestId = jSONObject.get("z").asString();
				}
				if(jSONObject.isHasKey("K")){
					successful = jSONObject.get("K").asBool();
				}
				if(jSONObject.isHasKey("9")){
					failMsg = jSONObject.get("9").asString();
				}
				return true;
			} catch (Exception e)
			{
			    Debug.WriteLine(e.Message);
				Debug.Write(e.StackTrace);
			}
			return false;
		}

		public override String ToString() {
			DorvaLiaJObject jSONObject = new DorvaLiaJObject ();
			jSONObject.Add("class","_protocol.app.member.GetRecommenderResult");
			if(nickName != null){
				jSONObject.Add("nickName",nickName);
			}
			if(phoneNum != null){
				jSONObject.Add("phoneNum",phoneNum);
			}
			if(requestId != null){
				jSONObject.Add("requestId",requestId);
			}
			if(successful){
				jSONObject.Add("successful",successful);
			}
			if(failMsg != null){
				jSONObject.Add("failMsg",failMsg);
			}
			return jSONObject +"" ;
		}



	}
}
