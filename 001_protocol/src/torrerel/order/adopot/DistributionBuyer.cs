/*
 * Builds and parses a message tagged "C" = "9O" holding an int flag, a buyer account, an order id,
 * an admin id, a phone number string, a password, a paging window and a request id.
 * exportJSONObject writes each field that is not 0 or null under its own one-character key. load
 * checks the tag and then copies back only the keys present. ToString lists the same fields by
 * property name with a "class" entry. Because defaults are skipped, a message sent with the flag
 * at 0 is identical on the wire to one without the flag.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.torrerel.order.adopot
{
	public class DistributionBuyer : JsonProtocol
	{
		/// <summary>
		/// Stored as an int rather than a bool; like every other int here, 0 is omitted on export.
		/// </summary>
		private int _isProhibitionAccount;
		public int isProhibitionAccount{set{ this._isProhibitionAccount=value;}get{return this._isProhibitionAccount;}}
		
		private string _BuyerAccount;
		public string BuyerAccount{set{ this._BuyerAccount=value;}get{return this._BuyerAccount;}}
		
		private int _orderId;
		public int orderId{set{ this._orderId=value;}get{return this._orderId;}}
		
		private int _adminId;
		public int adminId{set{ this._adminId=value;}get{return this._adminId;}}
		
		private string _adoptPhoneNum;
		public string adoptPhoneNum{set{ this._adoptPhoneNum=value;}get{return this._adoptPhoneNum;}}
		
		private string _password;
		public string password{set{ this._password=value;}get{return this._password;}}
		
		private int _limitStart;
		public int limitStart{set{ this._limitStart=value;}get{return this._limitStart;}}
		
		private int _limitLength;
		public int limitLength{set{ this._limitLength=value;}get{return this._limitLength;}}
		
		private string _requestId;
		public string requestId{set{ this._requestId=value;}get{return this._requestId;}}
		

		public DorvaLiaJObject exportJSONObject()
		{
			DorvaLiaJObject jSONObject = new DorvaLiaJObject();
			jSONObject.Add("C","9O");
			if(this._isProhibitionAccount!=0){
				jSONObject.Add("n",this._isProhibitionAccount);
			}
			if(this._BuyerAccount!=null){
				jSONObject.Add("j",this._BuyerAccount);
			}
			// Both "J" (orderId) and "j" (BuyerAccount) are used in this object, so the two keys
			// are kept apart only by letter case.
			if(this._orderId!=0){
				jSONObject.Add("J",this._orderId);
			}
			if(this._adminId!=0){
				jSONObject.Add("a",this._adminId);
			}
			// The phone number is a string, so any leading zeros or a plus sign pass through
			// export and load unchanged.
			if(this._adoptPhoneNum!=null){
				jSONObject.Add("R",this._adoptPhoneNum);
			}
			if(this._password!=null){
				jSONObject.Add("S",this._password);
			}
			if(this._limitStart!=0){
				jSONObject.Add("N",this._limitStart);
			}
			if(this._limitLength!=0){
				jSONObject.Add("5",this._limitLength);
			}
			if(this._requestId!=null){
				jSONObject.Add("s",this._requestId);
			}
			return jSONObject;
		}

		/// <summary>
		/// Returns false without touching fields when "C" is missing or is not "9O". Otherwise
		/// fields are filled in key order, and an exception partway through leaves the earlier ones
		/// set while the method returns false.
		/// </summary>
		public bool load(DorvaLiaJObject jSONObject)
		{
			if(!jSONObject.isHasKey("C")){
				return false;
			}
			try
		    {
				if(!jSONObject.get("C").asString().Equals("9O")){
					return false;
				}
				if(jSONObject.isHasKey("n")){
					this._isProhibitionAccount = jSONObject.get("n").asInt();
				}
				if(jSONObject.isHasKey("j")){
					this._BuyerAccount = jSONObject.get("j").asString();
				}
				if(jSONObject.isHasKey("J")){
					this._orderId = jSONObject.get("J").asInt();
				}
				if(jSONObject.isHasKey("a")){
					this._adminId = jSONObject.get("a").asInt();
				}
				if(jSONObject.isHasKey("R")){
					this._adoptPhoneNum = jSONObject.get("R").asString();
				}
				if(jSONObject.isHasKey("S")){
					this._password = jSONObject.get("S").asString();
				}
				if(jSONObject.isHasKey("N")){
					this._limitStart = jSONObject.get("N").asInt();
				}
				if(jSONObject.isHasKey("5")){
					this._limitLength = jSONObject.get("5").asInt();
				}
				if(jSONObject.isHasKey("s")){
					this._requestId = jSONObject.get("s").asString();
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
			jSONObject.Add("class","_protocol.torrerel.order.adopot.DistributionBuyer");
		
			if(this._isProhibitionAccount!=0){
				jSONObject.Add("isProhibitionAccount",this._isProhibitionAccount);
			}
			if(this._BuyerAccount!=null){
				jSONObject.Add("BuyerAccount",this._BuyerAccount);
			}
			if(this._orderId!=0){
				jSONObject.Add("orderId",this._orderId);
			}
			if(this._adminId!=0){
				jSONObject.Add("adminId",this._adminId);
			}
			if(this._adoptPhoneNum!=null){
				jSONObject.Add("adoptPhoneNum",this._adoptPhoneNum);
			}
			if(this._password!=null){
				jSONObject.Add("password",this._password);
			}
			if(this._limitStart!=0){
				jSONObject.Add("limitStart",this._limitStart);
			}
			if(this._limitLength!=0){
				jSONObject.Add("limitLength",this._limitLength);
			}
			if(this._requestId!=null){
				jSONObject.Add("requestId",this._requestId);
			}
			return jSONObject.ToString();
		}
	}
}
