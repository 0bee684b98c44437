/*
 * Message holding a list of AdoptOrderVo, a long count nums, and requestId, successful and
 * failMsg, converted under a "C" tag and single-character keys. Each list entry goes through
 * AdoptOrderVo's own exportJSONObject and load, and ToString renders the same data keyed by
 * property names.
 */
using System;
using System.Collections.Generic;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using _protocol;

namespace _protocol.app.order.adopOrder{
public class GetProfitOrderResult : JsonProtocol {

	public List<_protocol.pojo.AdoptOrderVo> adoptOrderVoList{get;set;}

	public long nums{get;set;}

	public string requestId{get;set;}

	public bool successful{get;set;}

	public string failMsg{get;set;}

public DorvaLiaJObject exportJSONObject(){
DorvaLiaJObject __jsonObject = new DorvaLiaJObject();
	__jsonObject.Add("C","6J");

	// A null or empty list writes no "x" key, so both arrive as a null list after load into a new
	// object.
	if(this.adoptOrderVoList != null && this.adoptOrderVoList.Count>0){
		DorvaLiaJArray __adoptOrderVoList=new DorvaLiaJArray();
		foreach(_protocol.pojo.AdoptOrderVo __item in this.adoptOrderVoList){
			__adoptOrderVoList.Add(__item.exportJSONObject());

		}
		__jsonObject.Add("x", __adoptOrderVoList);
	}
	// nums is stored separately from the list; the code never sets it from adoptOrderVoList.Count,
	// so the two can differ.
	if(this.nums != default(long)){
		__jsonObject.Add("q", this.nums);
	}
	if(this.requestId != null){
		__jsonObject.Add("S",this.requestId);
	}
	if(this.successful != false){
		__jsonObject.Add("v",this.successful);
	}
	if(this.failMsg != null){
		__jsonObject.Add("c",this.failMsg);
	}
		return __jsonObject;
}

public bool load(DorvaLiaJObject jSONObject){
	if(!jSONObject.isHasKey("C")){
		return false;
	}
	try{

		if(!jSONObject.get("C").asString().Equals("6J")){
				return false;
		}
		// Items load in array order into a new list; for an array of 4 where item 3 fails, load
		// returns false and adoptOrderVoList is not assigned.
		if (jSONObject.isHasKey("x")){
			DorvaLiaJArray __adoptOrderVoList=jSONObject.get("x").asDorvaLiaJArray();
			List<_protocol.pojo.AdoptOrderVo> __adoptOrderVoLists=new List<_protocol.pojo.AdoptOrderVo>();
			for(int i=0;i<__adoptOrderVoList.size();i++){
				_protocol.pojo.AdoptOrderVo __adoptOrderVoListTemp=new _protocol.pojo.AdoptOrderVo();
				if(__adoptOrderVoListTemp.load(__adoptOrderVoList.get(i).asDorvaLiaJObject())){
					__adoptOrderVoLists.Add(__adoptOrderVoListTemp);
				}else{
					return false;
				}
			}
			this.adoptOrderVoList=__adoptOrderVoLists;
		}

		if (jSONObject.isHasKey("q")){
			this.nums=jSONObject.get("q").asLong();
		}

		if (jSONObject.isHasKey("S")){
			this.requestId=jSONObject.get("S").asString();
		}

		// An absent "v" key leaves successful unchanged, which on a new object is false.
		if (jSONObject.isHasKey("v")){
			this.successful=jSONObject.get("v").asBool();
		}

		if (jSONObject.isHasKey("c")){
			this.failMsg=jSONObject.get("c").asString();
		}
			return true;
	}catch(Exception){
	}
	return false;

}

	/// <summary>
	/// No "C" tag is added here, so this string cannot be loaded.
	/// </summary>
	public override string ToString(){
		DorvaLiaJObject __jsonObject = new DorvaLiaJObject();
		__jsonObject.Add("class", "_protocol.app.order.adopOrder.GetProfitOrderResult");

	if(this.adoptOrderVoList != null && this.adoptOrderVoList.Count>0){
		DorvaLiaJArray __adoptOrderVoList=new DorvaLiaJArray();
		foreach(_protocol.pojo.AdoptOrderVo __item in this.adoptOrderVoList){
			__adoptOrderVoList.Add(new DorvaLiaJObject(__item.ToString()));

		}
		__jsonObject.Add("adoptOrderVoList", __adoptOrderVoList);
	}
	if(this.nums != default(long)){
		__jsonObject.Add("nums", this.nums);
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
