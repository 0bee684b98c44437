/*
 * Holds counts of first- and second-level agents, a list of Member entries, a member count, the
 * echoed request id, a success flag and failure text. exportJSONObject writes each under a
 * single-character key beside the fixed type code in "C", nesting every Member's export in an
 * array. load checks the code and rebuilds each Member through its load. ToString renders the same
 * data with property names and a "class" entry for logs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Assets.DorvaLia.socket;
using Assets.DorvaLia.json;

namespace _protocol.app.member
{
	/// <summary>
	/// 获取我的团队
	/// </summary>
	public class GetMyTeamResult : JsonProtocol {


		/// <summary>
		/// 直接下级代理数量
		/// </summary>
		public  int firstAgentNums{ get;set;}

		/// <summary>
		/// 间接下级代理数量
		/// </summary>
		public  int secondAgengtNums{ get;set;}

		/// <summary>
		/// 会员集合
		/// </summary>
		public  List<_protocol.pojo.Member> member{ get;set;}

		/// <summary>
		/// 会员数量
		/// </summary>
		public  long nums{ get;set;}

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
		/// Zeros, null, an empty member list and a false successful are all left out, so a reply
		/// with only firstAgentNums 3 exports just "C" and "1":3.
		/// </summary>
		public DorvaLiaJObject exportJSONObject(){
			DorvaLiaJObject jSONObject = new DorvaLiaJObject ();
			jSONObject.Add("C","5P");
			if(firstAgentNums != 0){
				jSONObject.Add("1",firstAgentNums);
			}
			if(secondAgengtNums != 0){
				jSONObject.Add("Z",secondAgengtNums);
			}
			if(member != null && member.Count > 0){
				DorvaLiaJArray datjSONArray = new DorvaLiaJArray();
				foreach(_protocol.pojo.Member data in member){
					datjSONArray.Add(data.exportJSONObject());
				}
				jSONObject.Add("t",datjSONArray);
			}
			if(nums != 0L){
				jSONObject.Add("2",nums);
			}
			// The request id uses "k" as in GetMyTeam, while "3" there is the page length; keys
			// only have meaning within one class.
			if(requestId != null){
				jSONObject.Add("k",requestId);
			}
			if(successful){
				jSONObject.Add("7",successful);
			}
			if(failMsg != null){
				jSONObject.Add("f",failMsg);
			}
			return jSONObject;

		}

		public Boolean load(DorvaLiaJObject jSONObject){
			if(!jSONObject.isHasKey ("C")) {
				return false;
			}
			try {
				if(!jSONObject.get ("C").asString().Equals("5P")) {
					return false;
				}
				if(jSONObject.isHasKey("1")){
					firstAgentNums = jSONObject.get("1").asInt();
				}
				if(jSONObject.isHasKey("Z")){
					secondAgengtNums = jSONObject.get("Z").asInt();
				}
				// Members are gathered into a new list that replaces member only after every
				// element loads. One failing element returns false, while firstAgentNums and
				// secondAgengtNums, read earlier, keep their new values.
				if(jSONObject.isHasKey("t")){
					DorvaLiaJArray datjSONArray = jSONObject.get("t").asDorvaLiaJArray();
					List<_protocol.pojo.Member> tempLis = new List<_protocol.pojo.Member>();
					for (int i = 0; i < datjSONArray.size(); i++) {
						_protocol.pojo.Member newdata = new _protocol.pojo.Member();
						if(newdata.load(datjSONArray.get(i).asDorvaLiaJObject())){
							tempLis.Add(newdata);
						}else{
							return false;
						}
					}
					member = tempLis;
				}
				if(jSONObject.isHasKey("2")){
					nums = jSONObject.get("2").asLong();
				}
				if(jSONObject.isHasKey("k")){
					requestId = jSONObject.get("k").asString();
				}
				if(jSONObject.isHasKey("7")){
					successful = jSONObject.get("7").asBool();
				}
				if(jSONObject.isHasKey("f")){
					failMsg = jSONObject.get("f").asString();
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
			jSONObject.Add("class","_protocol.app.member.GetMyTeamResult");
			if(firstAgentNums != 0){
				jSONObject.Add("firstAgentNums",firstAgentNums);
			}
			if(secondAgengtNums != 0){
				jSONObject.Add("secondAgengtNums",secondAgengtNums);
			}
			if(member != null && member.Count > 0){
				DorvaLiaJArray datjSONArray = new DorvaLiaJArray();
				foreach(_protocol.pojo.Member data in member){
					// Each Member is added in its ToString form, so this output cannot be fed back
					// to load.
					datjSONArray.Add(new DorvaLiaJObject(data.ToString()));
				}
				jSONObject.Add("member",datjSONArray);
			}
			if(nums != 0L){
				jSONObject.Add("nums",nums);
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
