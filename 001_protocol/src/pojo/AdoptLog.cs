/*
 * Carries one log entry tied to an adopt record and a member, and converts it to and from a
 * compact wire object and readable text. exportJSONObject tags the object with "C" = "6Q" and
 * writes each set field under a one-character key. load accepts only an object with that same tag
 * and copies back the keys it finds. ToString writes the same fields under their property names.
 * Fields at their default, zero or null, are left out of both outputs, so on load they keep
 * whatever value the receiving instance already holds.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.pojo
{
	public class AdoptLog : JsonProtocol
	{
		/// <summary>
		/// Fixed text values kept as public constants; none of the methods below reads or writes
		/// them.
		/// </summary>
		public static readonly string SUBSCRIBE_SUCCESS="预约成功";
		public static readonly string BUY_SUCCESS="抢购成功";
		public static readonly string PAY_SUCCESS="支付成功";
		public static readonly string PAY_AGAIN="驳回付款信息";
		public static readonly string VERIFY_FROTRANSFEROR_MEMBER="待卖家确认";
		public static readonly string PAY_ERROR="订单失败";
		public static readonly string FRO_SYSTEM="系统分配";
		public static readonly string ADOPT_FREEZE="订单被冻结";
		
		private int _id;
		public int id{set{ this._id=value;}get{return this._id;}}
		
		private string _content;
		public string content{set{ this._content=value;}get{return this._content;}}
		
		/// <summary>
		/// Stored as a long and read back with asLong, so values beyond the int range survive a
		/// round trip.
		/// </summary>
		private long _addTime;
		public long addTime{set{ this._addTime=value;}get{return this._addTime;}}
		
		private int _adoptId;
		public int adoptId{set{ this._adoptId=value;}get{return this._adoptId;}}
		
		private int _membersId;
		public int membersId{set{ this._membersId=value;}get{return this._membersId;}}
		

		public DorvaLiaJObject exportJSONObject()
		{
			DorvaLiaJObject jSONObject = new DorvaLiaJObject();
			jSONObject.Add("C","6Q");
			// Zero is treated as unset: an id of 0 is not written, and loading the result leaves
			// the target's id unchanged.
			if(this._id!=0){
				jSONObject.Add("t",this._id);
			}
			if(this._content!=null){
				jSONObject.Add("w",this._content);
			}
			if(this._addTime!=0){
				jSONObject.Add("f",this._addTime);
			}
			if(this._adoptId!=0){
				jSONObject.Add("7",this._adoptId);
			}
			if(this._membersId!=0){
				jSONObject.Add("R",this._membersId);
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
				if(!jSONObject.get("C").asString().Equals("6Q")){
					return false;
				}
				if(jSONObject.isHasKey("t")){
					this._id = jSONObject.get("t").asInt();
				}
				if(jSONObject.isHasKey("w")){
					this._content = jSONObject.get("w").asString();
				}
				if(jSONObject.isHasKey("f")){
					this._addTime = jSONObject.get("f").asLong();
				}
				if(jSONObject.isHasKey("7")){
					this._adoptId = jSONObject.get("7").asInt();
				}
				if(jSONObject.isHasKey("R")){
					this._membersId = jSONObject.get("R").asInt();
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
			jSONObject.Add("class","_protocol.pojo.AdoptLog");
		
			if(this._id!=0){
				jSONObject.Add("id",this._id);
			}
			if(this._content!=null){
				jSONObject.Add("content",this._content);
			}
			if(this._addTime!=0){
				jSONObject.Add("addTime",this._addTime);
			}
			if(this._adoptId!=0){
				jSONObject.Add("adoptId",this._adoptId);
			}
			if(this._membersId!=0){
				jSONObject.Add("membersId",this._membersId);
			}
			return jSONObject.ToString();
		}
	}
}
