/*
 * Builds and parses a request message holding a cat id, a status, an admin id, a password, a
 * paging window and a request id. exportJSONObject writes "C" = "9T" plus each non-default field
 * under a one-character key. load accepts only an object tagged "9T" and fills the fields whose
 * keys are present. ToString gives the same fields under readable names with a "class" entry. Int
 * fields equal to 0 and string fields equal to null are skipped in both outputs.
 */
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;

namespace _protocol.torrerel.catManage
{
	public class FrozenCat : JsonProtocol
	{
		/// <summary>
		/// Kept as a string, unlike the int ids here, so it goes out and comes back through
		/// asString.
		/// </summary>
		private string _catId;
		public string catId{set{ this._catId=value;}get{return this._catId;}}
		
		private int _status;
		public int status{set{ this._status=value;}get{return this._status;}}
		
		private int _adminId;
		public int adminId{set{ this._adminId=value;}get{return this._adminId;}}
		
		private string _password;
		public string password{set{ this._password=value;}get{return this._password;}}
		
		/// <summary>
		/// limitStart and limitLength travel as separate ints; a start of 0 is not written, so a
		/// receiver finds the key absent rather than set to 0.
		/// </summary>
		private int _limitStart;
		public int limitStart{set{ this._limitStart=value;}get{return this._limitStart;}}
		
		private int _limitLength;
		public int limitLength{set{ this._limitLength=value;}get{return this._limitLength;}}
		
		private string _requestId;
		public string requestId{set{ this._requestId=value;}get{return this._requestId;}}
		

		public DorvaLiaJObject exportJSONObject()
		{
			DorvaLiaJObject jSONObject = new DorvaLiaJObject();
			jSONObject.Add("C","9T");
			if(this._catId!=null){
				jSONObject.Add("z",this._catId);
			}
			if(this._status!=0){
				jSONObject.Add("i",this._status);
			}
			if(this._adminId!=0){
				jSONObject.Add("X",this._adminId);
			}
			if(this._password!=null){
				jSONObject.Add("d",this._password);
			}
			if(this._limitStart!=0){
				jSONObject.Add("5",this._limitStart);
			}
			if(this._limitLength!=0){
				jSONObject.Add("m",this._limitLength);
			}
			if(this._requestId!=null){
				jSONObject.Add("J",this._requestId);
			}
			return jSONObject;
		}

		public bool load(DorvaLiaJObject jSONObject)
		{
			// A missing tag returns false before any parsing; reading and comparing the tag
			// happens inside the try, so an error there also ends in false.
			if(!jSONObject.isHasKey("C")){
				return false;
			}
			try
		    {
				if(!jSONObject.get("C").asString().Equals("9T")){
					return false;
				}
				if(jSONObject.isHasKey("z")){
					this._catId = jSONObject.get("z").asString();
				}
				if(jSONObject.isHasKey("i")){
					this._status = jSONObject.get("i").asInt();
				}
				if(jSONObject.isHasKey("X")){
					this._adminId = jSONObject.get("X").asInt();
				}
				if(jSONObject.isHasKey("d")){
					this._password = jSONObject.get("d").asString();
				}
				if(jSONObject.isHasKey("5")){
					this._limitStart = jSONObject.get("5").asInt();
				}
				if(jSONObject.isHasKey("m")){
					this._limitLength = jSONObject.get("m").asInt();
				}
				if(jSONObject.isHasKey("J")){
					this._requestId = jSONObject.get("J").asString();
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
			jSONObject.Add("class","_protocol.torrerel.catManage.FrozenCat");
		
			if(this._catId!=null){
				jSONObject.Add("catId",this._catId);
			}
			if(this._status!=0){
				jSONObject.Add("status",this._status);
			}
			if(this._adminId!=0){
				jSONObject.Add("adminId",this._adminId);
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
