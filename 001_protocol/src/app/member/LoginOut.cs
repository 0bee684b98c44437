/*
 * Wraps a single MemberInfo object under key "4" beside the fixed type code in "C".
 * exportJSONObject nests the MemberInfo's own export, load rebuilds it through MemberInfo.load,
 * and ToString shows it under the name memberInfo.
 */
using System;
using System.Diagnostics;
using Assets.DorvaLia.socket;
using Assets.DorvaLia.json;
using System.Reflection;

namespace _protocol.app.member
{
	/// <summary>
	/// 退出服务
	/// </summary>
	public class LoginOut : JsonProtocol {


		/// <summary>
		/// 当前退出系统的会员.根据会员Id
		/// </summary>
		public  _protocol.pojo.MemberInfo memberInfo{ get;set;}

		/// <summary>
		/// With memberInfo null only "C" is written, and loading that object succeeds, leaving
		/// memberInfo unchanged.
		/// </summary>
		public DorvaLiaJObject exportJSONObject(){
			DorvaLiaJObject jSONObject = new DorvaLiaJObject ();
			jSONObject.Add("C","6D");
			if(memberInfo != null){
				jSONObject.Add("4",memberInfo.exportJSONObject());
			}
			return jSONObject;

		}

		public Boolean load(DorvaLiaJObject jSONObject){
			if(!jSONObject.isHasKey ("C")) {
				return false;
			}
			try {
				if(!jSONObject.get ("C").asString().Equals("6D")) {
					return false;
				}
				if(jSONObject.isHasKey("4")){
					DorvaLiaJObject datjSONObject = jSONObject.get("4").asDorvaLiaJObject();
					_protocol.pojo.MemberInfo newdata = new _protocol.pojo.MemberInfo();
					// A nested object rejected by MemberInfo.load makes this whole load return
					// false without replacing memberInfo.
					if(newdata.load(datjSONObject)){
						memberInfo = newdata;
					}else{
						return false;
					}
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
			jSONObject.Add("class","_protocol.app.member.LoginOut");
			if(memberInfo != null){
				jSONObject.Add("memberInfo",new DorvaLiaJObject(memberInfo.ToString()));
			}
			return jSONObject +"" ;
		}



	}
}
