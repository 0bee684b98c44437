/*
 * Carries a request id, a success flag and a failure message under the tag "C" = "1q".
 * exportJSONObject and load map them to the keys "m", "P" and "E", and ToString lists them by
 * name.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.torrerel.members
{
	public class BindingMemberCashOutInfoResult : JsonProtocol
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
			jSONObject.Add("C","1q");
			if(this._requestId!=null){
				jSONObject.Add("m",this._requestId);
			}
			// A false flag is never written; on load, a missing "P" leaves successful untouched.
			if(this._successful){
				jSONObject.Add("P",this._successful);
			}
			if(this._failMsg!=null){
				jSONObject.Add("E",this._failMsg);
			}
			return jSONObject;
		}

		/// <summary>
		/// Returns true only when the tag matches and every present key reads without an exception.
		/// Any exception is swallowed and turned into false, and fields read before it stay
		/// assigned.
		/// </summary>
		public bool load(DorvaLiaJObject jSONObject)
		{
			if(!jSONObject.isHasKey("C")){
				return false;
			}
			try
		    {
				if(!jSONObject.get("C").asString().Equals("1q")){
					return false;
				}
				if(jSONObject.isHasKey("m")){
					this._requestId = jSONObject.get("m").asString();
				}
				if(jSONObject.isHasKey("P")){
					this._successful = jSONObject.get("P").asBool();
				}
				if(jSONObject.isHasKey("E")){
					this._failMsg = jSONObject.get("E").asString();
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
			jSONObject.Add("class","_protocol.torrerel.members.BindingMemberCashOutInfoResult");
		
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
