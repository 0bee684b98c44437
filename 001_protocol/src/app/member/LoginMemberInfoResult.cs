/*
 * Holds a MemberInfo object, the echoed request id, a success flag and failure text.
 * exportJSONObject nests the MemberInfo's own export under "L" and writes the rest under "a", "j"
 * and "3", beside the fixed type code in "C". load checks that code and rebuilds MemberInfo
 * through its load. ToString gives a readable form with property names for logs.
 */
using System;
using System.Diagnostics;
using Assets.DorvaLia.socket;
using Assets.DorvaLia.json;
using System.Reflection;
using _protocol.torrerel.members;
using _protocol.pojo;

namespace _protocol.app.member
{
	public class LoginMemberInfoResult : JsonProtocol {


		/// <summary>
		/// Set by load only when the nested MemberInfo.load succeeds. A failed nested load makes
		/// this load return false before requestId, successful and failMsg are read.
		/// </summary>
		public  _protocol.pojo.MemberInfo memberInfo{ get;set;}

		/// <summary>
		/// 用于线程回调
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

		public DorvaLiaJObject exportJSONObject(){
			DorvaLiaJObject jSONObject = new DorvaLiaJObject ();
			jSONObject.Add("C","E");
			if(memberInfo != null){
				jSONObject.Add("L",memberInfo.exportJSONObject());
			}
			if(requestId != null){
				jSONObject.Add("a",requestId);
			}
			// false is never written; loading such an object into a new instance leaves successful
			// at its default false.
			if(successful){
				jSONObject.Add("j",successful);
			}
			if(failMsg != null){
				jSONObject.Add("3",failMsg);
			}
			return jSONObject;

		}

		public Boolean load(DorvaLiaJObject jSONObject){
			if(!jSONObject.isHasKey ("C")) {
				return false;
			}
			try {
				if(!jSONObject.get ("C").asString().Equals("E")) {
					return false;
				}
				if(jSONObject.isHasKey("L")){
					DorvaLiaJObject datjSONObject = jSONObject.get("L").asDorvaLiaJObject();
					_protocol.pojo.MemberInfo newdata = new _protocol.pojo.MemberInfo();
					if(newdata.load(datjSONObject)){
						memberInfo = newdata;
					}else{
						return false;
					}
				}
				if(jSONObject.isHasKey("a")){
					requestId = jSONObject.get("a").asString();
				}
				if(jSONObject.isHasKey("j")){
					successful = jSONObject.get("j").asBool();
				}
				if(jSONObject.isHasKey("3")){
					failMsg = jSONObject.get("3").asString();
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
			jSONObject.Add("class","_protocol.app.member.LoginMemberInfoResult");
			if(memberInfo != null){
				jSONObject.Add("memberInfo",new DorvaLiaJObject(memberInfo.ToString()));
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
