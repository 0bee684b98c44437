/*
 * Wraps a LogInResultJsonProtocol and a request id in an object tagged "C" = "7i". The nested
 * value is exported and loaded through its own methods under key "M", and load returns false if
 * that nested load fails.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using _protocol.app;

namespace _protocol.torrerel.members
{
	public class GetMyMemberCashOutInfo : JsonProtocol
	{
		private LogInResultJsonProtocol _logInResultJsonProtocol;
		public LogInResultJsonProtocol logInResultJsonProtocol{set{ this._logInResultJsonProtocol=value;}get{return this._logInResultJsonProtocol;}}
		
		private string _requestId;
		public string requestId{set{ this._requestId=value;}get{return this._requestId;}}
		

		public DorvaLiaJObject exportJSONObject()
		{
			DorvaLiaJObject jSONObject = new DorvaLiaJObject();
			jSONObject.Add("C","7i");
			if(this._logInResultJsonProtocol!=null){
				jSONObject.Add("M",this._logInResultJsonProtocol.exportJSONObject());
			}
			if(this._requestId!=null){
				jSONObject.Add("E",this._requestId);
			}
			return jSONObject;
		}

		public bool load(DorvaLiaJObject jSONObject)
		{
			if(!jSONObject.isHasKey("C")){
				return false;
			}
			try
		    {
				if(!jSONObject.get("C").asString().Equals("7i")){
					return false;
				}
				// The nested object is loaded into a new instance first and assigned only on
				// success, so a failed nested load leaves the existing field as it was.
				if(jSONObject.isHasKey("M")){
					DorvaLiaJObject logInResultJsonProtocol0 = jSONObject.get("M").asDorvaLiaJObject();
					LogInResultJsonProtocol jsonProtocol0 = new LogInResultJsonProtocol();
					if(jsonProtocol0.load(logInResultJsonProtocol0)){
						this._logInResultJsonProtocol = jsonProtocol0;
					}else{
						return false;
					}
				}
				if(jSONObject.isHasKey("E")){
					this._requestId = jSONObject.get("E").asString();
				}
				return true;
		    }
		    catch (System.Exception e)
		    {
		    
		    }
		    return false;
		}

		public override string ToString()
		{
		    DorvaLiaJObject jSONObject = new DorvaLiaJObject();
			jSONObject.Add("class","_protocol.torrerel.members.GetMyMemberCashOutInfo");
		
			if(this._logInResultJsonProtocol!=null){
				// The nested entry is built from the child's ToString text, so it shows readable
				// names rather than the wire keys used by exportJSONObject.
				jSONObject.Add("logInResultJsonProtocol",new DorvaLiaJObject(this._logInResultJsonProtocol.ToString()));
			}
			if(this._requestId!=null){
				jSONObject.Add("requestId",this._requestId);
			}
			return jSONObject.ToString();
		}
	}
}
