/*
 * Message holding a list of MyCat objects, a long count, and requestId, successful and failMsg,
 * converted to and from DorvaLiaJObject under short keys with a "C" tag. Each MyCat is written and
 * read through its own exportJSONObject and load, and ToString renders the same content keyed by
 * property names.
 */
using System;
using System.Collections.Generic;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using _protocol;

namespace _protocol.app.order.adopOrder{
public class GetMyCatResult : JsonProtocol {

	public List<MyCat> myCat{get;set;}

	public long nums{get;set;}

	public string requestId{get;set;}

	public bool successful{get;set;}

	public string failMsg{get;set;}

public DorvaLiaJObject exportJSONObject(){
DorvaLiaJObject __jsonObject = new DorvaLiaJObject();
	__jsonObject.Add("C","7l");

	// Null or empty lists are skipped, so a message with zero items carries no "m" key and loads
	// as a null list.
	if(this.myCat != null && this.myCat.Count>0){
		DorvaLiaJArray __myCat=new DorvaLiaJArray();
		foreach(MyCat __item in this.myCat){
			__myCat.Add(__item.exportJSONObject());

		}
		__jsonObject.Add("m", __myCat);
	}
	// nums is not taken from the list length; a value of 0 is left out like any other default.
	if(this.nums != default(long)){
		__jsonObject.Add("N", this.nums);
	}
	if(this.requestId != null){
		__jsonObject.Add("p",this.requestId);
	}
	if(this.successful != false){
		__jsonObject.Add("G",this.successful);
	}
	if(this.failMsg != null){
		__jsonObject.Add("S",this.failMsg);
	}
		return __jsonObject;
}

public bool load(DorvaLiaJObject jSONObject){
	if(!jSONObject.isHasKey("C")){
		return false;
	}
	try{

		if(!jSONObject.get("C").asString().Equals("7l")){
				return false;
		}
		// One failing item aborts the load with false before myCat is assigned, so no partial list
		// is kept.
		if (jSONObject.isHasKey("m")){
			DorvaLiaJArray __myCat=jSONObject.get("m").asDorvaLiaJArray();
			List<MyCat> __myCats=new List<MyCat>();
			for(int i=0;i<__myCat.size();i++){
				MyCat __myCatTemp=new MyCat();
				if(__myCatTemp.load(__myCat.get(i).asDorvaLiaJObject())){
					__myCats.Add(__myCatTemp);
				}else{
					return false;
				}
			}
			this.myCat=__myCats;
		}

		if (jSONObject.isHasKey("N")){
			this.nums=jSONObject.get("N").asLong();
		}

		if (jSONObject.isHasKey("p")){
			this.requestId=jSONObject.get("p").asString();
		}

		if (jSONObject.isHasKey("G")){
			this.successful=jSONObject.get("G").asBool();
		}

		if (jSONObject.isHasKey("S")){
			this.failMsg=jSONObject.get("S").asString();
		}
			return true;
	}catch(Exception){
	}
	return false;

}

	/// <summary>
	/// The output carries a "class" entry and no "C" tag, so load would reject it.
	/// </summary>
	public override string ToString(){
		DorvaLiaJObject __jsonObject = new DorvaLiaJObject();
		__jsonObject.Add("class", "_protocol.app.order.adopOrder.GetMyCatResult");

	if(this.myCat != null && this.myCat.Count>0){
		DorvaLiaJArray __myCat=new DorvaLiaJArray();
		foreach(MyCat __item in this.myCat){
			__myCat.Add(new DorvaLiaJObject(__item.ToString()));

		}
		__jsonObject.Add("myCat", __myCat);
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
