/*
 * Holds three profit totals, a page of Profit records, a record count, the echoed request id, a
 * success flag and failure text. exportJSONObject writes these under single-letter keys beside the
 * fixed type code in "C". Each record is serialised by its own exportJSONObject into an array.
 * load checks that code, then rebuilds each record through Profit.load. ToString mirrors export
 * with property names and a "class" entry for logging.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Assets.DorvaLia.socket;
using Assets.DorvaLia.json;

namespace _protocol.app.member
{
	/// <summary>
	/// 获取我的收益返回
	/// </summary>
	public class GetMyIncomeResult : JsonProtocol {


		/// <summary>
		/// 今日收益
		/// </summary>
		public  long todayProfit{ get;set;}

		/// <summary>
		/// 本周收益
		/// </summary>
		public  long weekProfit{ get;set;}

		/// <summary>
		/// 累计收益
		/// </summary>
		public  long totalProfit{ get;set;}

		/// <summary>
		/// 收益记录
		/// </summary>
		public  List<_protocol.pojo.Profit> profitList{ get;set;}

		/// <summary>
		/// 记录数量
		/// </summary>
		public  long nums{ get;set;}

		/// <summary>
		/// 线程回调.客户端发送的requestId的原样返回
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
		/// An empty or null profitList writes no "M" key, and successful is written only when true,
		/// so a failed reply with no totals or records carries just "C", plus "k" when failMsg is
		/// set.
		/// </summary>
		public DorvaLiaJObject exportJSONObject(){
			DorvaLiaJObject jSONObject = new DorvaLiaJObject ();
			jSONObject.Add("C","5v");
			if(todayProfit != 0L){
				jSONObject.Add("a",todayProfit);
			}
			if(weekProfit != 0L){
				jSONObject.Add("h",weekProfit);
			}
			if(totalProfit != 0L){
				jSONObject.Add("V",totalProfit);
			}
			if(profitList != null && profitList.Count > 0){
				DorvaLiaJArray datjSONArray = new DorvaLiaJArray();
				foreach(_protocol.pojo.Profit data in profitList){
					datjSONArray.Add(data.exportJSONObject());
				}
				jSONObject.Add("M",datjSONArray);
			}
			if(nums != 0L){
				jSONObject.Add("i",nums);
			}
			// The request id goes under "s" here, while GetMyIncome uses "K" for it and "K" here
			// holds successful; keys only have meaning within one class.
			if(requestId != null){
				jSONObject.Add("s",requestId);
			}
			if(successful){
				jSONObject.Add("K",successful);
			}
			if(failMsg != null){
				jSONObject.Add("k",failMsg);
			}
			return jSONObject;

		}

		public Boolean load(DorvaLiaJObject jSONObject){
			if(!jSONObject.isHasKey ("C")) {
				return false;
			}
			try {
				if(!jSONObject.get ("C").asString().Equals("5v")) {
					return false;
				}
				if(jSONObject.isHasKey("a")){
					todayProfit = jSONObject.get("a").asLong();
				}
				if(jSONObject.isHasKey("h")){
					weekProfit = jSONObject.get("h").asLong();
				}
				if(jSONObject.isHasKey("V")){
					totalProfit = jSONObject.get("V").asLong();
				}
				if(jSONObject.isHasKey("M")){
					// Records are collected in a new list that is assigned only after every
					// element loads. If element 2 of 3 fails, load returns false and profitList
					// keeps its previous value, while the totals already read stay changed.
					DorvaLiaJArray datjSONArray = jSONObject.get("M").asDorvaLiaJArray();
					List<_protocol.pojo.Profit> tempLis = new List<_protocol.pojo.Profit>();
					for (int i = 0; i < datjSONArray.size(); i++) {
						_protocol.pojo.Profit newdata = new _protocol.pojo.Profit();
						if(newdata.load(datjSONArray.get(i).asDorvaLiaJObject())){
							tempLis.Add(newdata);
						}else{
							return false;
						}
					}
					profitList = tempLis;
				}
				if(jSONObject.isHasKey("i")){
					nums = jSONObject.get("i").asLong();
				}
				if(jSONObject.isHasKey("s")){
					requestId = jSONObject.get("s").asString();
				}
				if(jSONObject.isHasKey("K")){
					// An absent "K" leaves successful as it was, which for a new object is false,
					// matching export leaving false out.
					successful = jSONObject.get("K").asBool();
				}
				if(jSONObject.isHasKey("k")){
					failMsg = jSONObject.get("k").asString();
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
			jSONObject.Add("class","_protocol.app.member.GetMyIncomeResult");
			if(todayProfit != 0L){
				jSONObject.Add("todayProfit",todayProfit);
			}
			if(weekProfit != 0L){
				jSONObject.Add("weekProfit",weekProfit);
			}
			if(totalProfit != 0L){
				jSONObject.Add("totalProfit",totalProfit);
			}
			if(profitList != null && profitList.Count > 0){
				DorvaLiaJArray datjSONArray = new DorvaLiaJArray();
				foreach(_protocol.pojo.Profit data in profitList){
					// Each record is added in its ToString form, so this array cannot be read back
					// by load.
					datjSONArray.Add(new DorvaLiaJObject(data.ToString()));
				}
				jSONObject.Add("profitList",datjSONArray);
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
