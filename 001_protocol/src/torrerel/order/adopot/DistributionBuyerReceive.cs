/*
 * Holds a long count, a request id, a success flag and a failure message, tagged "C" = "9N" and
 * written under "d", "9", "F" and "y". Once the tag matches, load reads back whichever of these
 * keys are present, and ToString shows them by name.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.torrerel.order.adopot
{
	public class DistributionBuyerReceive : JsonProtocol
	{
		private long _nums;
		public long nums{set{ this._nums=value;}get{return this._nums;}}
		
		private string _requestId;
		public string requestId{set{ this._requestId=value;}get{return this._requestId;}}
		
		private bool _successful;
		public bool successful{set{ this._successful=value;}get{return this._successful;}}
		
		private string _failMsg;
		public string failMsg{set{ this._failMsg=value;}get{return this._failMsg;}}
		

		public DorvaLiaJObject exportJSONObject()
		{
			DorvaLiaJObject jSONObject = new DorvaLiaJObject();
			jSONObject.Add("C","9N");
			// A count of 0 is dropped, so a receiver cannot tell a zero count from a missing one.
			if(this._nums!=0){
				jSONObject.Add("d",this._nums);
			}
			if(this._requestId!=null){
				jSONObject.Add("9",this._requestId);
			}
			// A false result writes no "F" key at all; loading it leaves successful at its
			// previous value.
			if(this._successful){
				jSONObject.Add("F",this._successful);
			}
			if(this._failMsg!=null){
				jSONObject.Add("y",this._failMsg);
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
				// The tag for this class is "9N", distinct from the "9O" used by
				// DistributionBuyer, so neither class's object can be loaded as the other.
				if(!jSONObject.get("C").asString().Equals("9N")){
					return false;
				}
				if(jSONObject.isHasKey("d")){
					this._nums = jSONObject.get("d").asLong();
				}
				if(jSONObject.isHasKey("9")){
					this._requestId = jSONObject.get("9").asString();
				}
				if(jSONObject.isHasKey("F")){
					this._successful = jSONObject.get("F").asBool();
				}
				if(jSONObject.isHasKey("y")){
					this._failMsg = jSONObject.get("y").asString();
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
			jSONObject.Add("class","_protocol.torrerel.order.adopot.DistributionBuyerReceive");
		
			if(this._nums!=0){
				jSONObject.Add("nums",this._nums);
			}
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
