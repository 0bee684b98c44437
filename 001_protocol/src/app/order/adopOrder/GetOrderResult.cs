/*
 * Message made of four groups (profit, pre, transaction and pay), each an int count with total and
 * budget amounts held as long; the transaction and pay groups also have a list of AdoptOrderVo.
 * requestId, successful and failMsg follow. exportJSONObject writes a "C" tag and each non-default
 * value under a one-character key, and load checks the tag and reads the keys back, loading list
 * items through AdoptOrderVo.load. ToString mirrors exportJSONObject with property names as keys.
 * Counts and totals are stored as given and are never derived from the lists.
 */
using System;
using System.Collections.Generic;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using _protocol;

namespace _protocol.app.order.adopOrder{
public class GetOrderResult : JsonProtocol {

	/// <summary>
	/// Each count, total and budget triple is sent as three separate keys; for example profitNum 2,
	/// profitTotalMoney 500 and profitBudgetMoney 0 are written as "3":2 and "g":500, with no "s"
	/// key.
	/// </summary>
	public int profitNum{get;set;}

	public long profitTotalMoney{get;set;}

	public long profitBudgetMoney{get;set;}

	public int preNum{get;set;}

	public long preTotalMoney{get;set;}

	public long preBudgetMoney{get;set;}

	public int transactionNum{get;set;}

	public long transactionTotalMoney{get;set;}

	public long transactionBudgetMoney{get;set;}

	public List<_protocol.pojo.AdoptOrderVo> transactionList{get;set;}

	public int payNum{get;set;}

	public long payTotalMoney{get;set;}

	public long payBudgetMoney{get;set;}

	public List<_protocol.pojo.AdoptOrderVo> payList{get;set;}

	public string requestId{get;set;}

	public bool successful{get;set;}

	public string failMsg{get;set;}

/// <summary>
/// Starts with the "C" tag that load requires; every other key is optional and may appear in any
/// combination.
/// </summary>
public DorvaLiaJObject exportJSONObject(){
DorvaLiaJObject __jsonObject = new DorvaLiaJObject();
	__jsonObject.Add("C","6H");

	// Every number is compared with its default before it is written, so any field equal to 0 is
	// left out of the output and reads back as 0 only on a fresh object.
	if(this.profitNum != default(int)){
		__jsonObject.Add("3", this.profitNum);
	}
	if(this.profitTotalMoney != default(long)){
		__jsonObject.Add("g", this.profitTotalMoney);
	}
	if(this.profitBudgetMoney != default(long)){
		__jsonObject.Add("s", this.profitBudgetMoney);
	}
	if(this.preNum != default(int)){
		__jsonObject.Add("v", this.preNum);
	}
	if(this.preTotalMoney != default(long)){
		__jsonObject.Add("b", this.preTotalMoney);
	}
	if(this.preBudgetMoney != default(long)){
		__jsonObject.Add("k", this.preBudgetMoney);
	}
	if(this.transactionNum != default(int)){
		__jsonObject.Add("H", this.transactionNum);
	}
	if(this.transactionTotalMoney != default(long)){
		__jsonObject.Add("I", this.transactionTotalMoney);
	}
	if(this.transactionBudgetMoney != default(long)){
		__jsonObject.Add("4", this.transactionBudgetMoney);
	}
	// transactionList and payList are built the same way: a null or empty list writes nothing,
	// otherwise each item's exportJSONObject output is added in list order.
	if(this.transactionList != null && this.transactionList.Count>0){
		DorvaLiaJArray __transactionList=new DorvaLiaJArray();
		foreach(_protocol.pojo.AdoptOrderVo __item in this.transactionList){
			__transactionList.Add(__item.exportJSONObject());

		}
		__jsonObject.Add("7", __transactionList);
	}
	if(this.payNum != default(int)){
		__jsonObject.Add("e", this.payNum);
	}
	if(this.payTotalMoney != default(long)){
		__jsonObject.Add("1", this.payTotalMoney);
	}
	if(this.payBudgetMoney != default(long)){
		__jsonObject.Add("q", this.payBudgetMoney);
	}
	if(this.payList != null && this.payList.Count>0){
		DorvaLiaJArray __payList=new DorvaLiaJArray();
		foreach(_protocol.pojo.AdoptOrderVo __item in this.payList){
			__payList.Add(__item.exportJSONObject());

		}
		__jsonObject.Add("8", __payList);
	}
	if(this.requestId != null){
		__jsonObject.Add("O",this.requestId);
	}
	if(this.successful != false){
		__jsonObject.Add("P",this.successful);
	}
	if(this.failMsg != null){
		__jsonObject.Add("M",this.failMsg);
	}
		return __jsonObject;
}

/// <summary>
/// Reads keys in the same order exportJSONObject writes them; that order shows up only on failure,
/// since fields read before a failing list stay set on this object.
/// </summary>
public bool load(DorvaLiaJObject jSONObject){
	if(!jSONObject.isHasKey("C")){
		return false;
	}
	try{

		if(!jSONObject.get("C").asString().Equals("6H")){
				return false;
		}
		if (jSONObject.isHasKey("3")){
			this.profitNum=jSONObject.get("3").asInt();
		}

		if (jSONObject.isHasKey("g")){
			this.profitTotalMoney=jSONObject.get("g").asLong();
		}

		if (jSONObject.isHasKey("s")){
			this.profitBudgetMoney=jSONObject.get("s").asLong();
		}

		if (jSONObject.isHasKey("v")){
			this.preNum=jSONObject.get("v").asInt();
		}

		if (jSONObject.isHasKey("b")){
			this.preTotalMoney=jSONObject.get("b").asLong();
		}

		if (jSONObject.isHasKey("k")){
			this.preBudgetMoney=jSONObject.get("k").asLong();
		}

		if (jSONObject.isHasKey("H")){
			this.transactionNum=jSONObject.get("H").asInt();
		}

		if (jSONObject.isHasKey("I")){
			this.transactionTotalMoney=jSONObject.get("I").asLong();
		}

		if (jSONObject.isHasKey("4")){
			this.transactionBudgetMoney=jSONObject.get("4").asLong();
		}

		// Each list is rebuilt into a new List and assigned at the end; any item whose load
		// returns false makes the whole load return false, leaving that list and every later field
		// untouched.
		if (jSONObject.isHasKey("7")){
			DorvaLiaJArray __transactionList=jSONObject.get("7").asDorvaLiaJArray();
			List<_protocol.pojo.AdoptOrderVo> __transactionLists=new List<_protocol.pojo.AdoptOrderVo>();
			for(int i=0;i<__transactionList.size();i++){
				_protocol.pojo.AdoptOrderVo __transactionListTemp=new _protocol.pojo.AdoptOrderVo();
				if(__transactionListTemp.load(__transactionList.get(i).asDorvaLiaJObject())){
					__transactionLists.Add(__transactionListTemp);
				}else{
					return false;
				}
			}
			this.transactionList=__transactionLists;
		}

		if (jSONObject.isHasKey("e")){
			this.payNum=jSONObject.get("e").asInt();
		}

		if (jSONObject.isHasKey("1")){
			this.payTotalMoney=jSONObject.get("1").asLong();
		}

		if (jSONObject.isHasKey("q")){
			this.payBudgetMoney=jSONObject.get("q").asLong();
		}

		// Same pattern as transactionList; payList can load successfully even when transactionList
		// is absent, because every key is optional.
		if (jSONObject.isHasKey("8")){
			DorvaLiaJArray __payList=jSONObject.get("8").asDorvaLiaJArray();
			List<_protocol.pojo.AdoptOrderVo> __payLists=new List<_protocol.pojo.AdoptOrderVo>();
			for(int i=0;i<__payList.size();i++){
				_protocol.pojo.AdoptOrderVo __payListTemp=new _protocol.pojo.AdoptOrderVo();
				if(__payListTemp.load(__payList.get(i).asDorvaLiaJObject())){
					__payLists.Add(__payListTemp);
				}else{
					return false;
				}
			}
			this.payList=__payLists;
		}

		if (jSONObject.isHasKey("O")){
			this.requestId=jSONObject.get("O").asString();
		}

		// successful is read only when "P" is present; a message exported with successful false
		// carries no "P", so the property stays false.
		if (jSONObject.isHasKey("P")){
			this.successful=jSONObject.get("P").asBool();
		}

		if (jSONObject.isHasKey("M")){
			this.failMsg=jSONObject.get("M").asString();
		}
			return true;
	}catch(Exception){
	}
	return false;

}

	/// <summary>
	/// The output uses property names and a "class" entry, and each list item is rendered from its
	/// ToString string, so load would reject this form.
	/// </summary>
	public override string ToString(){
		DorvaLiaJObject __jsonObject = new DorvaLiaJObject();
		__jsonObject.Add("class", "_protocol.app.order.adopOrder.GetOrderResult");

	if(this.profitNum != default(int)){
		__jsonObject.Add("profitNum", this.profitNum);
	}
	if(this.profitTotalMoney != default(long)){
		__jsonObject.Add("profitTotalMoney", this.profitTotalMoney);
	}
	if(this.profitBudgetMoney != default(long)){
		__jsonObject.Add("profitBudgetMoney", this.profitBudgetMoney);
	}
	if(this.preNum != default(int)){
		__jsonObject.Add("preNum", this.preNum);
	}
	if(this.preTotalMoney != default(long)){
		__jsonObject.Add("preTotalMoney", this.preTotalMoney);
	}
	if(this.preBudgetMoney != default(long)){
		__jsonObject.Add("preBudgetMoney", this.preBudgetMoney);
	}
	if(this.transactionNum != default(int)){
		__jsonObject.Add("transactionNum", this.transactionNum);
	}
	if(this.transactionTotalMoney != default(long)){
		__jsonObject.Add("transactionTotalMoney", this.transactionTotalMoney);
	}
	if(this.transactionBudgetMoney != default(long)){
		__jsonObject.Add("transactionBudgetMoney", this.transactionBudgetMoney);
	}
	if(this.transactionList != null && this.transactionList.Count>0){
		DorvaLiaJArray __transactionList=new DorvaLiaJArray();
		foreach(_protocol.pojo.AdoptOrderVo __item in this.transactionList){
			__transactionList.Add(new DorvaLiaJObject(__item.ToString()));

		}
		__jsonObject.Add("transactionList", __transactionList);
	}
	if(this.payNum != default(int)){
		__jsonObject.Add("payNum", this.payNum);
	}
	if(this.payTotalMoney != default(long)){
		__jsonObject.Add("payTotalMoney", this.payTotalMoney);
	}
	if(this.payBudgetMoney != default(long)){
		__jsonObject.Add("payBudgetMoney", this.payBudgetMoney);
	}
	if(this.payList != null && this.payList.Count>0){
		DorvaLiaJArray __payList=new DorvaLiaJArray();
		foreach(_protocol.pojo.AdoptOrderVo __item in this.payList){
			__payList.Add(new DorvaLiaJObject(__item.ToString()));

		}
		__jsonObject.Add("payList", __payList);
	}
	if(this.requestId != null){
		__jsonObject.Add("requestId",this.requestId);
	}
	if(this.successful != false){
		__jsonObject.Add("successful",this.successful);
	}
	if(this.failMsg != null){
		__jsonObject.Add("failMsg",this.failMsg);
	}

		return __jsonObject.ToString();
	}
}
}
