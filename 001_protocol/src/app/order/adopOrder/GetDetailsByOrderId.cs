/*
 * Request message that carries an order id, a role type, a login object and a request id, and
 * converts itself to and from a DorvaLiaJObject. exportJSONObject writes a "C" tag plus one short
 * key per set property, load checks that tag and reads the same keys back, and ToString gives a
 * readable form keyed by property names. Zero ints and null references are never written, so they
 * arrive as absent keys.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using _protocol;

namespace _protocol.app.order.adopOrder{
public class GetDetailsByOrderId : JsonProtocol {

	/// <summary>
	/// Values for type; both are non-zero, so either one is written by exportJSONObject, while a
	/// type of 0 is left out and looks the same as no type.
	/// </summary>
	public static readonly int PURCHASER=1;
	public static readonly int VENDOR=2;

	//orderd
	public int orderdId{get;set;}

	//1：采购商，2供应商
	public int type{get;set;}

	//登陆token
	public LogInResultJsonProtocol logInResultJsonProtocol{get;set;}

	public string requestId{get;set;}

public DorvaLiaJObject exportJSONObject(){
DorvaLiaJObject __jsonObject = new DorvaLiaJObject();
	__jsonObject.Add("C","7w");

	if(this.orderdId != default(int)){
		__jsonObject.Add("d", this.orderdId);
	}
	if(this.type != default(int)){
		__jsonObject.Add("o", this.type);
	}
	if(this.logInResultJsonProtocol != null ){
		__jsonObject.Add("7",this.logInResultJsonProtocol.exportJSONObject());
	}
	if(this.requestId != null){
		__jsonObject.Add("9",this.requestId);
	}
		return __jsonObject;
}

/// <summary>
/// Returns false when the tag is absent or differs from the one exportJSONObject writes, when the
/// nested login object fails its own load, or when any exception occurs inside the try; properties
/// read before a failure stay set on this object.
/// </summary>
public bool load(DorvaLiaJObject jSONObject){
	if(!jSONObject.isHasKey("C")){
		return false;
	}
	try{

		if(!jSONObject.get("C").asString().Equals("7w")){
				return false;
		}
		if (jSONObject.isHasKey("d")){
			this.orderdId=jSONObject.get("d").asInt();
		}

		if (jSONObject.isHasKey("o")){
			this.type=jSONObject.get("o").asInt();
		}

		if (jSONObject.isHasKey("7")){
			DorvaLiaJObject __LogInResultJsonProtocol=jSONObject.get("7").asDorvaLiaJObject();
			LogInResultJsonProtocol __logInResultJsonProtocol=new LogInResultJsonProtocol();
			if(__logInResultJsonProtocol.load(__LogInResultJsonProtocol)){
				this.logInResultJsonProtocol=__logInResultJsonProtocol;
			}else{
				return false;
			}

		}

		if (jSONObject.isHasKey("9")){
			this.requestId=jSONObject.get("9").asString();
		}
			return true;
	}catch(Exception){
	}
	return false;

}

	public override string ToString(){
		DorvaLiaJObject __jsonObject = new DorvaLiaJObject();
		__jsonObject.Add("class", "_protocol.app.order.adopOrder.GetDetailsByOrderId");

	if(this.orderdId != default(int)){
		__jsonObject.Add("orderdId", this.orderdId);
	}
	if(this.type != default(int)){
		__jsonObject.Add("type", this.type);
	}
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
