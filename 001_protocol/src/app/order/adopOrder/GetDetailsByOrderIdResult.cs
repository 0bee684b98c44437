/*
 * Message holding a MyCat object, a list of MembersCashOutInfoVo, a Member, several strings and a
 * type code, plus requestId, successful and failMsg. exportJSONObject writes a tag under "C" and
 * each set property under its own short key, nesting each child's own exportJSONObject output.
 * load reverses this, hands nested objects and list items to their own load methods, and stops at
 * the first one that fails. ToString builds a second object keyed by property names.
 */
using System;
using System.Collections.Generic;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using _protocol;

namespace _protocol.app.order.adopOrder{
public class GetDetailsByOrderIdResult : JsonProtocol {

	public MyCat myCat{get;set;}

	public List<_protocol.pojo.MembersCashOutInfoVo> membersCashOutInfos{get;set;}

	public _protocol.pojo.Member member{get;set;}

	public string skey{get;set;}

	public string web_path{get;set;}

	public string memberRemark{get;set;}

	public int type{get;set;}

	public string requestId{get;set;}

	public bool successful{get;set;}

	public string failMsg{get;set;}

public DorvaLiaJObject exportJSONObject(){
DorvaLiaJObject __jsonObject = new DorvaLiaJObject();
	__jsonObject.Add("C","7x");

	if(this.myCat != null ){
		__jsonObject.Add("Y",this.myCat.exportJSONObject());
	}
	// A null or empty list writes nothing, so after load into a new object an empty list comes
	// back as null.
	if(this.membersCashOutInfos != null && this.membersCashOutInfos.Count>0){
		DorvaLiaJArray __membersCashOutInfos=new DorvaLiaJArray();
		foreach(_protocol.pojo.MembersCashOutInfoVo __item in this.membersCashOutInfos){
			__membersCashOutInfos.Add(__item.exportJSONObject());

		}
		__jsonObject.Add("T", __membersCashOutInfos);
	}
	if(this.member != null ){
		__jsonObject.Add("q",this.member.exportJSONObject());
	}
	if(this.skey != null){
		__jsonObject.Add("K",this.skey);
	}
	if(this.web_path != null){
		__jsonObject.Add("G",this.web_path);
	}
	if(this.memberRemark != null){
		__jsonObject.Add("8",this.memberRemark);
	}
	if(this.type != default(int)){
		__jsonObject.Add("g", this.type);
	}
	if(this.requestId != null){
		__jsonObject.Add("n",this.requestId);
	}
	// Only true is written; a false successful looks the same as an absent key, and load then
	// leaves the property at false on a new object.
	if(this.successful != false){
		__jsonObject.Add("I",this.successful);
	}
	if(this.failMsg != null){
		__jsonObject.Add("t",this.failMsg);
	}
		return __jsonObject;
}

/// <summary>
/// Keys that are not present leave their properties untouched, so loading into a reused object
/// keeps its old values for those keys.
/// </summary>
public bool load(DorvaLiaJObject jSONObject){
	if(!jSONObject.isHasKey("C")){
		return false;
	}
	try{

		if(!jSONObject.get("C").asString().Equals("7x")){
				return false;
		}
		// Each nested object is loaded into a fresh instance and assigned only if its load
		// succeeds; a failure makes the whole load return false.
		if (jSONObject.isHasKey("Y")){
			DorvaLiaJObject __MyCat=jSONObject.get("Y").asDorvaLiaJObject();
			MyCat __myCat=new MyCat();
			if(__myCat.load(__MyCat)){
				this.myCat=__myCat;
			}else{
				return false;
			}

		}

		// Items are gathered into a new list that is assigned only after every item loads; for
		// example, a three-item array whose second item fails returns false and leaves
		// membersCashOutInfos as it was.
		if (jSONObject.isHasKey("T")){
			DorvaLiaJArray __membersCashOutInfos=jSONObject.get("T").asDorvaLiaJArray();
			List<_protocol.pojo.MembersCashOutInfoVo> __membersCashOutInfoss=new List<_protocol.pojo.MembersCashOutInfoVo>();
			for(int i=0;i<__membersCashOutInfos.size();i++){
				_protocol.pojo.MembersCashOutInfoVo __membersCashOutInfosTemp=new _protocol.pojo.MembersCashOutInfoVo();
				if(__membersCashOutInfosTemp.load(__membersCashOutInfos.get(i).asDorvaLiaJObject())){
					__membersCashOutInfoss.Add(__membersCashOutInfosTemp);
				}else{
					return false;
				}
			}
			this.membersCashOutInfos=__membersCashOutInfoss;
		}

		if (jSONObject.isHasKey("q")){
			DorvaLiaJObject __Member=jSONObject.get("q").asDorvaLiaJObject();
			_protocol.pojo.Member __member=new _protocol.pojo.Member();
			if(__member.load(__Member)){
				this.member=__member;
			}else{
				return false;
			}

		}

		if (jSONObject.isHasKey("K")){
			this.skey=jSONObject.get("K").asString();
		}

		if (jSONObject.isHasKey("G")){
			this.web_path=jSONObject.get("G").asString();
		}

		if (jSONObject.isHasKey("8")){
			this.memberRemark=jSONObject.get("8").asString();
		}

		if (jSONObject.isHasKey("g")){
			this.type=jSONObject.get("g").asInt();
		}

		if (jSONObject.isHasKey("n")){
			this.requestId=jSONObject.get("n").asString();
		}

		if (jSONObject.isHasKey("I")){
			this.successful=jSONObject.get("I").asBool();
		}

		if (jSONObject.isHasKey("t")){
			this.failMsg=jSONObject.get("t").asString();
		}
			return true;
	}catch(Exception){
	}
	return false;

}

	public override string ToString(){
		DorvaLiaJObject __jsonObject = new DorvaLiaJObject();
		__jsonObject.Add("class", "_protocol.app.order.adopOrder.GetDetailsByOrderIdResult");

	// Nested objects are rendered through their own ToString and wrapped in a DorvaLiaJObject
	// built from that string, so the readable form nests them under property names.
	if(this.myCat != null ){
		__jsonObject.Add("myCat", new DorvaLiaJObject(this.myCat.ToString()));
	}
	if(this.membersCashOutInfos != null && this.membersCashOutInfos.Count>0){
		DorvaLiaJArray __membersCashOutInfos=new DorvaLiaJArray();
		foreach(_protocol.pojo.MembersCashOutInfoVo __item in this.membersCashOutInfos){
			__membersCashOutInfos.Add(new DorvaLiaJObject(__item.ToString()));

		}
		__jsonObject.Add("membersCashOutInfos", __membersCashOutInfos);
	}
	if(this.member != null ){
		__jsonObject.Add("member", new DorvaLiaJObject(this.member.ToString()));
	}
	if(this.skey != null){
		__jsonObject.Add("skey",this.skey);
	}
	if(this.web_path != null){
		__jsonObject.Add("web_path",this.web_path);
	}
	if(this.memberRemark != null){
		__jsonObject.Add("memberRemark",this.memberRemark);
	}
	if(this.type != default(int)){
		__jsonObject.Add("type", this.type);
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
