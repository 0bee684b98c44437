/*
 * Request message with only a login object and a request id. exportJSONObject tags it under "C"
 * and writes each property when it is non-null, load accepts it only when that tag matches, and
 * ToString gives a readable version.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using _protocol;

namespace _protocol.app.order.adopOrder{
public class GetOrder : JsonProtocol {

	//登陆token
	public LogInResultJsonProtocol logInResultJsonProtocol{get;set;}

	public string requestId{get;set;}

public DorvaLiaJObject exportJSONObject(){
DorvaLiaJObject __jsonObject = new DorvaLiaJObject();
	__jsonObject.Add("C","6I");

	if(this.logInResultJsonProtocol != null ){
		__jsonObject.Add("5",this.logInResultJsonProtocol.exportJSONObject());
	}
	if(this.requestId != null){
		__jsonObject.Add("H",this.requestId);
	}
		return __jsonObject;
}

/// <summary>
/// Returns false for a missing or different tag, for a login object that fails its own load, or for
/// any exception inside the try; both properties are optional.
/// </summary>
public bool load(DorvaLiaJObject jSONObject){
	if(!jSONObject.isHasKey("C")){
		return false;
	}
	try{

		if(!jSONObject.get("C").asString().Equals("6I")){
				return false;
		}
		if (jSONObject.isHasKey("5")){
			DorvaLiaJObject __LogInResultJsonProtocol=jSONObject.get("5").asDorvaLiaJObject();
			LogInResultJsonProtocol __logInResultJsonProtocol=new LogInResultJsonProtocol();
			if(__logInResultJsonProtocol.load(__LogInResultJsonProtocol)){
				this.logInResultJsonProtocol=__logInResultJsonProtocol;
			}else{
				return false;
			}

		}

		if (jSONObject.isHasKey("H")){
			this.requestId=jSONObject.get("H").asString();
		}
			return true;
	}catch(Exception){
	}
	return false;

}

	/// <summary>
	/// The nested login object is shown through its own ToString rather than its exportJSONObject
	/// form.
	/// </summary>
	public override string ToString(){
		DorvaLiaJObject __jsonObject = new DorvaLiaJObject();
		__jsonObject.Add("class", "_protocol.app.order.adopOrder.GetOrder");

	if(this.logInResultJsonProtocol != null ){
		__jsonObject.Add("logInResultJsonProtocol", new DorvaLiaJObject(this.logInResultJsonProtocol.ToString()));
	}
	if(this.requestId != null){
		__jsonObject.Add("requestId",this.requestId);
	}

		return __jsonObject.ToString();
	}
}
}
