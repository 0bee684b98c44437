/*
 * Request message holding a login object, two int limits and a request id, with the same export,
 * load and ToString methods as the other messages here. exportJSONObject tags the object under "C"
 * and writes only non-default values; load checks that tag first and then copies back each key
 * that is present.
 */
using System;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using _protocol;

namespace _protocol.app.order.adopOrder{
public class GetMyCat : JsonProtocol {

	//登陆token
	public LogInResultJsonProtocol logInResultJsonProtocol{get;set;}

	public int limitStart{get;set;}

	public int limitLength{get;set;}

	public string requestId{get;set;}

public DorvaLiaJObject exportJSONObject(){
DorvaLiaJObject __jsonObject = new DorvaLiaJObject();
	__jsonObject.Add("C","7k");

	if(this.logInResultJsonProtocol != null ){
		__jsonObject.Add("b",this.logInResultJsonProtocol.exportJSONObject());
	}
	// A limitStart of 0 is not written, so the receiver sees no "D" key; a start of 0 and a
	// missing start look the same in the output.
	if(this.limitStart != default(int)){
		__jsonObject.Add("D", this.limitStart);
	}
	if(this.limitLength != default(int)){
		__jsonObject.Add("y", this.limitLength);
	}
	if(this.requestId != null){
		__jsonObject.Add("R",this.requestId);
	}
		return __jsonObject;
}

public bool load(DorvaLiaJObject jSONObject){
	if(!jSONObject.isHasKey("C")){
		return false;
	}
	try{

		if(!jSONObject.get("C").asString().Equals("7k")){
				return false;
		}
		// The login object is assigned only after its own load succeeds; if that fails, load
		// returns false without reading "D", "y" or "R".
		if (jSONObject.isHasKey("b")){
			DorvaLiaJObject __LogInResultJsonProtocol=jSONObject.get("b").asDorvaLiaJObject();
			LogInResultJsonProtocol __logInResultJsonProtocol=new LogInResultJsonProtocol();
			if(__logInResultJsonProtocol.load(__LogInResultJsonProtocol)){
				this.logInResultJsonProtocol=__logInResultJsonProtocol;
			}else{
				return false;
			}

		}

		if (jSONObject.isHasKey("D")){
			this.limitStart=jSONObject.get("D").asInt();
		}

		if (jSONObject.isHasKey("y")){
			this.limitLength=jSONObject.get("y").asInt();
		}

		if (jSONObject.isHasKey("R")){
			this.requestId=jSONObject.get("R").asString();
		}
			return true;
	}catch(Exception){
	}
	return false;

}

	public override string ToString(){
		DorvaLiaJObject __jsonObject = new DorvaLiaJObject();
		__jsonObject.Add("class", "_protocol.app.order.adopOrder.GetMyCat");

	if(this.logInResultJsonProtocol != null ){
		__jsonObject.Add("logInResultJsonProtocol", new DorvaLiaJObject(this.logInResultJsonProtocol.ToString()));
	}
	if(this.limitStart != default(int)){
		__jsonObject.Add("limitStart", this.limitStart);
	}
	if(this.limitLength != default(int)){
		__jsonObject.Add("limitLength", this.limitLength);
	}
	if(this.requestId != null){
		__jsonObject.Add("requestId",this.requestId);
	}

		return __jsonObject.ToString();
	}
}
}
