/*
 * Request message with a login object and a request id, converted to and from DorvaLiaJObject. It
 * has the same two properties as GetOrder but a different "C" tag and different keys, so their
 * JSON forms are not interchangeable.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using _protocol;

namespace _protocol.app.order.adopOrder{
public class GetProfitOrder : JsonProtocol {

	//登陆token
	public LogInResultJsonProtocol logInResultJsonProtocol{get;set;}

	public string requestId{get;set;}

public DorvaLiaJObject exportJSONObject(){
DorvaLiaJObject __jsonObject = new DorvaLiaJObject();
	__jsonObject.Add("C","6K");

	if(this.logInResultJsonProtocol != null ){
		__jsonObject.Add("2",this.logInResultJsonProtocol.exportJSONObject());
	}
	if(this.requestId != null){
		__jsonObject.Add("c",this.requestId);
	}
		return __jsonObject;
}

/// <summary>
/// Rejects input whose "C" value differs; a null requestId is not written, and on load an absent
/// "c" key leaves requestId null on a new object.
/// </summary>
public bool load(DorvaLiaJObject jSONObject){
	if(!jSONObject.isHasKey("C")){
		return false;
	}
	try{

		if(!jSONObject.get("C").asString().Equals("6K")){
				return false;
		}
		if (jSONObject.isHasKey("2")){
			DorvaLiaJObject __LogInResultJsonProtocol=jSONObject.get("2").asDorvaLiaJObject();
			LogInResultJsonProtocol __logInResultJsonProtocol=new LogInResultJsonProtocol();
			if(__logInResultJsonProtocol.load(__LogInResultJsonProtocol)){
				this.logInResultJsonProtocol=__logInResultJsonProtocol;
			}else{
				return false;
			}

		}

		if (jSONObject.isHasKey("c")){
			this.requestId=jSONObject.get("c").asString();
		}
			return true;
	}catch(Exception){
	}
	return false;

}

	/// <summary>
	/// Readable form; the login object is shown through its own ToString.
	/// </summary>
	public override string ToString(){
		DorvaLiaJObject __jsonObject = new DorvaLiaJObject();
		__jsonObject.Add("class", "_protocol.app.order.adopOrder.GetProfitOrder");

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
