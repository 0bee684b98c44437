/*
 * Wraps one MemberStatus object under key "d" beside the fixed type code in "C". exportJSONObject
 * nests MemberStatus's own export, and load checks the code and rebuilds the object through
 * MemberStatus.load. ToString renders it under the name memberStatus for logs.
 */
using System;
using System.Diagnostics;
using Assets.DorvaLia.socket;
using Assets.DorvaLia.json;
using _protocol.torrerel.members;

namespace _protocol.app.member
{
	/// <summary>
	/// 通知app端服务区会员状态
	/// </summary>
	public class NoticeAppMembersStatus : JsonProtocol {


		/// <summary>
		/// 会员状态对象
		/// </summary>
		public  _protocol.torrerel.members.MemberStatus memberStatus{ get;set;}

		/// <summary>
		/// A null memberStatus exports only "C"; loading that returns true and leaves memberStatus
		/// as it was.
		/// </summary>
		public DorvaLiaJObject exportJSONObject(){
			DorvaLiaJObject jSONObject = new DorvaLiaJObject ();
			jSONObject.Add("C","9C");
			if(memberStatus != null){
				jSONObject.Add("d",memberStatus.exportJSONObject());
			}
			return jSONObject;

		}

		public Boolean load(DorvaLiaJObject jSONObject){
			if(!jSONObject.isHasKey ("C")) {
				return false;
			}
			try {
				if(!jSONObject.get ("C").asString().Equals("9C")) {
					return false;
				}
				if(jSONObject.isHasKey("d")){
					DorvaLiaJObject datjSONObject = jSONObject.get("d").asDorvaLiaJObject();
					_protocol.torrerel.members.MemberStatus newdata = new _protocol.torrerel.members.MemberStatus();
					// If MemberStatus.load rejects the nested object, this load returns false and
					// memberStatus is not replaced.
					if(newdata.load(datjSONObject)){
						memberStatus = newdata;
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
			jSONObject.Add("class","_protocol.app.member.NoticeAppMembersStatus");
			if(memberStatus != null){
				jSONObject.Add("memberStatus",new DorvaLiaJObject(memberStatus.ToString()));
			}
			return jSONObject +"" ;
		}



	}
}
