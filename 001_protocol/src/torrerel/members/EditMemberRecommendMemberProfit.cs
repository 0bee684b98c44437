/*
 * Sends a member id and an int profit value with a request id under the tag "C" = "9E", and load
 * parses the same shape back. Fields equal to 0 or null are dropped in both exportJSONObject and
 * ToString.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.torrerel.members
{
	public class EditMemberRecommendMemberProfit : JsonProtocol
	{
		private int _memberId;
		public int memberId{set{ this._memberId=value;}get{return this._memberId;}}
		
		/// <summary>
		/// Held as an int, and a value of 0 is not sent. This message therefore cannot carry an
		/// explicit zero: a receiver sees no "A" key and keeps its own value.
		/// </summary>
		private int _recommendMemberProfit;
		public int recommendMemberProfit{set{ this._recommendMemberProfit=value;}get{return this._recommendMemberProfit;}}
		
		private string _requestId;
		public string requestId{set{ this._requestId=value;}get{return this._requestId;}}
		

		public DorvaLiaJObject exportJSONObject()
		{
			DorvaLiaJObject jSONObject = new DorvaLiaJObject();
			jSONObject.Add("C","9E");
			if(this._memberId!=0){
				jSONObject.Add("u",this._memberId);
			}
			if(this._recommendMemberProfit!=0){
				jSONObject.Add("A",this._recommendMemberProfit);
			}
			if(this._requestId!=null){
				jSONObject.Add("4",this._requestId);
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
				// The tag must equal "9E" exactly; an object from another message class fails here
				// before any field is touched.
				if(!jSONObject.get("C").asString().Equals("9E")){
					return false;
				}
				if(jSONObject.isHasKey("u")){
					this._memberId = jSONObject.get("u").asInt();
				}
				if(jSONObject.isHasKey("A")){
					this._recommendMemberProfit = jSONObject.get("A").asInt();
				}
				if(jSONObject.isHasKey("4")){
					this._requestId = jSONObject.get("4").asString();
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
			jSONObject.Add("class","_protocol.torrerel.members.EditMemberRecommendMemberProfit");
		
			if(this._memberId!=0){
				jSONObject.Add("memberId",this._memberId);
			}
			if(this._recommendMemberProfit!=0){
				jSONObject.Add("recommendMemberProfit",this._recommendMemberProfit);
			}
			if(this._requestId!=null){
				jSONObject.Add("requestId",this._requestId);
			}
			return jSONObject.ToString();
		}
	}
}
