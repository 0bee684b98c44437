/*
 * Holds a list of AdoptMyOrder entries, a count, the echoed request id, a success flag and failure
 * text. exportJSONObject nests each entry's own export in an array under "p". load walks that
 * array, building a fresh AdoptMyOrder per element through its load. ToString gives a readable
 * form with property names for logging; its keys do not match what load reads.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Assets.DorvaLia.socket;
using Assets.DorvaLia.json;

namespace _protocol.app.member
{
	/// <summary>
	/// 获取我的订单明细返回
	/// </summary>
	public class GetMyOrderDetailsResult : JsonProtocol {


		/// <summary>
		/// 被认领的订单
		/// </summary>
		public  List<_protocol.pojo.AdoptMyOrder> adoptMyOrderList{ get;set;}

		/// <summary>
		/// 订单明细数量
		/// </summary>
		public  long nums{ get;set;}

		/// <summary>
		/// 线程回调
		/// </summary>
		public  String requestId{ get;set;}

		/// <summary>
		/// 是否成功
		/// </summary>
		public  Boolean successful{ get;set;}

		/// <summary>
		/// 失败消息
		/// </summary>
		public  String failMsg{ get;set;}

		/// <summary>
		/// Only non-default values are written: a null or empty list, nums 0 or successful false
		/// produces no key.
		/// </summary>
		public DorvaLiaJObject exportJSONObject(){
			DorvaLiaJObject jSONObject = new DorvaLiaJObject ();
			jSONObject.Add("C","9B");
			if(adoptMyOrderList != null && adoptMyOrderList.Count > 0){
				DorvaLiaJArray datjSONArray = new DorvaLiaJArray();
				foreach(_protocol.pojo.AdoptMyOrder data in adoptMyOrderList){
					datjSONArray.Add(data.exportJSONObject());
				}
				jSONObject.Add("p",datjSONArray);
			}
			if(nums != 0L){
				jSONObject.Add("N",nums);
			}
			if(requestId != null){
				// The request id key "y" here differs from the "r" used by GetMyOrderDetails, so
				// each side must read with its own class.
				jSONObject.Add("y",requestId);
			}
			if(successful){
				jSONObject.Add("8",successful);
			}
			if(failMsg != null){
				jSONObject.Add("T",failMsg);
			}
			return jSONObject;

		}

		public Boolean load(DorvaLiaJObject jSONObject){
			if(!jSONObject.isHasKey ("C")) {
				return false;
			}
			try {
				if(!jSONObject.get ("C").asString().Equals("9B")) {
					return false;
				}
				if(jSONObject.isHasKey("p")){
					DorvaLiaJArray datjSONArray = jSONObject.get("p").asDorvaLiaJArray();
					List<_protocol.pojo.AdoptMyOrder> tempLis = new List<_protocol.pojo.AdoptMyOrder>();
					// An element that fails AdoptMyOrder.load ends the loop with false and
					// adoptMyOrderList is not replaced; an empty array under "p" yields an empty
					// list rather than null.
					for (int i = 0; i < datjSONArray.size(); i++) {
						_protocol.pojo.AdoptMyOrder newdata = new _protocol.pojo.AdoptMyOrder();
						if(newdata.load(datjSONArray.get(i).asDorvaLiaJObject())){
							tempLis.Add(newdata);
						}else{
							return false;
						}
					}
					adoptMyOrderList = tempLis;
				}
				if(jSONObject.isHasKey("N")){
					nums = jSONObject.get("N").asLong();
				}
				if(jSONObject.isHasKey("y")){
					requestId = jSONObject.get("y").asString();
				}
				if(jSONObject.isHasKey("8")){
					successful = jSONObject.get("8").asBool();
				}
				if(jSONObject.isHasKey("T")){
					failMsg = jSONObject.get("T").asString();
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
			jSONObject.Add("class","_protocol.app.member.GetMyOrderDetailsResult");
			if(adoptMyOrderList != null && adoptMyOrderList.Count > 0){
				DorvaLiaJArray datjSONArray = new DorvaLiaJArray();
				foreach(_protocol.pojo.AdoptMyOrder data in adoptMyOrderList){
					datjSONArray.Add(new DorvaLiaJObject(data.ToString()));
				}
				jSONObject.Add("adoptMyOrderList",datjSONArray);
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
