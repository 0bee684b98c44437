/*
 * Carries a request id, a success flag and a failure message tagged "C" = "9D". exportJSONObject
 * writes them under "E", "i" and "k", and load reads each back when present.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.torrerel.members
{
	public class EditMemberRecommendMemberProfitResult : JsonProtocol
	{
		private string _requestId;
		public string requestId{set{ this._requestId=value;}get{return this._requestId;}}
		
		private bool _successful;
		public bool successful{set{ this._successful=value;}get{return this._successful;}}
		
		private string _failMsg;
		public string failMsg{set{ this._failMsg=value;}get{return this._failMsg;}}
		

		public DorvaLiaJObject exportJSONObject()
		{
			DorvaLiaJObject jSONObject = new DorvaLiaJObject();
			jSONObject.Add("C","9D");
			if(this._requestId!=null){
				jSONObject.Add("E",this._requestId);
			}
			// Only a true flag is exported; for false, the output holds just the tag plus
			// whichever of requestId and failMsg are non-null.
			if(this._successful){
				jSONObject.Add("i",this._successful);
			}
			if(this._failMsg!=null){
				jSONObject.Add("k",this._failMsg);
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
				if(!jSONObject.get("C").asString().Equals("9D")){
					return false;
				}
				// Each key is optional, so an object holding only "C" = "9D" loads as true and
				// changes nothing.
				if(jSONObject.isHasKey("E")){
					this._requestId = jSONObject.get("E").asString();
				}
				if(jSONObject.isHasKey("i")){
					this._successful = jSONObject.get("i").asBool();
				}
				if(jSONObject.isHasKey("k")){
					this._failMsg = jSONObject.get("k").asString();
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
		    // ToString builds a fresh object with readable names and a "class" entry; it does not
		    // reuse exportJSONObject.
		    DorvaLiaJObject jSONObject = new DorvaLiaJObject();
			jSONObject.Add("class","_protocol.torrerel.members.EditMemberRecommendMemberProfitResult");
		
			if(this._requestId!=null){
				jSONObject.Add("requestId",this._requestId);
			}
			if(this._successful){
				jSONObject.Add("successful",this._successful);
			}
			if(this._failMsg!=null){
				jSONObject.Add("failMsg",this._failMsg);
			}
			return jSONObject.ToString();
		}
	}
}
