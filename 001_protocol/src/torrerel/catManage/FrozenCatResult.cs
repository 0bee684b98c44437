/*
 * Carries a count, a request id, a success flag and a failure message tagged "C" = "9R".
 * exportJSONObject, load and ToString follow the same keyed, skip-the-default scheme as the other
 * messages here.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.torrerel.catManage
{
	public class FrozenCatResult : JsonProtocol
	{
		/// <summary>
		/// nums is a long read with asLong; a value of 0 is omitted on export.
		/// </summary>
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
			jSONObject.Add("C","9R");
			if(this._nums!=0){
				jSONObject.Add("a",this._nums);
			}
			if(this._requestId!=null){
				// Key "z" here holds requestId, while in FrozenCat the same letter holds catId; a
				// key only has meaning together with the "C" tag.
				jSONObject.Add("z",this._requestId);
			}
			// Only true is written, so a false flag and a missing flag look the same on the wire;
			// loading such an object leaves successful at its prior value, which is false on a new
			// instance.
			if(this._successful){
				jSONObject.Add("2",this._successful);
			}
			if(this._failMsg!=null){
				jSONObject.Add("x",this._failMsg);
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
				if(!jSONObject.get("C").asString().Equals("9R")){
					return false;
				}
				if(jSONObject.isHasKey("a")){
					this._nums = jSONObject.get("a").asLong();
				}
				if(jSONObject.isHasKey("z")){
					this._requestId = jSONObject.get("z").asString();
				}
				if(jSONObject.isHasKey("2")){
					this._successful = jSONObject.get("2").asBool();
				}
				if(jSONObject.isHasKey("x")){
					this._failMsg = jSONObject.get("x").asString();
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
			jSONObject.Add("class","_protocol.torrerel.catManage.FrozenCatResult");
		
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
