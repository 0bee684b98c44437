/*
 * Carries a phone number, password and request id. exportJSONObject writes them under "R", "n" and
 * "D" beside the fixed type code in "C", and load reads them back after that code is checked.
 * ToString lists the same three values under their property names with a "class" entry.
 */
using System;
using System.Diagnostics;
using Assets.DorvaLia.socket;
using Assets.DorvaLia.json;
using _protocol.pojo;
using _protocol.torrerel.members;

namespace _protocol.app.member
{
	/// <summary>
	/// socket登录成功或会员线程开启之后.app向原后台请求具体信息
	/// </summary>
	public class LoginMemberInfo : JsonProtocol {


		/// <summary>
		/// 手机号码
		/// </summary>
		public  String phoneNum{ get;set;}

		/// <summary>
		/// 密码
		/// </summary>
		public  String password{ get;set;}

		/// <summary>
		/// 用于线程回调.客户端发送的请求Id原样返回
		/// </summary>
		public  String requestId{ get;set;}

		/// <summary>
		/// Null strings are left out; with only phoneNum set the object holds just "C" and "R".
		/// </summary>
		public DorvaLiaJObject exportJSONObject(){
			DorvaLiaJObject jSONObject = new DorvaLiaJObject ();
			jSONObject.Add("C","6");
			if(phoneNum != null){
				jSONObject.Add("R",phoneNum);
			}
			if(password != null){
				jSONObject.Add("n",password);
			}
			if(requestId != null){
				jSONObject.Add("D",requestId);
			}
			return jSONObject;

		}

		/// <summary>
		/// Returns false for a missing or different "C" code or when any read throws, and otherwise
		/// true even if no other key is present.
		/// </summary>
		public Boolean load(DorvaLiaJObject jSONObject){
			if(!jSONObject.isHasKey ("C")) {
				return false;
			}
			try {
				if(!jSONObject.get ("C").asString().Equals("6")) {
					return false;
				}
				if(jSONObject.isHasKey("R")){
					phoneNum = jSONObject.get("R").asString();
				}
				if(jSONObject.isHasKey("n")){
					password = jSONObject.get("n").asString();
				}
				if(jSONObject.isHasKey("D")){
					requestId = jSONObject.get("D").asString();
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
			jSONObject.Add("class","_protocol.app.member.LoginMemberInfo");
			if(phoneNum != null){
				jSONObject.Add("phoneNum",phoneNum);
			}
			if(password != null){
				jSONObject.Add("password",password);
			}
			if(requestId != null){
				jSONObject.Add("requestId",requestId);
			}
			return jSONObject +"" ;
		}



	}
}
