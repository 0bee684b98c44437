/*
 * Encodes and decodes a message tagged "C" = "3v" that holds an admin id, a member id kept as a
 * string, an int prohibit status, a password, a paging window and a request id. exportJSONObject
 * and load pair each field with a single-character key, and ToString lists the same fields by
 * name. Zero ints and null strings are dropped, so a receiver keeps its own value for any field
 * left out.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.torrerel.members
{
	public class MemberStatus : JsonProtocol
	{
		private int _adminId;
		public int adminId{set{ this._adminId=value;}get{return this._adminId;}}
		
		/// <summary>
		/// A string here while adminId is an int, so load reads each with a different accessor.
		/// </summary>
		private string _memberId;
		public string memberId{set{ this._memberId=value;}get{return this._memberId;}}
		
		private int _prohibitStatus;
		public int prohibitStatus{set{ this._prohibitStatus=value;}get{return this._prohibitStatus;}}
		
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
			jSONObject.Add("C","3v");
			if(this._adminId!=0){
				jSONObject.Add("m",this._adminId);
			}
			if(this._memberId!=null){
				jSONObject.Add("a",this._memberId);
			}
			// A prohibitStatus of 0 is not sent; a status is carried only when it is non-zero.
			if(this._prohibitStatus!=0){
				jSONObject.Add("T",this._prohibitStatus);
			}
			if(this._password!=null){
				jSONObject.Add("D",this._password);
			}
			// With limitStart = 0 and limitLength = 20, only "M" = 20 is exported; loading that
			// into a fresh instance gives limitStart 0 again because the field defaults to 0.
			if(this._limitStart!=0){
				jSONObject.Add("y",this._limitStart);
			}
			if(this._limitLength!=0){
				jSONObject.Add("M",this._limitLength);
			}
			if(this._requestId!=null){
				jSONObject.Add("u",this._requestId);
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
				// Letters are reused across messages: "m" is adminId here but requestId in
				// BindingMemberCashOutInfoResult. The tag check must therefore come before any
				// field is read.
				if(!jSONObject.get("C").asString().Equals("3v")){
					return false;
				}
				if(jSONObject.isHasKey("m")){
					this._adminId = jSONObject.get("m").asInt();
				}
				if(jSONObject.isHasKey("a")){
					this._memberId = jSONObject.get("a").asString();
				}
				if(jSONObject.isHasKey("T")){
					this._prohibitStatus = jSONObject.get("T").asInt();
				}
				if(jSONObject.isHasKey("D")){
					this._password = jSONObject.get("D").asString();
				}
				if(jSONObject.isHasKey("y")){
					this._limitStart = jSONObject.get("y").asInt();
				}
				if(jSONObject.isHasKey("M")){
					this._limitLength = jSONObject.get("M").asInt();
				}
				if(jSONObject.isHasKey("u")){
					this._requestId = jSONObject.get("u").asString();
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
			jSONObject.Add("class","_protocol.torrerel.members.MemberStatus");
		
			if(this._adminId!=0){
				jSONObject.Add("adminId",this._adminId);
			}
			if(this._memberId!=null){
				jSONObject.Add("memberId",this._memberId);
			}
			if(this._prohibitStatus!=0){
				jSONObject.Add("prohibitStatus",this._prohibitStatus);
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
